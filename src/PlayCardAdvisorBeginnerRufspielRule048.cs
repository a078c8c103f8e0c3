/*
 * Covers the same first-round, last-position, non-color-lead situation as Rule047 when
 * GetSchmier() is empty. In that case it plays the playable card with the lowest TrumpValue
 * instead.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule048 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule048() : base(ePlayTyp.Rufspiel, 50)
    {
        this.Description = " Nichtspieler + letzte Position + Trumpf gespielt + erste Runde + gehört nicht Ausspieler + gehört nicht Spieler + habe keine Schmier => kleinen Trumpf rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        // Rounds.Count == 1 restricts this to the first recorded round; with any schmier card
        // present, the base suggestion is kept.
        if (IsPlayer() == false && IsLast() && IsColorPlayed() == false && Play.Rounds.Count == 1 && this.Round.CurrentWinner != this.Round.PlayedPlayers[0] && this.Round.CurrentWinner != Play.PlayOptions.HighestBetPlayer && !GetSchmier().Any())
        {
            result = GetPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
