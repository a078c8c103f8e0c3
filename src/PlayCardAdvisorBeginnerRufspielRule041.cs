/*
 * Following a color lead with IsPlayerColorFree() true and the trick not ours, beats it with the
 * weakest card that can: the lowest TrumpValue among GetHigherPlayableCards().
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule041 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule041() : base(ePlayTyp.Rufspiel, 5)
    {
        this.Description = " Farbe gespielt + bin frei + gehört nicht uns => stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (IsColorPlayed() && IsPlayerColorFree() && IsRoundBelongToUs() == false)
        {
            // With nothing able to beat the trick, this sets null rather than keeping the base
            // suggestion.
            result = GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
