/*
 * Applies the first time a color is led, when the non-declarer sits last and the declarer has
 * already played. The current winner must not be the declarer, and the highest card must be
 * neither an Ass nor a trump. In that case the non-declarer adds points with its most valuable
 * non-trump card worth at least 4. Otherwise the base result is returned.
 */
using System.Linq;

/// <summary>
/// Nichtspieler + Farbe gespielt + erste mal gespielt + keine Ass drin + Spieler hat bedient + letzter  + gehört nicht Spieler
/// => Schmier rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule017 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule017()
        : base(ePlayTyp.Wenz, 80)
    {
        this.Description = " Nichtspieler + Farbe gespielt + erste mal gespielt + keine Ass drin + Spieler hat bedient + nicht letzter" +
            "  + gehört nicht Spieler" +
            "=> Schmier rein";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        // Checking CurrentWinner through Play.IsPlayer means the trick already belongs to a
        // non-declarer. IsColorPlayedFirstTime limits the rule to the first round of that color.
        if (this.IsPlayer() == false
            && this.IsFirst() == false
            && this.IsColorPlayed()
            && this.IsColorPlayedFirstTime()
            && round.HighestCard.Cardtype != eCardType.Ass
            && this.Play.IsCardTrump(round.HighestCard) == false
            && this.IsPlayerPlayed()
            && this.IsLast()
            && !this.Play.IsPlayer(round.CurrentWinner))
        {
            // LastOrDefault with the predicate takes the highest CardValue that is at least 4. If
            // every non-trump card is worth less, card is null.
            card = this.GetPlayableNoneTrumpCards().OrderBy(c => c.CardValue).LastOrDefault(c => c.CardValue >= 4);
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
