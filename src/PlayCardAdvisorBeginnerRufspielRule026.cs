/*
 * Beginner Rufspiel card rule: when a color was led, the player holds the Ass of that color and
 * the highest card is not trump, it plays the Ass.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule026 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule026()
        : base(ePlayTyp.Rufspiel, 30)
    {
        Description = "Farbe gespielt + kein Trumpf drin + habe Ass => Ass rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        // Reads round.FirstCard.Color, so it relies on a card already having been led whenever
        // IsColorPlayed() is true.
        if (IsColorPlayed() && hand.HasCard(eCardType.Ass, round.FirstCard.Color) && !Play.IsCardTrump(round.HighestCard))
        {
            // Takes the last Ass among the playable cards in the order given.
            result = GetPlayableCards().LastOrDefault(c => c.Cardtype == eCardType.Ass);
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
