/*
 * Chooses a Rufspiel for the intermediate level by trying three stricter hand rules in order, and
 * only then deferring to the beginner advisor; the first rule that does not return Weiter decides.
 * Every rule ends by asking PlayAdvisorBeginnerRufspiel.GetCallingColor for the actual result, so
 * the rules act as gates in front of that choice. GetPlay itself does not filter the result
 * against allowedPlayTypes.
 */
using System.Collections.Generic;
using System.Linq;

using Assets.scripts.bl.core;

/// <summary>
///     PlayAdvisor fürs "Rufspiel"-Spiel, Schwierigkeit: Fortgeschritten
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Intermediate, ePlayTyp.Rufspiel)]
public class PlayAdvisorIntermediateRufspiel : PlayAdvisorBeginnerRufspiel
{
    /// <summary>
    ///     liefert den besten Spieltyp
    /// </summary>
    public override ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        // Rules 0 and 1 both need six trumps, so rule 1 only matters when rule 0's colour
        // condition fails or GetCallingColor returns Weiter.
        ePlayTyp play = GetPlayRule0(hand, allowedPlayTypes, playPosition);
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

    ///<summary>mind. 6 Trumpf, zwei Farbe frei</summary>
    private ePlayTyp GetPlayRule0(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // Hands below six in the GetTrump count skip this rule.
        if (GetTrump(hand) < 6)
        {
            return play;
        }

        // Counts the non-Herz colours that are still held; more than one held colour means fewer
        // than two are free.
        int colorsHeld = 0;
        if (hand.GetAmountColor(eCardColor.Eichel) > 0)
        {
            colorsHeld++;
        }
        if (hand.GetAmountColor(eCardColor.Schellen) > 0)
        {
            colorsHeld++;
        }
        if (hand.GetAmountColor(eCardColor.Grün) > 0)
        {
            colorsHeld++;
        }
        // Example: among the three colours, cards only in Eichel give colorsHeld 1 and the rule
        // continues; cards in both Eichel and Grün give 2 and it stops.
        if (colorsHeld > 1)
        {
            return play;
        }

        play = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);

        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Rufspiel, GetPlayRule0: mind6 Trumpf, zwei Farbe frei");
        }
        return play;
    }

    ///<summary>mind 6 Trumpf, eine Ass selber</summary>
    private ePlayTyp GetPlayRule1(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        if (GetTrump(hand) < 6)
        {
            return play;
        }

        // Any Ass outside Herz satisfies this check; the Herz Ass alone does not.
        bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Herz));
        if (!asse)
        {
            return play;
        }

        play = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);

        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Rufspiel, GetPlayRule0: mind 6 Trumpf, eine Ass selber");
        }
        return play;
    }

    ///<summary>letzter + 5 Trumpf + 1 Haxn + Trumpf 10 und Ass + zwei Farben frei  </summary>
    private ePlayTyp GetPlayRule2(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // Applies only to the player in fourth position. It then needs five trumps, a GetHaxn
        // count of at least one, and both the Herz Ass and the Herz Zehner.
        if (playPosition != ePlayPosition.fourth)
        {
            return play;
        }

        if (GetTrump(hand) < 5)
        {
            return play;
        }

        if (GetHaxn(hand) < 1)
        {
            return play;
        }

        //Trumpf 10 und Ass
        if (!hand.HasCard(eCardType.Ass, eCardColor.Herz))
        {
            return play;
        }
        if (!hand.HasCard(eCardType.Zehner, eCardColor.Herz))
        {
            return play;
        }

        //zwei Farbe frei
        int colorsHeld = 0;
        // Same free-colour test as rule 0: at most one of Eichel, Schellen and Grün may hold any
        // card.
        if (hand.GetAmountColor(eCardColor.Eichel) > 0)
        {
            colorsHeld++;
        }
        if (hand.GetAmountColor(eCardColor.Schellen) > 0)
        {
            colorsHeld++;
        }
        if (hand.GetAmountColor(eCardColor.Grün) > 0)
        {
            colorsHeld++;
        }
        if (colorsHeld > 1)
        {
            return play;
        }

        play = PlayAdvisorBeginnerRufspiel.GetCallingColor(hand);

        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Rufspiel, GetPlayRule2: letzter + 5 Trumpf + 1 Haxn + Trumpf 10 und Ass + zwei Farben frei ");
        }
        return play;
    }
}
