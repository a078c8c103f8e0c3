/*
 * Beginner Rufspiel card rule: when a color is led for the first time and the player
 * IsPlayerColorFree, it beats with a trump, preferring one with points.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule017 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule017()
        : base(ePlayTyp.Rufspiel, 65)
    {
        Description = "Farbe das erste mal gespielt + bin frei => mit Schmier oder klein stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if (IsColorPlayed() && IsPlayerColorFree() && IsColorPlayedFirstTime())
        {
            // Takes the last beating trump worth more than 3. The ?? falls back to the first
            // beating trump, and the result stays null if none beats.
            result = GetHigherPlayableTrumpCards().LastOrDefault(c => c.CardValue > 3) ?? GetHigherPlayableTrumpCards().FirstOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
