/*
 * For a non-player, when the called color is searched in this round, led for the first time, and
 * IsPlayerColorFree() holds, proposes trumping. It declines when a trump already tops the trick
 * and the current winner is not the highest bidder.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule019 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule019() : base(ePlayTyp.Rufspiel, 80)
    {
        this.Description = " Nichtspieler + Ruf wird gesucht  + bin frei + kein Trumpf drin oder Spieler hat gestochen => stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard result = null;
        if (!IsPlayer() && play.IsRufSearched(round) && IsColorPlayedFirstTime() && IsPlayerColorFree())
        {
            if (!(play.IsCardTrump(round.HighestCard) && play.PlayOptions.HighestBetPlayer != round.CurrentWinner))
            {
                // Prefers the highest-CardValue higher trump that is neither Ober nor Unter; if
                // only an Ober or Unter can beat the trick, falls back to the lowest TrumpValue.
                result = GetHigherPlayableTrumpCards().OrderBy(c => c.CardValue).LastOrDefault(c => c.Cardtype != eCardType.Ober && c.Cardtype != eCardType.Unter);
                if (result == null)
                {
                    result = GetHigherPlayableTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
                }
            }
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
