/*
 * When not leading, with no color led, IsPlayer() false, GetTrump() nonzero and the trick not
 * ours, tries to beat it cheaply. The base result stays unless a candidate is found.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule028 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule028() : base(ePlayTyp.Rufspiel, 40)
    {
        this.Description = " Trumpf gespielt + Nichtspieler + gehört nicht uns + kann stechen => klein stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (!IsFirst() && !IsColorPlayed() && !IsPlayer() && GetTrump() != 0 && IsRoundBelongToUs() == false)
        {
            // CardValue below 10 excludes e.g. a 10 or 11; among the remaining cards the lowest
            // TrumpValue wins.
            ICard card = GetHigherPlayableCards().Where(c => c.CardValue < 10).OrderBy(c => c.TrumpValue).FirstOrDefault();
            if (card != null)
            {
                result = card;
            }
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
