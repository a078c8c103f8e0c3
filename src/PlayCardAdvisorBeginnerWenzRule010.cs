/*
 * Applies when the led card is not a color card and the trick is not ours. A non-declarer who is
 * not leading plays the weakest card by TrumpValue that can still beat the current highest card.
 */
using System.Linq;

/// <summary>
/// Nichtspieler + Trumpf gespielt + Stich gehört nicht uns => klein stechen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule010 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule010()
        : base(ePlayTyp.Wenz, 60)
    {
        this.Description = " Nichtspieler + Trumpf gespielt + Stich gehört nicht uns => klein stechen";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);
       
        // Trump-led is detected through IsColorPlayed() == false, not through IsCardTrump on
        // FirstCard. If no playable card beats the trick, card becomes null and the base result is
        // dropped.
        if (this.IsPlayer() == false
            && this.IsFirst() == false
            && this.IsColorPlayed() == false
            && this.IsRoundBelongToUs() == false)
        {
            card = this.GetHigherPlayableCards()
                .OrderBy(c => c.TrumpValue)
                .FirstOrDefault();
        }

        this.WriteDebugLog(card, ToString());
        return card;
    }
}
