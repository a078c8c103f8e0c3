/*
 * Beginner Rufspiel card rule: when last, trump was led, Play.GetPlayer(true, false) does not
 * return exactly one player and the trick is not ours, it tries to beat with a trump.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule013 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule013()
        :base(ePlayTyp.Rufspiel, 80)
    {
        Description = "letzte Position + Trumpf gespielt + Stich gehört nicht dem Partner (sicher) => billig stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        if (IsLast() && !IsColorPlayed() && Play.GetPlayer(true, false).Count != 1 && !IsRoundBelongToUs())
        {
            // Takes the first beating trump in the order returned, or null if none beats.
            result = GetHigherPlayableTrumpCards().FirstOrDefault();
        }

        WriteDebugLog(result, ToString());

        return result;
    }
}
