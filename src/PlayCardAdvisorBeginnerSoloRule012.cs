/*
 * In Solo, a non-declarer who leads plays the non-trump card with the highest CardValue. Any other
 * seat, or the declarer, gets null, which is still written to the debug log.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Auspieler +
///     Nichtspieler =>
///     spielt höchste nicht Trumpf
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule012 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule012()
        : base(ePlayTyp.Solo, 10)
    {
        this.Description = " Auspieler + Nichtspieler => spielt höchste nicht Trumpf";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;
        if (!this.IsFirst())
        {
        }
        else if (this.IsPlayer())
        {
        }
        else
        {
            // An ascending sort with LastOrDefault takes the top value; if no non-trump is
            // playable, the result is null.
            result = this.GetPlayableNoneTrumpCards().OrderBy(c => c.CardValue).LastOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
