/*
 * Beginner Rufspiel card rule: when this player is last, a color was led, the player
 * IsPlayerColorFree and the trick is not ours, it replaces the base card with a card that beats
 * the current one.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule007 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule007()
        : base(ePlayTyp.Rufspiel, 60)
    {
        Description = "letzte Position + Farbe gespielt + bin frei + gehört nicht uns => mit Schmier oder billig stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        if (IsLast() && IsColorPlayed() && IsPlayerColorFree() && !IsRoundBelongToUs())
        {
            // Picks the cheapest beating card worth at least 4. For example, beating values 0, 4
            // and 10 give the 4.
            result = GetHigherPlayableCards().Where(c => c.CardValue >= 4).OrderBy(c => c.CardValue).FirstOrDefault();

            if (result == null)
            {
                // With no such card it falls back to the beating card with the lowest TrumpValue,
                // or null if nothing beats.
                result = GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
            }
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
