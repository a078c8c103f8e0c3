/*
 * Tells a non-declarer who leads the trick to lead a non-trump Ace. The constructor registers it
 * for Wenz, Geier, WenzDu and GeierDu.
 */
using System.Linq;

/// <summary>
///  Nichtspieler => spielt Ass (kein Trumpf)
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenzRule001 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenzRule001()
        : base(ePlayTyp.Wenz, 40)
    {
        this.Description = " Nichtspieler => spielt Ass (kein Trumpf)";
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;

        if (!this.IsPlayer()
            && this.IsFirst())
        {
            // FirstOrDefault takes the first Ace in the order GetPlayableNoneTrumpCards returns.
            // If there is none, card stays null and the rule gives no advice. The null is still
            // logged below.
            card = this.GetPlayableNoneTrumpCards().FirstOrDefault(c => c.Cardtype == eCardType.Ass);
        }

        this.WriteDebugLog(card, ToString());

        return card;
    }
}
