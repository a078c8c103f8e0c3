/*
 * Beginner Rufspiel card rule: when last, a color was led and the trick is ours, it plays a
 * non-trump card in place of the base choice.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule009 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule009()
        : base(ePlayTyp.Rufspiel, 99)
    {
        Description = " letzter + Farbe gespielt + Stich gehört dem Partner (sicher) => irgendeine Karte rein (kein Trumpf)";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if (IsLast() && IsColorPlayed() && IsRoundBelongToUs())
        {
            // Takes the first non-trump in the order given, or null when every playable card is
            // trump.
            result = GetPlayableNoneTrumpCards().FirstOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
