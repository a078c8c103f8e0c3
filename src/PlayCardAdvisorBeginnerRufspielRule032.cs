/*
 * Holds back for a non-leading Rufspiel seat where IsPlayer holds, after an Ober was led with no
 * colour played. If IsPartner holds for the leader and the leader is still the current winner, it
 * adds the lowest playable trump with CardValue under 10.
 */
using System.Linq;

/// <summary>
/// Regel 0032
/// 
/// Spieler +
/// nicht Ausspieler +
/// Trumpf gespielt +
/// Ober gespielt +
/// wahrscheinlich Partner + 
/// gehört Ausspieler =>
/// nicht stechen und keine Schmier rein
/// 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule032 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule032()
        : base(ePlayTyp.Rufspiel, 75)
    {
        Description = " Spieler + nicht Ausspieler + Trumpf gespielt + Ober gespielt + wahrscheinlich Partner + gehört Ausspieler => nicht stechen und keine Schmier rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        ICard card = base.GetPlayCard(hand, play, player, round);
        if (IsPlayer())
        {
            if (IsFirst() == false)
            {
                if (IsColorPlayed() == false)
                {
                    if (round.FirstCard.Cardtype == eCardType.Ober)
                    {
                        // Index 0 is taken as the leading card, matching round.PlayedPlayers[0] in
                        // the next check.
                        if (IsPartner(round.GetPlayedCard(0).Player.Position) == true)
                        {
                            // If a later card has beaten the led Ober, this comparison fails and
                            // the base result stays.
                            if (round.CurrentWinner == round.PlayedPlayers[0])
                            {
                                // OrderBy runs before Where, so the ascending TrumpValue order is
                                // kept. FirstOrDefault is therefore the lowest trump with
                                // CardValue below 10; for example, a trump with CardValue 10 is
                                // skipped. The result is null when no such trump is playable.
                                card = GetPlayableTrumpCards().OrderBy(c => c.TrumpValue).Where(c => c.CardValue < 10).FirstOrDefault();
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
