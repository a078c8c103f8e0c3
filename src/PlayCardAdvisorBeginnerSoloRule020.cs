/*
 * Applies in Solo, Wenz and Geier to a non-declarer who is not last, when IsColorPlayed is false
 * and the trick is not ours. If the declarer has played, GetTrump returns zero and
 * HasPartnerHigherTrump returns false, the player plays a card without schmier.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler +
///     Trumpf gespielt +
///     gehört Spieler +
///     habe kein Trumpf +
///     bin nicht letzter +
///     es kann keiner stechen =>
///     nicht schmieren
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule020 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule020()
        : base(ePlayTyp.Solo, 70)
    {
        this.PlayTyps.Add(ePlayTyp.Wenz);
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.Description =
            " Nichtspieler + Trumpf gespielt + gehört Spieler + habe kein Trumpf + bin nicht letzter + es kann keiner stechen => nicht schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;

        // Every guard that matches leaves the result null; only the final else assigns a card.
        if (this.IsPlayer())
        {
        }
        else if (this.IsLast())
        {
        }
        else if (this.IsColorPlayed())
        {
        }
        else if (this.IsRoundBelongToUs())
        {
        }
        else if (!this.IsPlayerPlayed())
        {
        }
        else if (this.GetTrump() > 0)
        {
        }
        else if (this.HasPartnerHigherTrump() != false)
        {
        }
        else
        {
            // The first GetNonSchmier card is used, or null if there is none.
            result = this.GetNonSchmier().FirstOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
