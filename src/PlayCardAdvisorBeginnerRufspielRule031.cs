/*
 * Trumps in for a following seat that is free of a colour being played again, where IsPlayer holds
 * but IsPlayerSelf does not. It plays the last entry of GetHigherPlayableTrumpCards, unless the
 * highest card is a trump and IsRoundBelongToUs is true.
 */
using System.Linq;

/// <summary>
/// Regel 0031
/// kein Ausspieler +
/// Farbe das zweite mal gespielt +
/// bin frei +
/// Mitspieler +
/// höchste Karte kein Trumpf oder nicht vom Partner =>
/// höchsten Trumpf rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule031 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule031()
        : base(ePlayTyp.Rufspiel, 40)
    {
        Description = "kein Ausspieler + Farbe das zweite mal gespielt + bin frei + Mitspieler + höchste Karte kein Trumpf oder nicht vom Partner => höchsten Trumpf rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        // The six nested checks run in order and stop at the first failure; the base result is
        // replaced only if every one passes.
        ICard card = base.GetPlayCard(hand, play, player, round);
        if (IsFirst() == false)
        {
            if (IsColorPlayed())
            {
                if (IsColorPlayedFirstTime() == false)
                {
                    if (IsPlayerColorFree() == true)
                    {
                        if (IsPlayer() == true)
                        {
                            if (IsPlayerSelf() == false)
                            {
                                // Negating the conjunction means the check passes when the highest
                                // card is not trump or the round is not ours. For example, a
                                // colour card that is winning for us still passes, so a trump may
                                // go on top of it.
                                if (!(play.IsCardTrump(round.HighestCard) && IsRoundBelongToUs()))
                                {
                                    // LastOrDefault returns null when no higher trump is playable,
                                    // and that null replaces the base result.
                                    card = GetHigherPlayableTrumpCards().
                                           LastOrDefault();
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
