/*
 * For a non-player in last position in the first round, after a non-color lead, plays the last
 * GetSchmier() card. This applies when the trick is won by neither PlayedPlayers[0] nor the
 * highest bidder.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule047 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule047() : base(ePlayTyp.Rufspiel, 50)
    {
        this.Description = " Nichtspieler + letzte Position + Trumpf gespielt + erste Runde + gehört nicht Ausspieler + gehört nicht Spieler => gehört wahrscheinlich uns, also schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (IsPlayer() == false && IsLast() && IsColorPlayed() == false && Play.Rounds.Count == 1 && this.Round.CurrentWinner != this.Round.PlayedPlayers[0] && this.Round.CurrentWinner != Play.PlayOptions.HighestBetPlayer)
        {
            // LastOrDefault returns null with no GetSchmier() cards and replaces the base
            // suggestion; Rule048 handles that case.
            result = GetSchmier().LastOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
