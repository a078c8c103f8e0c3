/*
 * Applies in Solo to a non-declarer when IsColorPlayed is false and IsNoMoreTrump holds. The
 * player then gives a card without schmier; otherwise the result is null.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler +
///     Trumpf gespielt +
///     keiner hat mehr Trumpf =>
///     keine Schmier rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule016 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule016()
        : base(ePlayTyp.Solo, 70)
    {
        this.Description = " Nichtspieler + Trumpf gespielt + keiner hat mehr Trumpf => keine Schmier rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;

        if (this.IsPlayer())
        {
        }
        else if (this.IsColorPlayed())
        {
        }
        else if (!this.IsNoMoreTrump())
        {
        }
        else
        {
            // The first entry of GetNonSchmier is used, and an empty list yields null.
            result = this.GetNonSchmier().FirstOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
