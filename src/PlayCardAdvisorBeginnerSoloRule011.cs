/*
 * Applies in Solo and Wenz to a non-declarer who is not leading. The first time a colour is led,
 * the player plays the Ass of that colour. If no such Ass is playable, FirstOrDefault returns null
 * and the rule gives no card.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler+
///     Farbe erste mal gespielt +
///     habe Ass =>
///     Ass rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule011 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule011()
        : base(ePlayTyp.Solo, 50)
    {
        this.PlayTyps.Add(ePlayTyp.Wenz);
        this.Description = " Nichtspieler+ Farbe erste mal gespielt + habe Ass => Ass rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;
        if (this.IsFirst())
        {
        }
        else if (this.IsPlayer())
        {
        }
        else if (!this.IsColorPlayed())
        {
        }
        else if (!this.IsColorPlayedFirstTime())
        {
        }
        else
        {
            // The colour is matched against round.FirstCard, the lead, not against
            // round.HighestCard.
            result =
                               this.GetPlayableCards().FirstOrDefault(
                                   c => c.Cardtype == eCardType.Ass && c.Color == round.FirstCard.Color);
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
