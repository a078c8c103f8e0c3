/*
 * Following a color led for the first time while holding that color, when the top card is no Ass,
 * this player is not last and the hand lacks that color's Ass, gives up the lowest-CardValue
 * playable card.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule044 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule044() : base(ePlayTyp.Rufspiel, 40)
    {
        this.Description = " Farbe erste mal gespielt + habe mit + keine Ass drin + bin nicht Letzter + habe keine Ass => keine Schmier rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        // The checks short-circuit left to right, so round.HighestCard and round.FirstCard are
        // read only after !IsFirst() and the color checks pass.
        if (!IsFirst() && IsColorPlayed() && IsPlayerColorFree() == false && IsColorPlayedFirstTime() && round.HighestCard.Cardtype != eCardType.Ass && !IsLast() && !hand.HasCard(eCardType.Ass, round.FirstCard.Color))
        {
            result = GetPlayableCards().OrderBy(c => c.CardValue).FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
