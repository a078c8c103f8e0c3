/*
 * Picks a card for a Rufspiel seat where IsPlayerSelf holds and that is not leading. When no
 * colour was led, the first card is not an Ober and HasHighestCard is false, it plays the last
 * entry of GetHigherPlayableTrumpCards.
 */
using System.Linq;

/// <summary>
/// Regel 0020
/// Spieler +
/// Trumpf gespielt (kein ober) +
/// gehört nicht sicher uns =>
/// höchsten Trumpf rein
/// 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule020 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule020()
        : base(ePlayTyp.Rufspiel, 70)
    {
        Description = " Spieler + Trumpf gespielt (kein Ober) + gehört nicht sicher uns => höchsten Trumpf rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        // card starts with the base result, so that value is returned unchanged when any of the
        // nested checks fails.
        ICard card = base.GetPlayCard(hand, play, player, round);
        if (IsPlayerSelf())
        {
            if (!IsFirst())
            {
                if (!IsColorPlayed())
                {
                    if (round.FirstCard.Cardtype != eCardType.Ober)
                    {
                        if (HasHighestCard() == false)
                        {
                            // LastOrDefault yields null when the list is empty, which replaces the
                            // base result with null.
                            card = GetHigherPlayableTrumpCards().LastOrDefault();
                        }
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
