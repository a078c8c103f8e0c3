/*
 * Beginner Rufspiel card rule: when the led color is the Ruf color, the player must follow suit
 * and the highest card is not trump, it plays its lowest-valued card.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule030 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule030()
        : base(ePlayTyp.Rufspiel, 30)
    {
        Description = "Ruf gesucht + muss bedienen + höchste Karte kein Trumpf => kleinste Karte rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if (IsColorPlayed())
        {
            if(round.FirstCard != null && round.FirstCard.Color == play.RufColor && !IsPlayerColorFree() && !play.IsCardTrump(round.HighestCard))
            {
                // Sorts all playable cards by CardValue and takes the first. Following suit is
                // assumed to limit GetPlayableCards to the led color.
                result = GetPlayableCards().OrderBy(c => c.CardValue).FirstOrDefault();
            }
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
