/*
 * For a non-player leading before the called color has been searched, picks a playable non-trump
 * card of play.RufColor to lead. The base result is discarded, so null comes back when the
 * conditions fail or no such card is held.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule002 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule002() : base(ePlayTyp.Rufspiel, 100)
    {
        this.Description = " Nichtspieler + Ausspieler + Ruf noch nicht gesucht => Ruf suchen (kleinste Karte, außer 4 mal)";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard result = null;
        if (!IsPlayer() && IsFirst() && !play.IsRufSearched())
        {
            // Exactly four called-color cards switch the choice to the highest CardValue; any
            // other count takes the lowest, e.g. values 0, 3 and 10 yield the 0.
            if (GetPlayableNoneTrumpCards().Count(c => c.Color == play.RufColor) == 4)
            {
                result = GetPlayableNoneTrumpCards().Where(c => c.Color == play.RufColor).OrderBy(c => c.CardValue).LastOrDefault();
            }
            else
            {
                result = GetPlayableNoneTrumpCards().Where(c => c.Color == play.RufColor).OrderBy(c => c.CardValue).FirstOrDefault();
            }
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
