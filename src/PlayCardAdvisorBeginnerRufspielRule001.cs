/*
 * Proposes a lead card for a Rufspiel: when IsFirst() holds, IsPlayer() chooses between a trump
 * and a non-trump card. The base call's return value is dropped, so null comes back when no branch
 * applies.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule001 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule001() : base(ePlayTyp.Rufspiel, 10)
    {
        this.Description = " Spieler => höchsten Trumpf + Nichtspieler => kein Trumpf";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard result = null;
        if (IsFirst())
        {
            if (IsPlayer())
            {
                // Descending TrumpValue order puts the strongest trump first; with no playable
                // trump this yields null.
                result = GetPlayableTrumpCards().OrderByDescending(c => c.TrumpValue).FirstOrDefault();
            }
            else
            {
                result = GetPlayableNoneTrumpCards().FirstOrDefault();
            }
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
