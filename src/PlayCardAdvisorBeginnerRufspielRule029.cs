/*
 * Registered at the Intermediate level. When last and the trick is ours, it plays the last card
 * from GetSchmier() only if doing so reaches the game's winning points.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Intermediate)]
public class PlayCardAdvisorBeginnerRufspielRule029 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule029()
        :base(ePlayTyp.Rufspiel, 80)
    {
        Description = "letzter + gehört uns + haben genug Augen mit meiner Schmier=> schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);
        if (IsLast() && IsRoundBelongToUs())
        {
            var card = GetSchmier().LastOrDefault();
            if (card != null)
            {
                var point = OwnPoints();
                // The side that IsPlayer needs 61 points and the other side needs 60.
                var neededPoints = (IsPlayer()) ? 61 : 60;
                // For example, OwnPoints() of 55 plus a Schmier worth 10 makes 65, which meets 61,
                // so the card is played. Otherwise the base result stays.
                if(point + card.CardValue >= neededPoints)
                {
                    result = card;
                }
            }
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
