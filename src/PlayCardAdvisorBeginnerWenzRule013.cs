/*
 * In a color-led trick that our side holds after the declarer has played, a non-declarer who must
 * follow adds its most valuable playable card. The rule also covers Solo. When any condition
 * fails, the base result is returned.
 */
using System.Linq;

/// <summary> Nichtspieler + Farbe gespielt + muss bedienen + gehört uns
/// + Spieler hat schon => Schmier 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule013 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule013()
        : base(ePlayTyp.Wenz, 60)
    {
        this.PlayTyps.Add(ePlayTyp.Solo);
        this.Description = " Nichtspieler + Farbe gespielt + muss bedienen + gehört uns + Spieler hat schon => Schmier";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        if (this.IsFirst() == false
            && this.IsPlayer() == false
            && this.IsColorPlayed()
            && this.IsPlayerColorFree() == false
            && this.IsRoundBelongToUs()
            && this.IsPlayerPlayed())
        {
            // Ascending CardValue, last element: the card with the most points goes into the
            // trick. An empty list gives null.
            card = this.GetPlayableCards()
                          .OrderBy(c => c.CardValue)
                          .LastOrDefault();
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
