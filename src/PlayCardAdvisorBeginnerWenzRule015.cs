/*
 * Applies when trump was led and our side holds the trick after the declarer has played. A
 * non-declarer whose GetTrump() result is non-zero plays its lowest trump by TrumpValue and does
 * not overtake. The preconditions are the same as in the schmieren rule, which instead adds a
 * high-valued trump. The rule is also registered for Solo.
 */
using System.Linq;

/// <summary>
///  Nichtspieler + Trumpf gespielt + gehört uns + hat Trumpf + Spieler hat schon => nicht stechen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule015 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule015()
        : base(ePlayTyp.Wenz, 30)
    {
        this.PlayTyps.Add(ePlayTyp.Solo);
        this.Description = " Nichtspieler + Trumpf gespielt + gehört uns + hat Trumpf + Spieler hat schon => nicht stechen";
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
            // Lowest TrumpValue first. If GetPlayableTrumpCards is empty despite the GetTrump
            // check, card is null.
            card = this.GetPlayableTrumpCards()
                           .OrderBy(c => c.TrumpValue)
                           .FirstOrDefault();
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
