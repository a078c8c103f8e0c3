/*
 * Applies in Solo and Wenz to a non-declarer who is not leading, when IsColorPlayed is false. If
 * the trick is ours and the declarer has already played, the player schmiert the highest-valued
 * card from GetSchmier.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler+
///     Trumpf gespielt +
///     dann drauf +
///     gehört uns +
///     Spieler hat schon=>
///     schmieren
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule010 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule010()
        : base(ePlayTyp.Solo, 80)
    {
        this.PlayTyps.Add(ePlayTyp.Wenz);
        this.Description = " Nichtspieler+ Trumpf gespielt +gehört uns + Spieler hat schon=> schmieren ";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;
        if (this.IsFirst())
        {
        }
        else if (this.IsPlayer())
        {
        }
        else if (this.IsColorPlayed())
        {
        }
        else if (!this.IsRoundBelongToUs())
        {
        }
        else if (!this.IsPlayerPlayed())
        {
        }
        else
        {
            // An ascending sort on CardValue with LastOrDefault yields the most valuable card, or
            // null if GetSchmier is empty.
            result =
                               this.GetSchmier().OrderBy(c => c.CardValue).LastOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
