/*
 * After a non-color lead, with GetTrump() at or below 0, HasPartnerPlayed() true and the trick not
 * ours, avoids adding points by playing the first GetNonSchmier() card.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule042 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule042() : base(ePlayTyp.Rufspiel, 50)
    {
        this.Description = " Trumpf gespielt + bin frei + Partner hat schon + gehört nicht uns => nicht schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (!IsColorPlayed() && GetTrump() <= 0 && HasPartnerPlayed() == true && IsRoundBelongToUs() == false)
        {
            // FirstOrDefault gives null when GetNonSchmier() is empty, which still replaces the
            // base result.
            result = GetNonSchmier().FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
