/*
 * Picks a Geier-family game for the intermediate level on top of the beginner advisor. GetPlay
 * keeps the base suggestion when it is allowed and not Weiter. Otherwise it tries GetPlayRule0 for
 * DeutscherGeier, then GetPlayRule1 for a colour Geier. The rules check allowedPlayTypes only
 * partly, so the final Contains check in GetPlay turns any disallowed result into Weiter. Each
 * rule logs through UnitTestHelper only when it produces a game.
 */
using System.Collections.Generic;
using System.Linq;

using Assets.scripts.bl.core;

/// <summary>
///     PlayAdvisor fürs "Geier"-Spiel, Schwierigkeit: Fortgeschritten
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Intermediate, ePlayTyp.Geier)]
public class PlayAdvisorIntermediateGeier : PlayAdvisorBeginnerGeier
{
    /// <summary>
    ///     liefert den besten Spieltyp
    /// </summary>
    public override ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        // The beginner rules run first, so their suggestion takes priority whenever it passes the
        // checks below.
        ePlayTyp play = base.GetPlay(hand, allowedPlayTypes, playPosition);

        if ((play == ePlayTyp.Weiter) || !allowedPlayTypes.Contains(play))
        {
            // A base result that is Weiter or missing from the allowed list is discarded and
            // replaced by the rule outcome.
            play = GetPlayRule0(hand, allowedPlayTypes, playPosition);
        }
        if ((play == ePlayTyp.Weiter) || !allowedPlayTypes.Contains(play))
        {
            play = GetPlayRule1(hand, allowedPlayTypes, playPosition);
        }
        // Rule 0 never looks at allowedPlayTypes, and rule 1 only checks EichelGeier, so a
        // disallowed DeutscherGeier or other colour Geier is reset here.
        if (!allowedPlayTypes.Contains(play))
        {
            play = ePlayTyp.Weiter;
        }
        return play;
    }

    private ePlayTyp GetPlayRule0(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // Needs at least two Ober, then at least three Asse and a position other than second or
        // third. Example: 2 Ober and 3 Asse in fourth position give DeutscherGeier, while the same
        // hand in second position gives Weiter.
        if (hand.GetAmount(eCardType.Ober) < 2)
        {
            return play;
        }

        if (hand.GetAmount(eCardType.Ass) >= 3)
        {
            if ((playPosition != ePlayPosition.second)
                && (playPosition != ePlayPosition.third))
            {
                play = ePlayTyp.DeutscherGeier;
            }
        }

        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Geier, GetPlayRule0: mind. 2 Ober, mind. 3 Asse, erster oder letzter\r\n");
        }
        return play;
    }

    private ePlayTyp GetPlayRule1(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // The whole rule is skipped unless EichelGeier is allowed; the other colour Geier types
        // are not checked here.
        if (!allowedPlayTypes.Contains(ePlayTyp.EichelGeier))
        {
            return play;
        }

        // Requires three or more Ober and a colour whose GetTrump count reaches 5. Colours are
        // tested in the order Eichel, Herz, Grün, Schellen, and each hit overwrites the previous
        // one, so the last qualifying colour wins. For example, a count of 5 for both Eichel and
        // Herz yields HerzGeier.
        if (hand.GetAmount(eCardType.Ober) >= 3)
        {
            //Farben
            if (GetTrump(hand, eCardColor.Eichel) >= 5)
            {
                play = ePlayTyp.EichelGeier;
            }
            if (GetTrump(hand, eCardColor.Herz) >= 5)
            {
                play = ePlayTyp.HerzGeier;
            }
            if (GetTrump(hand, eCardColor.Grün) >= 5)
            {
                play = ePlayTyp.GrünGeier;
            }
            if (GetTrump(hand, eCardColor.Schellen) >= 5)
            {
                play = ePlayTyp.SchellenGeier;
            }

            if (play != ePlayTyp.Weiter)
            {
                // Whatever colour was chosen, the hand must also hold an Ass of some other colour;
                // otherwise the game falls back to Weiter.
                if (play == ePlayTyp.EichelGeier)
                {
                    bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Eichel));
                    if (!asse)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
                if (play == ePlayTyp.GrünGeier)
                {
                    bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Grün));
                    if (!asse)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
                if (play == ePlayTyp.HerzGeier)
                {
                    bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Herz));
                    if (!asse)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
                if (play == ePlayTyp.SchellenGeier)
                {
                    bool asse = hand.GetCards().Any(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Schellen));
                    if (!asse)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
                //nicht zu viele Asse
                if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass) < 3)
                {
                    //hat 2 Farben frei
                    bool hasEichel = hand.GetCards().Any(c => (c.Color == eCardColor.Eichel) && (c.Cardtype != eCardType.Ober));
                    // Only non-Ober cards count as held in a colour. This whole free-colour test
                    // is skipped when the hand has three or more Asse.
                    bool hasGrün = hand.GetCards().Any(c => (c.Color == eCardColor.Grün) && (c.Cardtype != eCardType.Ober));
                    bool hasSchellen = hand.GetCards().Any(c => (c.Color == eCardColor.Schellen) && (c.Cardtype != eCardType.Ober));
                    bool hasHerz = hand.GetCards().Any(c => (c.Color == eCardColor.Herz) && (c.Cardtype != eCardType.Ober));

                    // The chosen colour survives only if at least one of the three other colours
                    // has no non-Ober card. Example: HerzGeier with non-Ober cards in Eichel,
                    // Schellen and Grün becomes Weiter, but without any Schellen card it stays
                    // HerzGeier.
                    if ((play == ePlayTyp.EichelGeier) && hasHerz && hasSchellen && hasGrün)
                    {
                        play = ePlayTyp.Weiter;
                    }
                    if ((play == ePlayTyp.GrünGeier) && hasHerz && hasSchellen && hasEichel)
                    {
                        play = ePlayTyp.Weiter;
                    }
                    if ((play == ePlayTyp.HerzGeier) && hasEichel && hasSchellen && hasGrün)
                    {
                        play = ePlayTyp.Weiter;
                    }
                    if ((play == ePlayTyp.SchellenGeier) && hasHerz && hasEichel && hasGrün)
                    {
                        play = ePlayTyp.Weiter;
                    }
                }
            }
        }

        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Geier, GetPlayRule1: mind. 3 Ober + Farbe >= 5 + Ass + Farbe frei\r\n");
        }
        return play;
    }
}
