/*
 * Handles a non-color lead with GetTrump() at or below 0 and HasPartnerPlayed() true, when the
 * trick is ours but IsHighestTrumpCard(round.HighestCard) is false, by playing the first
 * GetNonSchmier() card.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule043 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule043() : base(ePlayTyp.Rufspiel, 50)
    {
        this.Description = " Trumpf gespielt + bin frei + Partner hat schon + gehört uns + nicht höchster Trumpf => nicht schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (!IsColorPlayed() && GetTrump() <= 0 && HasPartnerPlayed() == true && IsRoundBelongToUs() && IsHighestTrumpCard(round.HighestCard) == false)
        {
            // Null when GetNonSchmier() is empty, which still replaces the base suggestion.
            result = GetNonSchmier().FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
