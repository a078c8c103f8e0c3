/*
 * Beginner Rufspiel card rule: when the player IsPlayerColorFree and the led color is played for
 * the first time while the Ruf is searched, it beats with a trump instead of the base card.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule015 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule015()
        : base(ePlayTyp.Rufspiel, 60)
    {
        Description = "Ruf gesucht + bin frei + habe Trumpf => mit Schmier stechen oder billig";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if(IsPlayerColorFree())
        {
            if (IsColorPlayed() && IsColorPlayedFirstTime() && play.IsRufSearched(round))
            {
                // Takes the last beating trump worth more than 4 in the order returned. A card
                // worth exactly 4 does not qualify here.
                result = GetHigherPlayableTrumpCards().LastOrDefault(c => c.CardValue > 4);

                if (result == null)
                {
                    // Otherwise it takes the first beating trump, which is null if no trump beats.
                    result = GetHigherPlayableTrumpCards().FirstOrDefault();
                }
            }
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
