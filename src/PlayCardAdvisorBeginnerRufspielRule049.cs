/*
 * For a non-player in third position in the first round, after a non-color lead, holds back and
 * plays a low card. The lead must not be from the highest bidder, and the trick must be won by
 * neither PlayedPlayers[0] nor that bidder.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule049 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule049() : base(ePlayTyp.Rufspiel, 60)
    {
        this.Description = " Nichtspieler + dritte Position + Trumpf gespielt + erste Runde + Auspieler ist nicht der Spieler + gehört nicht Ausspieler + gehört nicht Spieler => nicht stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (IsPlayer() == false && IsThird() && IsColorPlayed() == false && Play.Rounds.Count == 1 && this.Round.PlayedPlayers[0] != Play.PlayOptions.HighestBetPlayer && this.Round.CurrentWinner != this.Round.PlayedPlayers[0] && this.Round.CurrentWinner != Play.PlayOptions.HighestBetPlayer)
        {
            // Filtering keeps the TrumpValue order, so this is the lowest-TrumpValue card with
            // CardValue below 10, or null if every playable card is worth 10 or more.
            result = GetPlayableCards().OrderBy(c => c.TrumpValue).Where(c => c.CardValue < 10).FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
