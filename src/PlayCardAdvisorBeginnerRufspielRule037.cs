/*
 * Beginner Rufspiel card rule: when trump was led, this player is third and HasPartnerPlayed() is
 * false, it beats as cheaply as possible.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule037 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule037()
        :base(ePlayTyp.Rufspiel, 90)
    {
        Description = "Trumpf gespielt + bin dritter + Partner hat noch nicht => klein stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if(!IsColorPlayed() && IsThird() && HasPartnerPlayed() == false)
        {
            // Takes the beating card with the lowest TrumpValue, or null if no card beats.
            result = GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
