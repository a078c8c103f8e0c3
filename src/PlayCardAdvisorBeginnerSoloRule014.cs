/*
 * In Solo, a non-declarer plays the Ass of the led colour when a colour is led and the trick's
 * highest card is not trump. Otherwise the result is null.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler. +
///     Farbe gespielt +
///     kein Trumpf drin =>
///     Ass rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule014 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule014()
        : base(ePlayTyp.Solo, 30)
    {
        this.Description = " Nichtspieler + Farbe gespielt + kein Trumpf drin => Ass rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;

        if (this.IsPlayer())
        {
        }
        else if (!this.IsColorPlayed())
        {
        }
        else if (Play.IsCardTrump(round.HighestCard))
        {
        }
        else
        {
            // Returns null when no Ass in the colour of round.FirstCard is playable.
            result =
                               this.GetPlayableCards().FirstOrDefault(
                                   c => c.Cardtype == eCardType.Ass && c.Color == round.FirstCard.Color);
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
