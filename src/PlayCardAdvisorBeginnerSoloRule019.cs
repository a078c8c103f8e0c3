/*
 * In Solo, the declarer who cannot follow a colour lead wins the trick with the card of lowest
 * TrumpValue among those that beat it.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Spieler. + Farbe frei =>
///     stechen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule019 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule019()
        : base(ePlayTyp.Solo, 10)
    {
        this.Description = " Spieler und Farbe frei => stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;

        if (!this.IsPlayer())
        {
        }
        else if (!this.IsColorPlayed())
        {
        }
        else if (!this.IsPlayerColorFree())
        {
        }
        else
        {
            // The cheapest winning card is chosen by ascending TrumpValue; the result is null when
            // no playable card is higher.
            result = this.GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
