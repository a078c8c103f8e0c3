/*
 * When IsPlayer() and IsFirst() hold and GetTrump() returns 0, leads the first playable Ass found
 * in hand order. Otherwise, or without a playable Ass, it returns null and ignores the base
 * result.
 */
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule004 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule004() : base(ePlayTyp.Rufspiel, 40)
    {
        this.Description = " Ausspieler + Spieler + kein Trumpf => Ass spielen";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard result = null;
        if (IsPlayer() && IsFirst())
        {
            if (GetTrump() == 0)
            {
                for (int i = 0; i < hand.CurrentCards; i++)
                {
                    ICard card = hand.GetCard(i);
                    // The break keeps the lowest-index Ass, so hand order decides which color's
                    // Ass is led.
                    if (play.IsCardPlayable(player, card) && card.Cardtype == eCardType.Ass)
                    {
                        result = card;
                        break;
                    }
                }
            }
        }
        this.WriteDebugLog(result, this.ToString());
        return result;
    }
}
