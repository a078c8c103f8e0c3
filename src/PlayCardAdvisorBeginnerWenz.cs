/*
 * Suggests a Wenz card for when a colour is led, this player still holds it, a trump holds the
 * trick and the trick is not ours. In that case the lowest-valued playable card is chosen. The
 * base call must run first so the Is… checks see this turn's hand and round.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Farbe gespielt +
///     muss bedienen
///     ist gestochen +  gehört nicht uns => keine
///     Schmier rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerWenz : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerWenz()
        : base(ePlayTyp.Wenz, 10)
    {
        this.Description = "Farbe gespielt + muss bedienen + ist gestochen +  gehört nicht uns => keine Schmier rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;
        if (this.IsColorPlayed())
        {
            if (!this.IsPlayerColorFree())
            {
                if (Play.IsCardTrump(round.HighestCard))
                {
                    if (!this.IsRoundBelongToUs())
                    {
                        // Ascending CardValue with FirstOrDefault gives the cheapest card, and an
                        // empty playable set gives null.
                        result = this.GetPlayableCards().OrderBy(c => c.CardValue).FirstOrDefault();
                    }
                }
            }
        }

        if (result != null)
        {
            // Logging happens only for a found card and goes through UnitTestHelper.Log instead of
            // WriteDebugLog.
            UnitTestHelper.Log(
                player.Name + ": PlayCardAdvisorBeginnerWenz: Karte: " + result);
        }

        return result;
    }
}
