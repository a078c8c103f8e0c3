/*
 * A non-declarer plays the Ass of the led color when a color was led and the highest card in the
 * trick is not a trump. When that Ass is not playable, card is null. When the outer conditions
 * fail, the base result is returned.
 */
using System.Linq;

/// <summary>
/// Nichtspieler + Farbe gespielt + kein Trumpf drin => Ass rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule018 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule018()
        : base(ePlayTyp.Wenz, 30)
    {
        this.Description = " Nichtspieler + Farbe gespielt + kein Trumpf drin => Ass rein";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        if (this.IsPlayer() == false
            && this.IsColorPlayed()
            && this.Play.IsCardTrump(round.HighestCard) == false)
        {
            // The color is taken from round.FirstCard, not HighestCard. Only the Ass of the led
            // color qualifies.
            card = this.GetPlayableCards().FirstOrDefault(c => c.Cardtype == eCardType.Ass && c.Color == round.FirstCard.Color);
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
