/*
 * Beginner-level fallback advisor for every play type it lists: after the base call has prepared
 * its state, it returns a uniformly random playable card and logs it.
 */
using System.Linq;
using Assets.scripts.bl.core;

//     Beginner:
//           - irgendeine Karte
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorCommonRule000 : PlayCardAdvisorBase
{
    public PlayCardAdvisorCommonRule000()
        : base(ePlayTyp.Rufspiel, 0)
    {
        PlayTyps.Add(ePlayTyp.Sie);
        PlayTyps.Add(ePlayTyp.Solo);
        PlayTyps.Add(ePlayTyp.Wenz);
        PlayTyps.Add(ePlayTyp.Geier);
        PlayTyps.Add(ePlayTyp.SoloDu);
        PlayTyps.Add(ePlayTyp.WenzDu);
        PlayTyps.Add(ePlayTyp.GeierDu);

        Description = "irgendeine Karte";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        // GetRandom's result is used directly as an index, so its upper bound must be exclusive,
        // and at least one playable card must exist.
        ICard card = GetPlayableCards()[UnitTestHelper.GetRandom(0, GetPlayableCards().Count())];

        WriteDebugLog(card, ToString());
        return card;
    }
}
