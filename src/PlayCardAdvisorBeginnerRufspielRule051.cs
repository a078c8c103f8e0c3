/*
 * Plays for a partner seat (IsPlayer true, IsPlayerSelf false) that is neither first nor last,
 * after a trump lead once the highest bidder has played. It picks its strongest trump with
 * CardValue under 10, but only if that trump outranks the current highest card and sits at least 4
 * TrumpValue steps above the bidder's card. In every other case it returns null.
 */
using System.Linq;

/// <summary>
/// Regel 0051
/// Mitspieler +
/// Spieler hat gespielt +
/// Trumpf gespielt +
/// kleiner Trumpf drin +
/// bin nicht letzter +
/// mein Trumpf (keine Schmier) ist höchste =>
/// hohen Trumpf rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule051 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule051()
        : base(ePlayTyp.Rufspiel, 80)
    {
        Description = " Mitspieler + Spieler hat gespielt + Trumpf gespielt + kleiner Trumpf drin + bin nicht letzter + mein Trumpf (keine Schmier) ist höchste => hohen Trumpf rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsPlayer())
        {
            if (IsPlayerSelf() == false)
            {
                // Requires a card already in the round and at least one seat still to come after
                // this one.
                if (IsFirst() == false && IsLast() == false)
                {
                    if (IsPlayerPlayed())
                    {
                        if (IsColorPlayed() == false)
                        {
                            // The candidate is the playable trump with CardValue below 10 and the
                            // highest TrumpValue; if there is none, the rule ends with null.
                            ICard kleinerTrumpf = GetPlayableTrumpCards().Where(c => c.CardValue < 10).OrderBy(c => c.TrumpValue).LastOrDefault();
                            if (kleinerTrumpf != null)
                            {
                                ICard cardPlayerMadeByBet = null;
                                // Searches the cards played so far for the one from
                                // Play.PlayOptions.HighestBetPlayer; break keeps the first match.
                                for (int i = 0; i < round.CardPlayed; i++)
                                {
                                    if (round.GetPlayedCard(i).Player == Play.PlayOptions.HighestBetPlayer)
                                    {
                                        cardPlayerMadeByBet = round.GetPlayedCard(i).Card;
                                        break;
                                    }
                                }
                                // The variable stays null when that player has not played yet in
                                // this round, and then no card is chosen.
                                if (cardPlayerMadeByBet != null)
                                {
                                    // The TrumpValue gap must be at least 4; for example, a
                                    // candidate of 12 against a bidder card of 8 gives 4 and
                                    // passes, while against 9 it gives 3 and fails.
                                    if ((kleinerTrumpf.TrumpValue - cardPlayerMadeByBet.TrumpValue) >= 4)
                                    {
                                        // The candidate must also beat round.HighestCard according
                                        // to Play.IsCardHigher, because another card may already
                                        // outrank the bidder's card.
                                        if (Play.IsCardHigher(kleinerTrumpf, round.HighestCard))
                                        {
                                            card = kleinerTrumpf;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
