/*
 * A non-player following a non-color lead, with GetTrump() at 0 and HasPartnerTrump() false, gives
 * up the cheapest card. The base suggestion is replaced outright, by null if GetPlayableCards() is
 * empty.
 */
using System.Linq;
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule034 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule034() : base(ePlayTyp.Rufspiel, 40)
    {
        this.Description = " Trumpf gespielt +  Nichtspieler + kein Trumpf mehr + Partner hat keinen Trumpf mehr=> keine Schmier rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard result = base.GetPlayCard(hand, play, player, round);
        if (!IsFirst() && !IsColorPlayed() && !IsPlayer() && GetTrump() == 0 && HasPartnerTrump() == false)
        {
            // Lowest CardValue comes first, so e.g. a 0 is chosen over a 2.
            result = GetPlayableCards().OrderBy(c => c.CardValue).FirstOrDefault();
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
