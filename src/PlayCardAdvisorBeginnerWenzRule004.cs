/*
 * Applies when trump was led and the opponents hold the trick. A non-declarer who finds that the
 * winning card is the highest trump plays a low card. It picks, among playable cards worth under
 * 10, the one with the lowest TrumpValue. The FirstCard null check runs before IsCardTrump is
 * called on it.
 */
using System.Linq;

/// <summary>
///  Nichtspieler + Trumpf gespielt + Stich gehört nicht uns+ kann nicht stechen => keine Schmier rein, kleinste Karte
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule004 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule004()
        : base(ePlayTyp.Wenz, 60)
    {
        this.Description = " Nichtspieler + Trumpf gespielt + Stich gehört nicht uns+ kann nicht stechen => keine Schmier rein, kleinste Karte";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;

        if (!this.IsPlayer()
            && round.FirstCard != null
            && play.IsCardTrump(round.FirstCard)
            && !this.IsRoundBelongToUs())
        {
            // IsHighestTrumpCard returns a nullable bool. A null result and false both leave card
            // null.
            var isHighestTrumpCard = this.IsHighestTrumpCard(round.HighestCard);
            if (isHighestTrumpCard.HasValue)
            {
                if (isHighestTrumpCard.GetValueOrDefault() == true
                     && isHighestTrumpCard.HasValue)
                {
                    // Cards with CardValue 10 or more are excluded, so they are not given to the
                    // trick. If every playable card is worth at least 10, card is null.
                    card = this.GetPlayableCards().Where(c => c.CardValue < 10).OrderBy(c => c.TrumpValue).FirstOrDefault();
                }
            }
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
