/*
 * Plays points or a cheap card for any Solo seat, player or not: when no colour was led, the round
 * is ours and the player has played, it gives the last GetSchmier card, or else the
 * lowest-TrumpValue playable card.
 */
using System.Linq;

/// <summary>
/// Regel 0003:
/// Trumpf gespielt +
/// Stich gehört uns +
/// Spieler hat schon 
/// => Schmier oder kleinen Trumpf
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule003 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule003()
        : base(ePlayTyp.Solo, 60)
    {
        Description = " Trumpf gespielt + Stich gehört uns + Spieler hat schon => Schmier oder kleinen Trumpf";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        // There is no IsPlayer check here, unlike the other numbered Solo rules, so this rule also
        // runs for the player's own seat.
        if (IsColorPlayed() == false)
        {
            if (IsRoundBelongToUs())
            {
                if (IsPlayerPlayed())
                {
                    card = GetSchmier().LastOrDefault();
                    if (card == null)
                    {
                        // When GetSchmier is empty, the fallback sorts by ascending TrumpValue and
                        // takes FirstOrDefault, giving the lowest-ranking playable card, trump or
                        // not.
                        card = GetPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
