/*
 * A leading non-declarer looks back at the most recent trick that has a first card. If that trick
 * was led with a color and contained exactly two cards of that color worth 10 or more, the lead
 * switches to another color. It plays the non-trump card with the lowest TrumpValue outside that
 * color. In all other cases the base result is returned.
 */
using System.Linq;

/// <summary>
///  Nichtspieler + Ausspieler => Hast du Ass und 10 gesehen (letzter Stich) musst du von der Farbe gehen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule011 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule011()
        : base(ePlayTyp.Wenz, 35)
    {
        this.Description = " Nichtspieler + Ausspieler => Hast du Ass und 10 gesehen (letzter Stich) musst du von der Farbe gehen";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        if (this.IsPlayer() == false
            && this.IsFirst())
        {
            // The predicate skips rounds without a first card, so the trick that is still empty is
            // never chosen.
            var lastRound = this.Play.Rounds.LastOrDefault(r => r.FirstCard != null);
            if (lastRound != null
                && lastRound.FirstCard != null
                && play.IsCardTrump(lastRound.FirstCard) == false)
            {
                var color = lastRound.FirstCard.Color;
                //Spieler hat Ass und 10 gesehen
                if (lastRound.PlayedCards.Count(c => c.CardValue >= 10 && c.Color == color) == 2)
                {
                    // If every playable non-trump card is of that color, card becomes null.
                    card = this.GetPlayableNoneTrumpCards().Where(c => c.Color != color)
                        .OrderBy(c => c.TrumpValue).FirstOrDefault();
                }
            }
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
