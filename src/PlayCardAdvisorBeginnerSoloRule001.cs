/*
 * Gives points for a Solo non-player: when no colour was led, IsRoundBelongToUs holds and the
 * player has already played, it returns the last card of GetSchmier, or null.
 */
using System.Linq;

/// <summary>
/// Regel 00001:
/// Nichtspieler +
/// Trumpf gespielt +
/// Stich gehört uns +
/// Spieler hat schon gespielt
/// =>  schmieren
/// 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule001 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule001()
        : base(ePlayTyp.Solo, 30)
    {
        Description = " Nichtspieler + Trumpf gespielt + Stich gehört uns + Spieler hat schon gespielt => schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsPlayer() == false)
        {
            if (IsColorPlayed() == false)
            {
                if (IsRoundBelongToUs())
                {
                    if (IsPlayerPlayed())
                    {
                        // LastOrDefault returns null when GetSchmier is empty, so nothing is
                        // chosen in that case.
                        card = GetSchmier().LastOrDefault();
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
