/*
 * Beginner Rufspiel card rule: when last, trump was led and the trick is ours, it plays a trump,
 * preferring a valuable one over the base choice.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule011 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule011()
        : base(ePlayTyp.Rufspiel, 80)
    {
        Description = "letzte Position + Trumpf gespielt + Stich gehört dem Partner (sicher) => Schmier rein oder billig";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        if (IsLast() && !IsColorPlayed() && IsRoundBelongToUs())
        {
            // Takes the highest-valued trump worth more than 3. For example, trump values 2, 3 and
            // 10 give the 10.
            result = GetPlayableTrumpCards().OrderBy(c => c.CardValue).LastOrDefault(c => c.CardValue > 3);

            if (result == null)
            {
                // If no trump is worth more than 3, it plays the trump with the lowest TrumpValue,
                // or null if the player has no trump.
                result = GetPlayableTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
            }
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
