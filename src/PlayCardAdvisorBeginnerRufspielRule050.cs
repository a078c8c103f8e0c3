/*
 * Same conditions as Rule049, but in last position. For a non-player in the first round, after a
 * non-color lead not made by the highest bidder, and with neither PlayedPlayers[0] nor that bidder
 * winning, it adds points rather than trumping.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule050 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule050() : base(ePlayTyp.Rufspiel, 60)
    {
        this.Description = " Nichtspieler + letzte Position + Trumpf gespielt + erste Runde + Auspieler ist nicht der Spieler + gehört nicht Ausspieler + gehört nicht Spieler => nicht stechen sondern schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (IsPlayer() == false && IsLast() && IsColorPlayed() == false && Play.Rounds.Count == 1 && this.Round.PlayedPlayers[0] != Play.PlayOptions.HighestBetPlayer && this.Round.CurrentWinner != this.Round.PlayedPlayers[0] && this.Round.CurrentWinner != Play.PlayOptions.HighestBetPlayer)
        {
            // Takes the first GetSchmier() card; with none, it falls back to the first playable
            // trump, and to null if that list is empty too.
            result = GetSchmier().FirstOrDefault();
            if (result == null)
            {
                result = GetPlayableTrumpCards().FirstOrDefault();
            }
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
