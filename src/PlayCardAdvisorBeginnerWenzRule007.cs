/*
 * A non-declarer who is not leading and cannot follow the led color tries to take the trick,
 * preferring to add points. If it cannot beat the trick, it discards its lowest-valued card. card
 * begins as the base result and is kept only when the conditions fail. Once they hold, the three
 * fallbacks decide, ending in null only if nothing is playable.
 */
using System.Linq;

/// <summary>
///  Nichtspieler + Farbe gespielt +  keine Ass oder Ass gehört Spieler + Spieler hat noch nicht und gehört nicht uns => Stechen, mit Schmier falls geht + falls nicht stechen kann => kleine Karte rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule007 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule007()
        : base(ePlayTyp.Wenz, 50)
    {
        this.Description = " Nichtspieler + Farbe gespielt +  keine Ass oder Ass gehört Spieler + Spieler hat noch nicht und gehört nicht uns => Stechen, mit Schmier falls geht + falls nicht stechen kann => kleine Karte rein";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        // Both parenthesized groups pass whenever the trick is not ours. When it is ours, they
        // pass only if the winning card is not an Ass and the declarer has not yet played.
        if (this.IsPlayer() == false
            && this.IsFirst() == false
            && this.IsColorPlayed()
            && this.IsPlayerColorFree()


            && (round.HighestCard.Cardtype != eCardType.Ass
            || this.IsRoundBelongToUs() == false)

            && (this.IsPlayerPlayed() == false
            || this.IsRoundBelongToUs() == false))
        {
            // First choice is the most valuable card that can beat the trick and has a CardValue
            // of at least 4.
            card = this.GetHigherPlayableCards().Where(c => c.CardValue >= 4)
                .OrderBy(c => c.CardValue)
                .LastOrDefault();


            if (card == null)
            {
                // Otherwise the beating card with the lowest TrumpValue is used.
                card = this.GetHigherPlayableCards()
                    .OrderBy(c => c.TrumpValue)
                    .FirstOrDefault();

            }

            if (card == null)
            {
                // Otherwise no card beats the trick, and the lowest CardValue is discarded.
                card = this.GetPlayableCards().OrderBy(c => c.CardValue)
                .FirstOrDefault();

            }
        }

        this.WriteDebugLog(card, ToString());
        return card;
    }
}
