/*
 * Beginner Rufspiel card rule: when the trick is ours and its highest card is the highest trump,
 * it plays the last Schmier card at any position, not only when last.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule033 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule033()
        : base(ePlayTyp.Rufspiel, 110)
    {
        Description = " gehört uns + ist der höchste Trumpf => schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if (IsRoundBelongToUs() && IsHighestTrumpCard(round.HighestCard) == true)
        {
            // Yields null when GetSchmier() is empty.
            result = GetSchmier().LastOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
