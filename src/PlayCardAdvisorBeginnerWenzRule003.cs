/*
 * Covers the same winning-Ass-or-bare-Zehner situation as the color-free rule, but for a hand that
 * still holds the led color. The non-declarer then plays its lowest-valued playable card. All
 * preconditions sit in one combined test. If any of them fails, card stays null.
 */
using System.Linq;

/// <summary>
///  Nichtspieler + Farbe gespielt + Stich gehört nicht uns + Ass im Stich oder 10 und Ass ist weg + Farbe nicht frei => kleine Karte rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule003 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule003()
        : base(ePlayTyp.Wenz, 50)
    {
        this.Description = " Nichtspieler + Farbe gespielt + Stich gehört nicht uns + Ass im Stich oder 10 und Ass ist weg + Farbe nicht frei => kleine Karte rein";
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
            && !this.IsPlayerColorFree()
            && !this.IsRoundBelongToUs())
        {
            // Same precedence as the color-free rule: the Ass-played check applies only to the
            // Zehner alternative.
            if (this.Round.HighestCard.Cardtype == eCardType.Ass || this.Round.HighestCard.Cardtype == eCardType.Zehner && play.IsCardPlayed(eCardType.Ass, this.Round.HighestCard.Color))
            {
                // Ascending CardValue, first element: the card giving away the fewest points.
                // OrderBy is stable, so equal values keep the order GetPlayableCards returned.
                card = this.GetPlayableCards().OrderBy(c => c.CardValue).FirstOrDefault();
            }
        }
        this.WriteDebugLog(card, ToString());

        return card;

    }
}
