/*
 * Beginner Rufspiel card rule: it keeps the base card unless no color was led, GetTrump() is
 * positive and no higher playable card exists, in which case it plays a trump.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule006 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule006()
        :base(ePlayTyp.Rufspiel, 40)
    {
        Description = "Trumpf gespielt + habe Trumpf + kann nicht stechen => kleinen Trumpf rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        
        // A led color leaves the base result untouched.
        if (IsColorPlayed())
        {

        }
        else if (GetTrump() > 0 && GetHigherPlayableCards().Count == 0)
        {
            // Takes the first trump in the order GetPlayableTrumpCards() yields, or null if there
            // is none.
            result = GetPlayableTrumpCards().FirstOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
