/*
 * Plays the strongest Ober or Unter for a non-leading Rufspiel seat where IsPlayer holds, when no
 * colour was led and the round's highest card is neither Ober nor Unter.
 */
using System.Linq;

/// <summary>
/// Regel 0025
/// Spieler +
/// Trumpf gespielt +
/// kein U oder O =>
/// höchsten Trumpf rein
/// (U oder O)
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule025 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule025()
        : base(ePlayTyp.Rufspiel, 50)
    {
        Description = " Spieler + Trumpf gespielt + kein U oder O => höchsten Trumpf rein (U oder O)";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        // The base result is kept unless all the checks pass.
        ICard card = base.GetPlayCard(hand, play, player, round);
        if (IsPlayer())
        {
            if (IsFirst() == false)
            {
                if (IsColorPlayed() == false)
                {
                    // Compares the current highest card in the round, not the first card led.
                    if (round.HighestCard.Cardtype != eCardType.Ober && round.HighestCard.Cardtype != eCardType.Unter)
                    {
                        // Only Ober and Unter qualify. An ascending TrumpValue sort followed by
                        // LastOrDefault picks the largest one, or null when none is playable, and
                        // that null replaces the base result.
                        card = GetPlayableTrumpCards().
                            Where(c => c.Cardtype == eCardType.Ober || c.Cardtype == eCardType.Unter).
                            OrderBy(c => c.TrumpValue).LastOrDefault();
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
