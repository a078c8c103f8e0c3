/*
 * Advises a non-declarer who is not on the winning side of a color-led trick. The opponents must
 * be winning with an Ass, or with a Zehner whose Ass of the same color is already out. If the hand
 * has no card of the led color, it trumps in as cheaply as possible. If it cannot trump, it throws
 * its least valuable card. Each condition is nested, so card stays null as soon as one fails.
 */
using System.Linq;

/// <summary>
///  Nichtspieler + Farbe gespielt + Stich gehört nicht uns + Ass im Stich oder 10 und Ass ist weg + Farbe frei => stechen, falls nicht geht dann keine Punkte rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule002 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule002()
        : base(ePlayTyp.Wenz, 50)
    {
        this.Description = " Nichtspieler + Farbe gespielt + Stich gehört nicht uns + Ass im Stich oder 10 und Ass ist weg + Farbe frei => stechen, falls nicht geht dann keine Punkte rein";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;

        if (!this.IsPlayer()
            && this.IsColorPlayed()
            && !this.IsRoundBelongToUs())
        {
            // && binds tighter than ||, so only the Zehner alternative needs the Ass to have been
            // played. A winning Ass passes alone. A Herz Zehner passes only once the Herz Ass has
            // been played.
            if (this.Round.HighestCard.Cardtype == eCardType.Ass || this.Round.HighestCard.Cardtype == eCardType.Zehner && play.IsCardPlayed(eCardType.Ass, this.Round.HighestCard.Color))
            {
                if (this.IsPlayerColorFree())
                {
                    var cards = this.GetPlayableCards();
                    // Of the playable trumps, the one with the lowest TrumpValue is chosen. The
                    // trick is taken with the weakest trump that is available.
                    card = cards.Where(c => play.IsCardTrump(c)).OrderBy(c => c.TrumpValue).FirstOrDefault();

                    if (card == null)
                    {
                        // With no playable trump, the lowest CardValue is chosen, so the fewest
                        // points go to the trick.
                        card = cards.OrderBy(c => c.CardValue).FirstOrDefault();
                    }

                }
            }
        }
        this.WriteDebugLog(card, ToString());

        return card;

    }
}
