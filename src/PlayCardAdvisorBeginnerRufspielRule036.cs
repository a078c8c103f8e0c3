/*
 * Leads the lowest-TrumpValue playable trump when the player itself (IsPlayerSelf) leads in the
 * first round, provided it holds at most three Ober and Unter in total.
 */
using System.Linq;

/// <summary>
/// Regel 0036
/// selber Spieler +
/// Ausspieler +
/// erste Runde +
/// weniger als 4 Haxen =>
/// kleinen Trumpf
/// 
/// </summary>
[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule036 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule036()
        : base(ePlayTyp.Rufspiel, 30)
    {
        Description = " selber Spieler + Ausspieler + erste Runde + weniger als 4 Haxen => kleinen Trumpf";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        // The base result is discarded, so null is returned whenever a check fails.
        ICard card = null;
        if (IsFirst())
        {
            if (IsPlayerSelf())
            {
                if (play.Rounds.Count == 1)
                {
                    // The Ober count plus the Unter count must be 3 or less; for example, 2 Ober
                    // plus 1 Unter make 3 and pass, while 2 plus 2 make 4 and fail.
                    if ((hand.GetAmount(eCardType.Ober) + hand.GetAmount(eCardType.Unter)) <= 3)
                    {
                        // An ascending TrumpValue sort with FirstOrDefault gives the smallest
                        // trump, or null if none is playable.
                        card = GetPlayableTrumpCards().OrderBy(c => c.TrumpValue).FirstOrDefault();
                    }
                }
            }
        }
        WriteDebugLog(card, ToString());
        return card;
    }
}
