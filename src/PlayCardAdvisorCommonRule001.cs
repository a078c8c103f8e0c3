/*
 * Beginner-level advisor that applies only when this player plays fourth, the trick is not ours
 * and no playable card beats it. It then throws away a card, preferring one from GetNonSchmier. In
 * every other situation it returns null.
 */
using System.Linq;

//   Beginner:
//         - letzter + gehört nicht uns + kann nicht stechen => keine Schmier oder kleinste Schmier
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorCommonRule001 : PlayCardAdvisorBase
{
    public PlayCardAdvisorCommonRule001()
        : base(ePlayTyp.Rufspiel, 5)
    {
        PlayTyps.Add(ePlayTyp.Sie);
        PlayTyps.Add(ePlayTyp.Solo);
        PlayTyps.Add(ePlayTyp.Wenz);
        PlayTyps.Add(ePlayTyp.Geier);
        PlayTyps.Add(ePlayTyp.SoloDu);
        PlayTyps.Add(ePlayTyp.WenzDu);
        PlayTyps.Add(ePlayTyp.GeierDu);

        Description = "letzter + gehört nicht uns + kann nicht stechen => keine Schmier oder kleinste Schmier";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        // The helper calls below take no arguments, so they read the state that this base call
        // stores. It must run first.
        base.GetPlayCard(hand, play, player, round);

        ICard card = null;
        if (GetPosition(player) == ePlayPosition.fourth)
        {
            if (!IsRoundBelongToUs()
                && !GetHigherPlayableCards().Any())
            {
                // The first card from GetNonSchmier wins. Only when that yields none does the
                // playable card with the smallest CardValue get thrown, e.g. a 2 before a 10.
                card = GetNonSchmier().FirstOrDefault();
                if (card == null)
                {
                    card = GetPlayableCards().OrderBy(c => c.CardValue).FirstOrDefault();
                }
            }
        }

        // A null card means the rule does not apply. GetCardToPlay skips null results when
        // collecting advice.
        WriteDebugLog(card, ToString());
        return card;
    }
}
