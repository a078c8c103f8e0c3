/*
 * Following a color lead while IsPlayerColorFree() is false, when HasPlayerPlayed, given the
 * negation of IsPlayer(), returns true and no trump tops the trick, plays the highest-CardValue
 * card that beats it.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule039 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule039() : base(ePlayTyp.Rufspiel, 70)
    {
        this.Description = "Farbe gespielt + bin nicht frei + beide Gegner schon gespielt + kein Trumpf drin => mit höhere Farbe stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (IsColorPlayed() && IsPlayerColorFree() == false && HasPlayerPlayed(!this.IsPlayer()) == true && Play.IsCardTrump(this.Round.HighestCard) == false)
        {
            // LastOrDefault after ascending order takes the highest CardValue; null replaces the
            // base result when nothing beats the trick.
            result = GetHigherPlayableCards().OrderBy(c => c.CardValue).LastOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
