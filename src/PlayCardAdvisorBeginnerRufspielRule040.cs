/*
 * In last position, with no card able to beat the trick and the trick not ours, discards the first
 * card GetNonSchmier() offers.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule040 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule040() : base(ePlayTyp.Rufspiel, 25)
    {
        this.Description = " Letzter + kann nicht stechen + gehört nicht uns => keine Schmier rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        // Count <= 0 is the empty case; any higher playable card leaves the base suggestion in
        // place.
        if (IsLast() && GetHigherPlayableCards().Count <= 0 && IsRoundBelongToUs() == false)
        {
            result = GetNonSchmier().FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
