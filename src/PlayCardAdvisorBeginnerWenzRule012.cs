/*
 * A non-declarer in the last position of a color-led trick must follow and plays its lowest-valued
 * playable card. This applies only while the trick is not ours. Solo is registered in addition to
 * Wenz, Geier, WenzDu and GeierDu.
 */
using System.Linq;

/// <summary>
/// Nichtspieler + letzter + Farbe gespielt + muss bedienen + gehört nicht uns => kleinste Karte rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule012 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule012()
        : base(ePlayTyp.Wenz, 60)
    {
        this.PlayTyps.Add(ePlayTyp.Solo);
        this.Description = " Nichtspieler + letzter + Farbe gespielt + muss bedienen + gehört nicht uns => kleinste Karte rein";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);

        if (this.IsPlayer() == false
            && this.IsLast()
            && this.IsColorPlayed()
            && this.IsPlayerColorFree() == false
            && this.IsRoundBelongToUs() == false)
        {
            // Ascending CardValue, first element: the fewest points are given to the opponents.
            card = this.GetPlayableCards()
            .OrderBy(c => c.CardValue).FirstOrDefault();
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
