/*
 * Applies in Solo to a non-declarer when IsColorPlayed is false. If the trick is ours and its
 * highest card is the highest trump, the player schmiert. Comparing against true means only a true
 * result from IsHighestTrumpCard reaches the schmier branch.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Nichtspieler. +
///     Trumpf gespielt +
///     Partner hat höchsten Trumpf rein =>
///     schmieren
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule015 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule015()
        : base(ePlayTyp.Solo, 70)
    {
        this.Description =
            " Nichtspieler + Trumpf gespielt + Partner hat höchsten Trumpf rein => schmieren";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;

        if (this.IsPlayer())
        {
        }
        else if (this.IsColorPlayed())
        {
        }
        else if (!this.IsRoundBelongToUs())
        {
        }
        else if (this.IsHighestTrumpCard(round.HighestCard) != true)
        {
        }
        else
        {
            // Takes the last card GetSchmier lists, or null if it lists nothing.
            result = this.GetSchmier().LastOrDefault();
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
