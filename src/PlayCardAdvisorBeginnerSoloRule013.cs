/*
 * Applies in Solo to the declarer when not leading. On the first lead of a colour the declarer
 * cannot follow, they trump in, preferring a trump with at least some card value. If no playable
 * trump beats the trick, the result is null.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Spieler. +
///     Farbe erste mal gespielt +
///     bin frei
///     =>mit Schmier oder klein stechen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule013 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule013()
        : base(ePlayTyp.Solo, 40)
    {
        this.Description = " Spieler + Farbe erste mal gespielt + bin frei => mit Schmier oder klein stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;
        if (this.IsFirst())
        {
        }
        else if (!this.IsPlayer())
        {
        }
        else if (!this.IsColorPlayed())
        {
        }
        else if (!this.IsColorPlayedFirstTime())
        {
        }
        else if (!this.IsPlayerColorFree())
        {
        }
        else
        {
            // Among higher playable trumps ordered by TrumpValue, this takes the strongest one
            // with CardValue 4 or more. For example, trumps with TrumpValue 2 (CardValue 0) and
            // TrumpValue 5 (CardValue 10) yield the second.
            result = this.GetHigherPlayableTrumpCards().OrderBy(c => c.TrumpValue).LastOrDefault(c => c.CardValue >= 4);
            if (result == null)
            {
                // If no higher trump reaches CardValue 4, this falls back to the weakest higher
                // trump, which is null when none exists.
                result = this.GetHigherPlayableTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
            }
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
