/*
 * Beginner Rufspiel card rule: once a card has been led, if the trick is not ours and no playable
 * trump beats it, it plays a low card instead of the base choice.
 */
using System.Linq;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule012 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule012()
        : base(ePlayTyp.Rufspiel, 80)
    {
        Description = "Stich gehört nicht dem Partner + ich kann nicht stechen => keine Schmier und kleinste Karte rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        if (round.FirstCard != null && !IsRoundBelongToUs() && !GetHigherPlayableTrumpCards().Any())
        {
            // Picks the card with the lowest TrumpValue among those worth under 10. Cards worth 10
            // or 11 are never chosen, so the result is null when every playable card is worth that
            // much.
            result = GetPlayableCards().OrderBy(c => c.TrumpValue).Where(c => c.CardValue < 10).FirstOrDefault();
        }

        WriteDebugLog(result, ToString());
        return result;
    }
}
