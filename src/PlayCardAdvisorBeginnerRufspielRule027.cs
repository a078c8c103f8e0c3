/*
 * Beginner Rufspiel card rule: when not first and trump was led, it plays its strongest beating
 * card if that card is the highest trump still out, unless the trick is already safely ours.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule027 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule027()
        : base(ePlayTyp.Rufspiel, 70)
    {
        Description = "Trumpf gespielt + habe höchsten Trumpf + gehört nicht uns oder Unterschied zum Partner ist > 2 => höchsten Trumpf rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        if (!IsFirst() && !IsColorPlayed())
        {
            if(GetTrump() > 0)
            {
                // Picks the beating card with the largest TrumpValue, or null if nothing beats.
                var card = GetHigherPlayableCards().OrderBy(c => c.TrumpValue).LastOrDefault();
                if(card != null && IsHighestTrumpCard(card) == true)
                {
                    // Plays the card if the trick is not ours, or if it tops the current highest
                    // card by at least 3. For example, 10 against 7 gives 3, so the card is
                    // played.
                    if (!IsRoundBelongToUs() || (card.TrumpValue - round.HighestCard.TrumpValue >= 3))
                    {
                        result = card;
                    }                    
                }                
            }
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
