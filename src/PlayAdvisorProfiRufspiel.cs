/*
 * Extends the intermediate Rufspiel advisor with three looser rules for fourth position. GetPlay
 * first returns Weiter outright when PlayAdvisorBeginnerRufspiel.Gesperrt reports the hand, so in
 * that case neither these rules nor the inherited chain run. Otherwise the first rule not
 * returning Weiter decides, with the intermediate GetPlay as the fallback. Each rule hands the
 * final choice to GetCallingColor, and none of them logs.
 */
using System.Collections.Generic;
using System.Linq;

using Assets.scripts.bl.core;

/// <summary>
///     PlayAdvisor fürs "Rufspiel"-Spiel, Schwierigkeit: Profi
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Profi, ePlayTyp.Rufspiel)]
public class PlayAdvisorProfiRufspiel : PlayAdvisorIntermediateRufspiel
{
    /// <summary>
    ///     liefert den besten Spieltyp
    /// </summary>
    public override ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        if (PlayAdvisorBeginnerRufspiel.Gesperrt(hand))
        {
            return play;
        }

        // Rule order matters: the looser rule 0 is tried before rules 1 and 2, so any hand that
        // passes it gets its colour from rule 0.
        play = GetPlayRule0(hand, allowedPlayTypes, playPosition);
        if (play == ePlayTyp.Weiter)
        {
            play = GetPlayRule1(hand, allowedPlayTypes, playPosition);
        }
        if (play == ePlayTyp.Weiter)
        {
            play = GetPlayRule2(hand, allowedPlayTypes, playPosition);
        }
        if (play == ePlayTyp.Weiter)
        {
            play = base.GetPlay(hand, allowedPlayTypes, playPosition);
        }
        return play;
    }

    ///<summary>mind. 4 Trumpf, Ober, Ass und eine Farbe frei</summary>
    private ePlayTyp GetPlayRule0(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // All three rules apply only in fourth position; in any other position the decision comes
        // entirely from the inherited rules.
        if (playPosition != ePlayPosition.fourth)
        {
            return play;
        }

        //mind. 4 Trumpf
        if (GetTrump(hand) < 4)
        {
            return play;
        }

        //mind. ein Ober
        if (hand.GetAmount(eCardType.Ober) == 0)
        {
            return play;
        }

        // Needs an Ass in Eichel, Grün or Schellen; the Herz Ass does not count.
        bool asse = hand.HasCard(eCardType.Ass, eCardColor.Eichel) || hand.HasCard(eCardType.Ass, eCardColor.Grün) || hand.HasCard(eCardType.Ass, eCardColor.Schellen);
        if (!asse)
        {
            return play;
        }

        //mind. eine Farbe frei
        if ((hand.GetAmountColor(eCardColor.Eichel, false, false) > 0)
            && (hand.GetAmountColor(eCardColor.Grün, false, false) > 0)
            && (hand.GetAmountColor(eCardColor.Schellen, false, false) > 0))
        {
            // Reached when Eichel, Grün and Schellen each report a count above zero from
            // GetAmountColor with both flags false, meaning no colour is free by that count.
            return play;
        }

        play = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);
        return play;
    }

    ///<summary>mind. 5 Trumpf, alle Haxn</summary>
    private ePlayTyp GetPlayRule1(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        if (playPosition != ePlayPosition.fourth)
        {
            return play;
        }

        //mind. 5 Trumpf
        if (GetTrump(hand) < 5)
        {
            return play;
        }

        //alle Haxn
        if (GetHaxn(hand) < 4)
        {
            // Five trumps and a GetHaxn count of four or more are enough here; no Ober or Ass
            // condition applies.
            return play;
        }

        play = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);
        return play;
    }

    ///<summary>mind. 4 Trumpf, 3 Ober und mind. 2 Asse</summary>
    private ePlayTyp GetPlayRule2(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        if (playPosition != ePlayPosition.fourth)
        {
            return play;
        }

        //mind. 4 Trumpf
        if (GetTrump(hand) < 4)
        {
            return play;
        }

        //mind 3 Ober
        if (hand.GetAmount(eCardType.Ober) < 3)
        {
            return play;
        }

        //mind 2 Asse
        if (hand.GetCards().Count(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Herz)) < 2)
        {
            // Only Asse outside Herz are counted, so two non-Herz Asse are required alongside the
            // three Ober and four trumps.
            return play;
        }

        play = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);
        return play;
    }
}
