/*
 * Applies when trump was led and the trick belongs to our side. A non-declarer who has no playable
 * trump and is not leading puts in its most valuable card.
 */
using System.Linq;

/// <summary>
///  Nichtspieler + Trumpf gespielt + Stich gehört uns + kein Trumpf=> Schmier rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule005 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule005()
        : base(ePlayTyp.Wenz, 60)
    {
        this.Description = " Nichtspieler + Trumpf gespielt + Stich gehört uns + kein Trumpf=> Schmier rein";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;

        if (!this.IsPlayer()
            && !this.IsFirst()
            && play.IsCardTrump(round.FirstCard)
            && this.IsRoundBelongToUs()
            && !this.GetPlayableTrumpCards().Any())
        {
            // Sorting ascending by CardValue and taking the last element gives the card with the
            // most points. An empty playable list gives null.
            card = this.GetPlayableCards().OrderBy(c => c.CardValue).LastOrDefault();
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
