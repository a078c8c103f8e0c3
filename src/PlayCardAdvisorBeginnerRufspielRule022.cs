/*
 * Chooses a lead for a Rufspiel seat where IsPlayer and IsFirst hold and HasOthersTrumpRufspiel is
 * false. It walks a fallback chain over playable non-trump cards and stops at the first step that
 * finds a card.
 */
using System.Linq;

/// <summary>
/// Regel 0022
/// Spieler +
/// Ausspieler +
/// kein Trumpf mehr da =>
/// evtl Ass, Ruf oder andere Farbe
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule022 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule022()
        : base(ePlayTyp.Rufspiel, 60)
    {
        Description = " Spieler + Ausspieler+ kein Trumpf mehr da => Ass, Ruf oder andere Farbe spielen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        // card holds the base result, which is returned when IsPlayer, IsFirst or the trump check
        // fails.
        ICard card = base.GetPlayCard(hand, play, player, round);
        if (IsPlayer())
        {
            if (IsFirst())
            {
                if (HasOthersTrumpRufspiel() == false)
                {
                    // Step 1 takes the first playable non-trump Ass. Each later step runs only
                    // while card is null, so the order sets the preference: Ass, then the first of
                    // GetPlayableBocks, then the called colour, then any non-trump.
                    card = GetPlayableNoneTrumpCards().FirstOrDefault(c => c.Cardtype == eCardType.Ass);
                    if (card == null)
                    {
                        card = GetPlayableBocks().FirstOrDefault();
                    }
                    if (card == null)
                    {
                        // Step 3 picks the called-colour non-trump with the largest TrumpValue,
                        // because OrderBy sorts ascending and LastOrDefault takes the end.
                        card = GetPlayableNoneTrumpCards().Where(c => c.Color == play.RufColor).OrderBy(c => c.TrumpValue).LastOrDefault();
                    }
                    if (card == null)
                    {
                        // Step 4 picks the non-trump with the smallest TrumpValue. Step 1 already
                        // overwrote the base result, so a hand with no playable non-trump ends
                        // with null.
                        card = GetPlayableNoneTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
