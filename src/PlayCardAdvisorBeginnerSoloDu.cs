/*
 * Registers a beginner advisor for the SoloDu play type, passing 0 as the second base argument and
 * an empty description; GetPlayCard makes the base call and then returns null.
 */
using Assets.scripts.bl.core;

[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerSoloDu : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerSoloDu()
        : base(ePlayTyp.SoloDu, 0)
    {
        Description = "";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard card = null;
        if (card != null)
        {
            UnitTestHelper.Log(player.Name + ": PlayCardAdvisorBeginnerSoloDu: Karte: " + card.ToString());
        }
        return card;
    }
}
