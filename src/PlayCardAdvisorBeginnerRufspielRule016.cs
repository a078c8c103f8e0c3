/*
 * Beginner Rufspiel card rule: when trump was led and the trick is ours, it plays a trump that
 * does not take the trick from the current highest card.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule016 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule016()
        :base(ePlayTyp.Rufspiel, 40)
    {
        Description = "Trumpf gespielt + Stich gehört uns => nicht stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        if (!IsColorPlayed() && IsRoundBelongToUs())
        {
            // Keeps only trumps that play.IsCardHigher rejects against round.HighestCard. It
            // returns null if every playable trump would beat that card.
            result = GetPlayableTrumpCards().Where(c => !play.IsCardHigher(c, round.HighestCard)).FirstOrDefault();
        }
        WriteDebugLog(result, ToString());
        return result;
    }
}
