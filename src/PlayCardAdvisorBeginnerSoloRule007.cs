/*
 * Overtakes for a Solo non-player that is free of the led colour after the player has played. If
 * the round is not ours and the highest card is a trump, it plays the first entry of
 * GetHigherPlayableTrumpCards.
 */
using System.Linq;

/// <summary>
/// Regel 0007:
/// Nichtspieler +
/// Farbe gespielt +
/// bin frei +
/// Spieler hat gespielt +
/// Spieler hat gestochen 
/// => stechen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule007 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule007()
        : base(ePlayTyp.Solo, 80)
    {
        Description = " Nichtspieler + Farbe gespielt + bin frei + Spieler hat gespielt + Spieler hat gestochen => stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsPlayer() == false)
        {
            if (IsColorPlayed() == true)
            {
                if (IsPlayerColorFree() == true)
                {
                    if (IsPlayerPlayed() == true)
                    {
                        // Together with the trump test below, this check targets a round that a
                        // trump from the other side is winning.
                        if (IsRoundBelongToUs() == false)
                        {
                            if (Play.IsCardTrump(round.HighestCard))
                            {
                                // FirstOrDefault takes the order that GetHigherPlayableTrumpCards
                                // returns and yields null when that list is empty.
                                card = GetHigherPlayableTrumpCards().FirstOrDefault();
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
