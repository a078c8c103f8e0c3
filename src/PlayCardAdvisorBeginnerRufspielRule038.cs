/*
 * When a color was led, IsPlayerColorFree() holds, the trick is ours and its highest card passes
 * IsCardBock, keeps trumps back and discards the lowest-value non-trump card instead of the base
 * suggestion.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule038 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule038() : base(ePlayTyp.Rufspiel, 65)
    {
        this.Description = "Farbe gespielt + bin frei + gehört uns + ist Bock => nicht stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (IsColorPlayed() && IsPlayerColorFree() && IsRoundBelongToUs() && IsCardBock(round.HighestCard) == true)
        {
            // Null here when every playable card is trump, which still overrides the base result.
            result = GetPlayableNoneTrumpCards().OrderBy(c => c.CardValue).FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
