/*
 * Handles the lead in Solo and in the SoloDu, Wenz, Geier, WenzDu and GeierDu variants when
 * IsPlayer holds. The rule picks at random from the top run of consecutive trumps in hand. If the
 * strongest trump held is not the highest trump, cards with CardValue 10 or more are dropped
 * first, so the run starts lower. The result, possibly null, is written to the debug log.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
///     Auspieler +
///     Spieler +
///     habe nicht höchsten Trumpf =>
///     spielt einen der höchsten Trumpf jedoch keine Schmier
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule000 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule000()
        : base(ePlayTyp.Solo, 10)
    {
        this.PlayTyps.Add(ePlayTyp.SoloDu);
        this.PlayTyps.Add(ePlayTyp.Wenz);
        this.PlayTyps.Add(ePlayTyp.Geier);
        this.PlayTyps.Add(ePlayTyp.WenzDu);
        this.PlayTyps.Add(ePlayTyp.GeierDu);
        this.Description = " Auspieler + Spieler + habe nicht höchsten Trumpf => spielt einen der höchsten Trumpf jedoch keine Schmier";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);

        ICard result = null;
        if (!this.IsFirst())
        {
        }
        else if (!this.IsPlayer())
        {
        }
        else
        {
            // Sorting by TrumpValue descending puts the strongest trump first, and that card is
            // what IsHighestTrumpCard tests.
            var trumpCards = this.GetPlayableTrumpCards().OrderByDescending(c => c.TrumpValue).ToArray();
            if (trumpCards.Length > 0)
            {
                var isHighestTrump = this.IsHighestTrumpCard(trumpCards[0]);
                var candidates = new List<ICard>();

                if (isHighestTrump == false)
                {
                    // The list is rebuilt from GetPlayableTrumpCards rather than filtered from the
                    // sorted one. If every trump has CardValue 10 or more, the list becomes empty
                    // and no candidate is found.
                    trumpCards =
                        this.GetPlayableTrumpCards()
                            .Where(c => c.CardValue < 10)
                            .OrderByDescending(c => c.TrumpValue)
                            .ToArray();
                }

                // Collects the leading run in which each TrumpValue is exactly one below the
                // previous. For example, values 8, 7, 5 give candidates 8 and 7, and the loop
                // breaks at 5.
                for (var i = 0; i < trumpCards.Length; i++)
                {
                    if (i == 0)
                    {
                        candidates.Add(trumpCards[i]);
                    }
                    else if (trumpCards[i - 1].TrumpValue == trumpCards[i].TrumpValue + 1)
                    {
                        candidates.Add(trumpCards[i]);
                    }
                    else
                    {
                        break;
                    }
                }

                if (candidates.Count > 0)
                {
                    // The index comes from UnitTestHelper.GetRandom with bounds 0 and the
                    // candidate count.
                    var index = UnitTestHelper.GetRandom(0, candidates.Count);
                    result = candidates[index];
                }
            }
        }

        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
