/// <summary>
/// Regel 0005:
/// Ausspieler +
/// Spieler +
/// kein Trumpf +
/// kein Ass =>
/// Ruffarbe spielen
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule005 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule005()
        : base(ePlayTyp.Rufspiel, 40)
    {
        Description = " Ausspieler + Spieler + kein Trumpf + keine Ass => Ruffarbe spielen";
    }

    /// <summary>
    /// Returns a playable card of the called colour (play.RufColor) only when IsPlayer and IsFirst
    /// hold and the hand has neither trump nor an Ass; otherwise it returns null.
    /// </summary>
    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        // The base call comes first in every rule, because the parameterless helpers used
        // afterwards take no hand, play or round of their own; here its return value is not kept.
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsPlayer() && IsFirst())
        {
            int trump = GetTrump();
            int ass = hand.GetAmount(eCardType.Ass);
            // Both counts must add up to 0; for example, 0 trumps and one Ass give 1, and the
            // search is skipped.
            if (trump + ass == 0)
            {
                // Scans the hand in index order and keeps the first card that is both playable and
                // of the called colour; if none matches, card stays null.
                for (int i = 0; i < hand.CurrentCards; i++)
                {
                    ICard c = hand.GetCard(i);
                    if (play.IsCardPlayable(player, c))
                    {
                        if (c.Color == play.RufColor)
                        {
                            card = c;
                            break;
                        }
                    }
                }
            }
        }
        // The choice is passed to the log before it is returned, even when it is null.
        WriteDebugLog(card, ToString());
        return card;
    }
}
