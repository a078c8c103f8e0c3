/*
 * Answers a trump lead for a Solo non-player when the round is not ours. It first tries to
 * overtake with a high-value card, then with the cheapest overtaking card, and otherwise plays a
 * trump by a fixed preference.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Regel 0002:
/// Nichtspieler +
/// Trumpf gespielt +
/// Stich gehört nicht =>
/// klein stechen, falls nicht gestochen werden kann, kleinen Trumpf rein
/// 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule002 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule002()
        : base(ePlayTyp.Solo, 20)
    {
        Description = " Nichtspieler + Trumpf gespielt + Stich gehört nicht => klein stechen, falls nicht gestochen werden kann, kleinen Trumpf rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsPlayer() == false)
        {
            // Checks that the round has a first card before play.IsCardTrump is called on it.
            if (round.FirstCard != null)
            {
                if (play.IsCardTrump(round.FirstCard))
                {
                    if (!IsRoundBelongToUs())
                    {
                        // The first choice is the most valuable higher playable card with
                        // CardValue 4 or more; for example, values 4 and 10 yield the card with
                        // 10.
                        card = GetHigherPlayableCards().Where(c => c.CardValue >= 4).OrderBy(v => v.CardValue).LastOrDefault();
                        if (card == null)
                        {
                            // If no higher card is worth 4 or more, the rule takes the higher card
                            // with the lowest TrumpValue; card stays null only when nothing higher
                            // is playable.
                            card = GetHigherPlayableCards().OrderBy(v => v.TrumpValue).FirstOrDefault();
                        }
                        if (card == null)
                        {
                            // Reached only when no playable card beats the round; the list is
                            // fetched once and reused by the three searches.
                            List<ICard> possibleCards = GetPlayableTrumpCards();
                            // Among trumps, the preference is CardValue 0 first, then any Unter,
                            // then CardValue 10 or more; each search takes the first match in list
                            // order.
                            card = possibleCards.Where(c => c.CardValue == 0).FirstOrDefault();
                            if (card == null)
                            {
                                card = possibleCards.Where(c => c.Cardtype == eCardType.Unter).FirstOrDefault();
                            }
                            if (card == null)
                            {
                                // A non-Unter trump with CardValue above 0 and below 10 matches
                                // none of the three searches, so card can still end null.
                                card = possibleCards.Where(c => c.CardValue >= 10).FirstOrDefault();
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
