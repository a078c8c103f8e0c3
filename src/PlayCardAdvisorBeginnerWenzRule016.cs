/*
 * Uses the same preconditions as the not-overtake rule: trump led, not leading, not the declarer,
 * GetTrump() non-zero, trick ours, and the declarer already played. Here the non-declarer adds
 * points by playing its most valuable trump worth at least 4. If there is no such trump, card is
 * null. Solo is also registered.
 */
using System.Linq;

/// <summary>
/// Nichtspieler + Trumpf gespielt + gehört uns + hat Trumpf + Spieler hat schon => schmieren
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule016 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule016()
        : base(ePlayTyp.Wenz, 40)
    {
        this.PlayTyps.Add(ePlayTyp.Solo);
        this.Description = " Nichtspieler + Trumpf gespielt + gehört uns + hat Trumpf + Spieler hat schon => schmieren";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        if (this.IsFirst() == false
            && this.IsPlayer() == false
            && this.IsColorPlayed() == false
            && this.GetTrump() != 0
            && this.IsRoundBelongToUs()
            && this.IsPlayerPlayed())
        {
            // The CardValue >= 4 filter drops low trumps. Sorting ascending and taking the last
            // element yields the highest-valued one.
            card = this.GetPlayableTrumpCards().Where(c => c.CardValue >= 4)
                    .OrderBy(c => c.CardValue).LastOrDefault();
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
