/*
 * Applies in Solo to a non-declarer who cannot follow a colour lead. The player trumps in when the
 * declarer has played, the trick is not ours and an Ass currently holds it.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler +
///     Farbe gespielt +
///     bin frei +
///     Spieler hat gespielt +
///     gehört Spieler + Ass =>
///     stechen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule018 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule018()
        : base(ePlayTyp.Solo, 80)
    {
        this.Description =
            " Nichtspieler + Farbe gespielt + bin frei + Spieler hat gespielt + gehört Spieler + Ass => stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;

        if (this.IsPlayer())
        {
        }
        else if (!this.IsColorPlayed())
        {
        }
        else if (!this.IsPlayerColorFree())
        {
        }
        else if (!this.IsPlayerPlayed())
        {
        }
        else if (this.IsRoundBelongToUs())
        {
        }
        else if (round.HighestCard.Cardtype != eCardType.Ass)
        {
        }
        else
        {
            // Takes the first higher playable trump in the order GetHigherPlayableTrumpCards
            // returns, without sorting; the result is null if there is none.
            result = this.GetHigherPlayableTrumpCards().FirstOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
