/*
 * Leads from the called colour for a Rufspiel seat where IsPlayer and IsFirst hold. If the hand
 * has that colour's Ass and at least four non-Ober, non-Unter cards of it, the rule plays the
 * lowest-TrumpValue playable non-trump, non-Ass card of that colour; otherwise it returns null.
 */
using System.Linq;

/// <summary>
/// Regel 0021
/// Mitspieler +
/// Ausspieler =>
/// davon laufen
/// 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule021 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule021()
        : base(ePlayTyp.Rufspiel, 60)
    {
        Description = " Mitspieler + Ausspieler => davon laufen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        // The base result is discarded, so null is returned whenever a check fails.
        ICard card = null;
        if (IsPlayer())
        {
            if (IsFirst())
            {
                if (hand.HasCard(eCardType.Ass, play.RufColor))
                {
                    // The count includes the Ass itself; for example, the Ass plus three more such
                    // cards make 4 and pass, while the Ass plus two make 3 and fail.
                    if (hand.GetCards().Count(c => c.Cardtype != eCardType.Ober && c.Cardtype != eCardType.Unter && c.Color == play.RufColor) >= 4)
                    {
                        // Drops trumps and the Ass from the playable cards of that colour, then
                        // takes the smallest TrumpValue; the result is null when nothing remains.
                        card = GetPlayableCards().Where(c => !Play.IsCardTrump(c) &&
                                                                                c.Cardtype != eCardType.Ass &&
                                                                                c.Color == play.RufColor).OrderBy(c => c.TrumpValue).FirstOrDefault();
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
