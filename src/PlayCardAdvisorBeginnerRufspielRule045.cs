/*
 * Following a color lead while holding that color, when a trump tops the trick and the trick is
 * not ours, throws the lowest-CardValue playable card in place of the base suggestion.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule045 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule045() : base(ePlayTyp.Rufspiel, 30)
    {
        this.Description = " Farbe gespielt + habe mit + Gegner hat gestochen => keine Schmier rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (IsColorPlayed() && IsPlayerColorFree() == false && Play.IsCardTrump(round.HighestCard) && IsRoundBelongToUs() == false)
        {
            // Empty GetPlayableCards() yields null here.
            result = GetPlayableCards().OrderBy(c => c.CardValue).FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
