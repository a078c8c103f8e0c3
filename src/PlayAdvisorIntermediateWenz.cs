/*
 * Chooses a Wenz game at the intermediate level by trying two hand-strength rules of its own, then
 * falling back to the inherited beginner choice. GetPlay runs GetPlayRule0, then GetPlayRule1,
 * then base.GetPlay, each only while the result so far is a pass or is not in allowedPlayTypes. It
 * finally turns any result not in that list into Weiter. The rules read the hand only through
 * IHand and the inherited GetTrump and share no state, so the call order in GetPlay alone sets
 * which rule wins.
 */
using System.Collections.Generic;
using System.Linq;

using Assets.scripts.bl.core;

/// <summary>
///     PlayAdvisor fürs "Wenz"-Spiel, Schwierigkeit: Fortgeschritten
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Intermediate, ePlayTyp.Wenz)]
public class PlayAdvisorIntermediateWenz : PlayAdvisorBeginnerWenz
{
    /// <summary>
    ///     liefert den besten Spieltyp
    /// </summary>
    public override ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {

        // A DeutscherWenz from rule 0 that is not in allowedPlayTypes is not returned; rule 1 gets
        // its turn instead.
        ePlayTyp play = GetPlayRule0(hand, allowedPlayTypes, playPosition);
        // Unlike Geier, the Wenz rules run before the beginner rules, so a Deutscher Wenz or
        // colour Wenz outranks the beginner's choice.
        if ((play == ePlayTyp.Weiter) || !allowedPlayTypes.Contains(play))
        {
            play = GetPlayRule1(hand, allowedPlayTypes, playPosition);
        }

        if ((play == ePlayTyp.Weiter) || !allowedPlayTypes.Contains(play))
        {
            play = base.GetPlay(hand, allowedPlayTypes, playPosition);
        }
        // This also catches a beginner result that is not allowed, so the method returns either an
        // allowed type or Weiter.
        if (!allowedPlayTypes.Contains(play))
        {
            play = ePlayTyp.Weiter;
        }
        return play;
    }

    /// <summary>
    /// Needs at least 2 Unter and 3 Aces, and only from a seat that is neither second nor third.
    /// </summary>
    private ePlayTyp GetPlayRule0(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // Fewer than 2 Unter ends the rule at once. With 2 or more, the Aces and the seat still
        // decide: for example, 2 Unter and 3 Aces from the second seat gives Weiter.
        if (hand.GetAmount(eCardType.Unter) < 2)
        {
            return play;
        }

        if (hand.GetAmount(eCardType.Ass) >= 3)
        {
            if ((playPosition != ePlayPosition.second)
                && (playPosition != ePlayPosition.third))
            {
                play = ePlayTyp.DeutscherWenz;
            }
        }

        if (play != ePlayTyp.Weiter)
        { 
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Wenz, GetPlayRule0: mind. 2 Unter, mind. 3 Asse, erster oder letzter\r\n");
        }
        return play;
    }

    /// <summary>
    /// Proposes a colour Wenz only when the hand has 3 or more Unter, at least 5 trumps in one
    /// colour and an Ace of another colour. Unless it holds exactly 3 Aces, at least one other
    /// colour must also have no non-Unter cards.
    /// </summary>
    private ePlayTyp GetPlayRule1(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // EichelWenz serves as the marker for whether colour Wenz games are allowed; the other
        // three colours are not checked one by one.
        if (!allowedPlayTypes.Contains(ePlayTyp.EichelWenz))
        {
            return play;
        }

        // With 3 or more Unter, each colour needs 5 trumps; the later colour overwrites, so
        // Schellen wins a tie.
        if (hand.GetAmount(eCardType.Unter) >= 3)
        {
            //Farben
            if (GetTrump(hand, eCardColor.Eichel) >= 5)
            {
                play = ePlayTyp.EichelWenz;
            }
            if (GetTrump(hand, eCardColor.Herz) >= 5)
            {
                play = ePlayTyp.HerzWenz;
            }
            if (GetTrump(hand, eCardColor.Grün) >= 5)
            {
                play = ePlayTyp.GrünWenz;
            }
            if (GetTrump(hand, eCardColor.Schellen) >= 5)
            {
                play = ePlayTyp.SchellenWenz;
            }

            // Each check below compares against the current value of play. Once one check sets
            // Weiter, every later check in both groups falls through.
            if (play != ePlayTyp.Weiter)
            {
                if (play == ePlayTyp.EichelWenz)
                {
                    // The Ace must be of a colour other than the chosen trump colour, so an Eichel
                    // Ace alone does not keep an Eichel Wenz.
                    bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Eichel));
                    if (!asse)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
                if (play == ePlayTyp.GrünWenz)
                {
                    bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Grün));
                    if (!asse)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
                if (play == ePlayTyp.HerzWenz)
                {
                    bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Herz));
                    if (!asse)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
                if (play == ePlayTyp.SchellenWenz)
                {
                    bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Schellen));
                    if (!asse)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }

                //nicht zu viele Asse
                if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass) != 3)
                {
                    //hat 2 Farben frei
                    bool hasEichel = hand.GetCards().Any(c => (c.Color == eCardColor.Eichel) && (c.Cardtype != eCardType.Unter));
                    // Each flag is true when the hand holds any non-Unter card of that colour.
                    bool hasGrün = hand.GetCards().Any(c => (c.Color == eCardColor.Grün) && (c.Cardtype != eCardType.Unter));
                    bool hasSchellen = hand.GetCards().Any(c => (c.Color == eCardColor.Schellen) && (c.Cardtype != eCardType.Unter));
                    bool hasHerz = hand.GetCards().Any(c => (c.Color == eCardColor.Herz) && (c.Cardtype != eCardType.Unter));

                    // These tests run unless the hand holds exactly 3 Aces, so with 2 or 4 Aces
                    // the free-colour test still applies. For example, a Herz Wenz is dropped when
                    // Eichel, Schellen and Grün each still hold a non-Unter card.
                    if ((play == ePlayTyp.EichelWenz) && hasHerz && hasSchellen && hasGrün)
                    {
                        play = ePlayTyp.Weiter;
                    }
                    if ((play == ePlayTyp.GrünWenz) && hasHerz && hasSchellen && hasEichel)
                    {
                        play = ePlayTyp.Weiter;
                    }
                    if ((play == ePlayTyp.HerzWenz) && hasEichel && hasSchellen && hasGrün)
                    {
                        play = ePlayTyp.Weiter;
                    }
                    if ((play == ePlayTyp.SchellenWenz) && hasHerz && hasEichel && hasGrün)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
            }
        }

        // Only a proposal that survived every check is logged.
        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Wenz, GetPlayRule1: mind. 3 Unter + Farbe >= 5 + Ass + Farbe frei\r\n");
        }
        return play;
    }
}
