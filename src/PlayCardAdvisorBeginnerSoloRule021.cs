/*
 * In Solo, the declarer who cannot follow a colour that has been led before trumps in, working
 * down a preference chain. First choice is the cheapest higher Unter, then the cheapest higher
 * card with TrumpValue below 10, then the cheapest higher card of any kind. If a guard stops the
 * chain, the base call's return value is returned unchanged.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Spieler. +
///     Farbe nicht das erste mal gespielt +
///     bin frei =>
///     stechen (U oder keine Schmier oder kleinster Trumpf)
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule021 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule021()
        : base(ePlayTyp.Solo, 50)
    {
        this.Description = " Farbe nicht das erste mal gespielt + bin frei => stechen (U oder keine Schmier oder kleinster Trumpf)";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        var result = base.GetPlayCard(hand, play, player, round);

        if (!this.IsPlayer())
        {
        }
        else if (!this.IsColorPlayed())
        {
        }
        else if (!this.IsPlayerColorFree())
        {
        }
        else if (this.IsColorPlayedFirstTime())
        {
        }
        else
        {
            // Each step orders the higher playable cards by ascending TrumpValue, so the first
            // match is the weakest card of its kind that still wins.
            result =
                this.GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault(c => c.Cardtype == eCardType.Unter);

            if (result == null)
            {
                // For example, with no higher Unter but higher cards of TrumpValue 7 and 12, this
                // step picks the 7.
                result = this.GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault(c => c.TrumpValue < 10);
            }

            if (result == null)
            {
                // As the last resort, this stays null when no playable card beats the trick.
                result = this.GetHigherPlayableCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
            }
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
