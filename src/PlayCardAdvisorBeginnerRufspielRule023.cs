/*
 * Beginner Rufspiel card rule: when last, a color was led, the player IsPlayerColorFree and the
 * trick is not ours, it beats with a trump.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule023 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule023()
        : base(ePlayTyp.Rufspiel, 70)
    {
        Description = "Letzter + Farbe gespielt + bin frei + Stich gehört nicht uns => stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if (IsLast() && IsColorPlayed() && IsPlayerColorFree() && !IsRoundBelongToUs())
        {
            // Takes the first beating trump in the order returned, or null if none beats.
            result = GetHigherPlayableTrumpCards().FirstOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
