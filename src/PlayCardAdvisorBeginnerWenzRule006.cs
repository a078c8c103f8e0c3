/*
 * A leading non-declarer leads from a non-trump color of which the hand holds at least four cards.
 * This applies only while the HighestBetPlayer is not in fourth position. Colors are tried in the
 * fixed order Eichel, Grün, Herz, Schellen, and the first color that yields a card is used. card
 * starts as the base result, which is returned unchanged when the outer conditions fail.
 */
using System.Linq;

/// <summary>
/// Nichtspieler + Ausspieler + Spieler nicht letzter + hat Farbe 4 mal => Farbe spielen
/// </summary>

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]

public class PlayCardAdvisorBeginnerWenzRule006 : PlayCardAdvisorBase

{
    public PlayCardAdvisorBeginnerWenzRule006()
        : base(ePlayTyp.Wenz, 20)

    {
        this.Description = " Nichtspieler + Ausspieler + Spieler nicht letzter + hat Farbe 4 mal => Farbe spielen";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)

    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        if (this.IsPlayer() == false
            && this.IsFirst()
            && this.GetPosition(this.Play.PlayOptions.HighestBetPlayer) != ePlayPosition.fourth)

        {
            // Each GetCard call overwrites card. Once the outer conditions hold and no color
            // qualifies, the result is null, not the base value.
            card = this.GetCard(eCardColor.Eichel, hand, play);

            if (card == null)
            {
                card = this.GetCard(eCardColor.Grün, hand, play);
            }

            if (card == null)
            {
                card = this.GetCard(eCardColor.Herz, hand, play);
            }

            if (card == null)
            {
                card = this.GetCard(eCardColor.Schellen, hand, play);
            }
        }

        this.WriteDebugLog(card, ToString());
        return card;

    }

    /// <summary>
    /// Returns the highest-valued playable card of the given color. It returns null unless the hand
    /// holds at least four cards of that color and the color is not the trump color.
    /// </summary>
    private ICard GetCard(eCardColor eCardColor, IHand hand, IPlay play)

    {
        ICard card = null;

        // The trump-color test skips a color even with four or more cards. For example, four Herz
        // cards are ignored when Herz is the TrumpColor.
        if (hand.GetAmountColor(eCardColor, true) >= 4
            && play.TrumpColor != eCardColor)

        {
            // Ascending CardValue, last element: the card of that color with the most points is
            // led.
            card = this.GetPlayableNoneTrumpCards().Where(c => c.Color == eCardColor)
                    .OrderBy(c => c.CardValue)
                    .LastOrDefault();
        }
        return card;

    }
}
