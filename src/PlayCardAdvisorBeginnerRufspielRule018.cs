/*
 * Beginner Rufspiel card rule: when trump was led, the trick is ours and HasHighestCard() is true,
 * it puts a valuable trump on the trick.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule018 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule018()
        :base(ePlayTyp.Rufspiel, 90)
    {
        Description = "Trumpf gespielt + Stich gehört uns + keiner kann stechen => schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        if (!IsColorPlayed() && IsRoundBelongToUs() && HasHighestCard() == true)
        {
            // Takes the highest-valued trump worth at least 4. For example, values 3, 4 and 10
            // give the 10, and the result is null when all trumps are worth less than 4.
            result = GetPlayableTrumpCards().OrderBy(c => c.CardValue).LastOrDefault(c => c.CardValue >= 4);
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
