/*
 * Trumps in for a Solo non-player that is free of a colour led for the first time. If the highest
 * card is neither an Ass nor a trump and the player has not played yet, it plays the last trump
 * from GetSchmier, else its lowest playable trump.
 */
using System.Linq;

/// <summary>
/// Regel 0006:
/// Nichtspieler +
/// Farbe gespielt +
/// erste mal gespielt +
/// bin frei +
/// keine Ass drin +
/// Spieler hat noch nicht gespielt +
/// noch nicht gestochen =>
/// stechen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloRule006 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloRule006()
        : base(ePlayTyp.Solo, 80)
    {
        Description = " Nichtspieler + Farbe gespielt + erste mal gespielt + bin frei + keine Ass drin + Spieler hat noch nicht gespielt + noch nicht gestochen => stechen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsPlayer() == false)
        {
            if (IsColorPlayed())
            {
                if (IsColorPlayedFirstTime())
                {
                    if (IsPlayerColorFree() == true)
                    {
                        // An Ass on top stops the rule; any other card lets it continue.
                        if (round.HighestCard.Cardtype != eCardType.Ass)
                        {
                            // The rule applies only while the player is still to play in this
                            // round.
                            if (IsPlayerPlayed() == false)
                            {
                                if (!Play.IsCardTrump(round.HighestCard))
                                {
                                    // The method group play.IsCardTrump filters GetSchmier down to
                                    // trumps, and LastOrDefault takes the last of those.
                                    card = GetSchmier().Where(play.IsCardTrump).LastOrDefault();
                                    if (card == null)
                                    {
                                        // With no trump in GetSchmier, the rule falls back to the
                                        // smallest-TrumpValue playable trump, or null if there is
                                        // none.
                                        card = GetPlayableTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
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
