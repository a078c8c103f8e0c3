/*
 * In a color-led trick that our side is winning with an Ass, a non-declarer who is not leading and
 * has no card of that color adds points. If the conditions fail, the base result is returned
 * unchanged.
 */
using System.Linq;

/// <summary>
/// Nichtspieler + Farbe gespielt + erste mal gespielt + bin frei + Ass gehört uns=> Schmier 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule008 : PlayCardAdvisorBase
{

    public PlayCardAdvisorBeginnerWenzRule008()
        : base(ePlayTyp.Wenz, 50)
    {
        this.Description = " Nichtspieler + Farbe gespielt + erste mal gespielt + bin frei + Ass gehört uns=> Schmier ";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }
    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        if (this.IsPlayer() == false
            && this.IsFirst() == false
            && this.IsColorPlayed()
            && this.IsPlayerColorFree()
            && round.HighestCard.Cardtype == eCardType.Ass
            && this.IsRoundBelongToUs())
        {
            // GetSchmier is not re-sorted here. LastOrDefault takes whatever it lists last, and an
            // empty result makes card null even when the base call returned a card.
            card = this.GetSchmier().LastOrDefault();
        }

        this.WriteDebugLog(card, ToString());
        return card;
    }
}
