/*
 * Beginner Rufspiel card rule: when last, a color was led and the trick is not ours, it overrides
 * the base card with a card that beats the current one.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule010 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule010()
        : base(ePlayTyp.Rufspiel, 98)
    {
        Description = "letzter + Farbe gespielt + Stich gehört nicht dem Partner (sicher)=> stechen Schmier oder kleiner";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if (IsLast() && IsColorPlayed() && !IsRoundBelongToUs())
        {
            // Takes the most valuable beating card worth 4 or more. For example, beating values 0,
            // 4 and 11 give the 11.
            result = GetHigherPlayableCards().OrderBy(c => c.CardValue).LastOrDefault(c => c.CardValue >= 4);

            if (result == null)
            {
                // If no beating card reaches 4, it uses the beating card with the lowest
                // TrumpValue, or null if nothing beats.
                result = GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
            }
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
