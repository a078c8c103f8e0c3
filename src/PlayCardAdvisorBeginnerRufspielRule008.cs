/*
 * Beginner Rufspiel card rule: when last and the trick belongs to our side, it swaps the base card
 * for the last card that GetSchmier() returns.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule008   : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule008()
        : base(ePlayTyp.Rufspiel, 100)
    {
        Description = "letzter + Stich gehört dem Partner (sicher) => Schmier rein (kein Trumpf außer Trumpf gespielt)";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if (IsLast() && IsRoundBelongToUs())
        {
            if (IsColorPlayed())
            {
                // After a color lead, trump Schmier is skipped, so the result is null when every
                // Schmier card is trump.
                result = GetSchmier().LastOrDefault(c => !play.IsCardTrump(c));
            }
            else
            {
                // After a trump lead, any Schmier card qualifies, trump included.
                result = GetSchmier().LastOrDefault();
            }
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
