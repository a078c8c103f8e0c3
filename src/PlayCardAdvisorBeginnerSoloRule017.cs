/*
 * In Solo, the declarer playing last in a trick wins it as cheaply as possible. They play the card
 * with the lowest TrumpValue among the playable cards that beat the trick.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Spieler. +
///     letzter =>
///     billig stechen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule017 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule017()
        : base(ePlayTyp.Solo, 40)
    {
        this.Description = " Spieler + letzter => billig stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;

        if (this.IsFirst())
        {
        }
        else if (!this.IsLast())
        {
        }
        else if (!this.IsPlayer())
        {
        }
        else
        {
            // Ordering GetHigherPlayableCards by ascending TrumpValue makes FirstOrDefault the
            // cheapest winning card; the result is null when nothing beats the trick.
            result = this.GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
