/*
 * A non-player with IsPlayerColorFree() true trumps the called color when it is led for the first
 * time; the base suggestion is kept only when the conditions fail.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule046 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule046() : base(ePlayTyp.Rufspiel, 30)
    {
        this.Description = " Ruf stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (!IsPlayer() && IsColorPlayed() && IsPlayerColorFree() && IsColorPlayedFirstTime() && round.FirstCard.Color.Equals(play.RufColor))
        {
            // Takes the last higher trump in list order with CardValue above 4, so a 10 qualifies
            // and a 4 does not. Otherwise it takes the first higher trump, or null.
            result = GetHigherPlayableTrumpCards().LastOrDefault(c => c.CardValue > 4);
            if (result == null)
            {
                result = GetHigherPlayableTrumpCards().FirstOrDefault();
            }
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
