/*
 * Plays points for a Solo non-player when a colour was led, the round is ours and the player has
 * played. It gives the last non-trump card from GetSchmier, or null.
 */
using System.Linq;

/// <summary>
/// Regel 0004:
/// Nichtspieler +
/// Farbe gespielt +
/// Stich gehört uns +
/// Spieler hat gespielt
/// => schmieren
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule004 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule004()
        : base(ePlayTyp.Solo, 30)
    {
        Description = " Nichtspieler + Farbe gespielt + Stich gehört uns + Spieler hat gespielt => schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsPlayer() == false)
        {
            if (IsColorPlayed())
            {
                if (IsRoundBelongToUs())
                {
                    if (IsPlayerPlayed())
                    {
                        // Trumps are filtered out while the order of GetSchmier is kept, so
                        // LastOrDefault is the last non-trump entry; the result is null when every
                        // entry is a trump or the list is empty.
                        card = GetSchmier().Where(c => play.IsCardTrump(c) == false).LastOrDefault();
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
