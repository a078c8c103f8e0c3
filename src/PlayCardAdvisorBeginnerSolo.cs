/*
 * Plays the first playable Ass for a following Solo seat when a colour was led and
 * IsPlayerColorFree is false; otherwise it returns null. Unlike the numbered rules, it logs
 * through UnitTestHelper.Log, and only when a card is found.
 */
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
/// Regel 0020:
/// Farbe gespielt +
/// erste mal gespielt +
/// habe Ass 
/// => Ass rein
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSolo : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSolo()
        : base(ePlayTyp.Solo, 20)
    {
        Description = "Farbe gespielt + erste mal gespielt + habe Ass => Ass rein";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (IsFirst() == false)
        {
            if (IsColorPlayed())
            {
                if (IsPlayerColorFree() == false)
                {
                    // FirstOrDefault follows the order of GetPlayableCards; if the playable set
                    // has no Ass, card stays null.
                    card = GetPlayableCards().FirstOrDefault(c => c.Cardtype == eCardType.Ass);
                }
            }
        }
        if (card != null)
        {
            UnitTestHelper.Log(player.Name + ": PlayCardAdvisorBeginnerSolo: Karte: " + card.ToString());
        }
        return card;
    }
}
