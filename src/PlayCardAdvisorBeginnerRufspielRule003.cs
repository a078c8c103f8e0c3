/*
 * For a non-player leading, plays a color nobody has led yet. It first marks Eichel, Grün or
 * Schellen as used whenever a recorded round opened with a non-trump card of that color. It then
 * walks the hand in order and returns the first playable non-trump card of an unmarked color.
 * Cards of any other color never qualify, and the base result is discarded, so null comes back
 * when nothing matches.
 */
using UnityEngine;


[PlayCardAdvisorAttributes(ePlayerLevel.Beginner)]
public class PlayCardAdvisorBeginnerRufspielRule003 : PlayCardAdvisorBase
{
    public PlayCardAdvisorBeginnerRufspielRule003() : base(ePlayTyp.Rufspiel, 20)
    {
        this.Description = " Ausspieler + Nichtspieler => spielt neue Farbe an";
    }

    public override ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round)
    {
        base.GetPlayCard(hand, play, player, round);
        ICard result = null;
        if (!IsPlayer() && IsFirst())
        {
            bool bGruen = false;
            bool bEichel = false;
            bool bSchellen = false;
            foreach (IRound rd in play.Rounds)
            {
                // Rounds without a first card are skipped, and a trump lead marks no color even
                // though its Color field holds one.
                if (rd.FirstCard != null && !play.IsCardTrump(rd.FirstCard))
                {
                    switch (rd.FirstCard.Color)
                    {
                        case eCardColor.Eichel:
                            bEichel = true;
                            break;
                        case eCardColor.Grün:
                            bGruen = true;
                            break;
                        case eCardColor.Schellen:
                            bSchellen = true;
                            break;
                    }
                }
            }
            // Hand order decides ties: with Eichel already led and both a Grün and a Schellen card
            // held, whichever sits at the lower index is chosen.
            for (int i = 0; i < hand.CurrentCards; i++)
            {
                ICard card = hand.GetCard(i);
                if (play.IsCardPlayable(player, card) && !play.IsCardTrump(card))
                {
                    if ((!bEichel && card.Color == eCardColor.Eichel) ||
                        (!bGruen && card.Color == eCardColor.Grün) ||
                        (!bSchellen && card.Color == eCardColor.Schellen))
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
