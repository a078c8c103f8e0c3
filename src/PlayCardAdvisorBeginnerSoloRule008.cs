/*
 * Applies in Solo, Wenz and Geier to a non-declarer who is neither first nor last on a trump lead.
 * It schmiert once the declarer has played, the trick is not ours, no playable card beats it and
 * its highest card is not the top trump. The empty branches form a guard chain, and any condition
 * that matches stops the checks.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler +
///     Trumpf gespielt +
///     Spieler hat schon +
///     nicht letzter +
///     kann nicht stechen +
///     gehört nicht uns +
///     höherer Trumpf existiert =>
///     schmieren
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule008 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule008()
        : base(ePlayTyp.Solo, 50)
    {
        this.PlayTyps.Add(ePlayTyp.Wenz);
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.Description = " Nichtspieler + Trumpf gespielt + Spieler hat schon + nicht letzter + kann nicht stechen + gehört nicht uns + höherer Trumpf existiert => schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        // Unlike most rules here, the base call's return value is kept as the result whenever a
        // guard stops the chain.
        var result = base.GetPlayCard(hand, play, player, round);

        if (this.IsFirst())
        {
        }
        else if (this.IsLast())
        {
        }
        else if (this.IsPlayer())
        {
        }
        else if (this.IsColorPlayed())
        {
        }
        else if (!this.IsPlayerPlayed())
        {
        }
        else if (this.IsRoundBelongToUs())
        {
        }
        else if (this.GetHigherPlayableCards().Count > 0)
        {
        }
        else if (this.IsHighestTrumpCard(round.HighestCard) != false)
        {
        }
        else
        {
            // Takes the last card GetSchmier returns; if it returns none, the result is null.
            result = this.GetSchmier().LastOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
