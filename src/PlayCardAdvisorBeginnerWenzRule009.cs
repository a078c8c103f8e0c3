/*
 * A leading non-declarer plays its non-trump card with the lowest TrumpValue.
 */
using System.Linq;

/// <summary>
///  Nichtspieler spielt nicht Trumpf => kleinste Karte 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule009 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule009()
        : base(ePlayTyp.Wenz, 20)
    {
        this.Description = " Nichtspieler spielt nicht Trumpf => kleinste Karte ";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }
    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;

        if (this.IsPlayer() == false
            && this.IsFirst())
        {
            // "Smallest" is measured by TrumpValue, not CardValue. A hand with only trumps yields
            // null, so the rule gives no advice.
            card = this.GetPlayableNoneTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
        }
        this.WriteDebugLog(card, ToString());

        return card;
    }
}
