/*
 * Avoids giving points for a Solo non-player after a trump lead the round does not belong to. When
 * IsHighestTrumpCard reports that the highest card is the top trump, it plays the
 * lowest-TrumpValue playable card with CardValue below 10.
 */
using System.Linq;

/// <summary>
/// Regel 0005:
/// Nichtspieler +
/// Trumpf gespielt +
/// Stich gehört nicht uns +
/// kann nicht stechen =>
/// keine Schmier rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule005 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule005()
        : base(ePlayTyp.Solo, 30)
    {
        Description = " Nichtspieler + Trumpf gespielt + Stich gehört nicht uns + kann nicht stechen => keine Schmier rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsPlayer() == false)
        {
            // Skips a round with no first card, because the trump test on the next line needs one.
            if (round.FirstCard != null)
            {
                if (play.IsCardTrump(round.FirstCard))
                {
                    if (!IsRoundBelongToUs())
                    {
                        // The result is nullable; both null and false leave card null, and only an
                        // explicit true lets the rule continue.
                        bool? istHoechsterTrumph = IsHighestTrumpCard(round.HighestCard);
                        if (istHoechsterTrumph.HasValue)
                        {
                            if (istHoechsterTrumph.Value == true)
                            {
                                // The sort by TrumpValue comes before the filter, so
                                // FirstOrDefault is the lowest-ranking card worth under 10, trump
                                // or not. The result is null when every playable card is worth 10
                                // or more.
                                card = GetPlayableCards().OrderBy(c => c.TrumpValue).Where(c => c.CardValue < 10).FirstOrDefault();
                            }
                        }
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
