/*
 * Beginner Rufspiel card rule: when a color was led, the player IsPlayerColorFree, the trick is
 * ours and the highest card is trump, it discards instead of trumping.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule024 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule024()
        :base(ePlayTyp.Rufspiel, 70)
    {
        Description = "Farbe gespielt + bin frei + Partner hat gestochen + Stich gehört uns => nicht stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if(IsColorPlayed() && IsPlayerColorFree() && IsRoundBelongToUs() && Play.IsCardTrump(round.HighestCard))
        {
            // Plays the lowest-valued non-trump card, or null if the player holds only trumps.
            result = GetPlayableNoneTrumpCards().OrderBy(c => c.CardValue).FirstOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
