/*
 * Trumps in for the player itself (IsPlayerSelf) when it is free of a colour led for the first
 * time and the round is not ours. It skips the case where the partner from GetPartnerForRufspiel
 * wins with an Ass. Otherwise it plays the most valuable higher trump above CardValue 3, or else
 * the lowest higher trump.
 */
using System.Linq;

/// <summary>
/// Regel 0035
/// Spieler +
/// kein Ausspieler +
/// Farbe gespielt +
/// bin frei +
/// erste mal gespielt +
/// gehört nicht Partner mit Ass =>
/// mit Schmier oder klein stechen
/// 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule035 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule035()
        : base(ePlayTyp.Rufspiel, 50)
    {
        Description = " Spieler + kein Ausspieler + Farbe gespielt + bin frei + erste mal gespielt + gehört nicht Partner mit Ass => mit Schmier oder klein stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);
        if (IsFirst() == false)
        {
            if (IsColorPlayed())
            {
                if (IsPlayerColorFree() == true)
                {
                    if (IsPlayerSelf())
                    {
                        if (IsColorPlayedFirstTime())
                        {
                            // Passes unless both conditions hold: the partner is the current
                            // winner and the highest card is an Ass. For example, the partner
                            // winning with a non-Ass card still passes.
                            if (GetPartnerForRufspiel() != round.CurrentWinner ||
                                round.HighestCard.Cardtype != eCardType.Ass)
                            {
                                if (IsRoundBelongToUs() == false)
                                {
                                    // Sorting by CardValue ascending, keeping values above 3 and
                                    // taking LastOrDefault gives the most valuable higher trump;
                                    // for example, values 2, 3 and 10 yield the card with 10.
                                    card = GetHigherPlayableTrumpCards().OrderBy(c => c.CardValue).Where(c => c.CardValue > 3).LastOrDefault();
                                    if (card == null)
                                    {
                                        // When no higher trump is worth more than 3, the rule
                                        // falls back to the higher trump with the smallest
                                        // TrumpValue. It returns null if
                                        // GetHigherPlayableTrumpCards is empty.
                                        card = GetHigherPlayableTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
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
