/*
 * Suggests a Solo colour for the intermediate level through four trump-count rules tried in order,
 * falling back to the beginner advisor when all of them give Weiter. Each rule tests the colours
 * Herz, Eichel, Schellen, Grün in that order against an exact GetTrump count, and a later match
 * overwrites an earlier one. Only the final check in GetPlay compares the result with
 * allowedPlayTypes, which turns any disallowed suggestion, including one from the base, into
 * Weiter.
 */
using System.Collections.Generic;
using System.Linq;

using Assets.scripts.bl.core;

/// <summary>
///     PlayAdvisor fürs "Solo"-Spiel, Schwierigkeit: Fortgeschritten
/// </summary>
[PlayAdvisorAttributes(ePlayerLevel.Intermediate, ePlayTyp.Solo)]
public class PlayAdvisorIntermediateSolo : PlayAdvisorBeginnerSolo
{
    /// <summary>
    ///     liefert den besten Spieltyp
    /// </summary>
    public override ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        // Rules run strongest first: eight trumps, then seven with an off-colour Ass, then six
        // with exactly two off-colour Asse, then seven with a GetSeries count of at least two.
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
            play = GetPlayRule3(hand, allowedPlayTypes, playPosition);
        }
        if (play == ePlayTyp.Weiter)
        {
            play = base.GetPlay(hand, allowedPlayTypes, playPosition);
        }
        // This applies to the base result too, so the beginner advisor's suggestion cannot bypass
        // the allowed list.
        if (!allowedPlayTypes.Contains(play))
        {
            play = ePlayTyp.Weiter;
        }
        return play;
    }

    ///<summary>acht Trumpf</summary>
    private ePlayTyp GetPlayRule0(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // The count must be exactly eight. If two colours both reached eight, the later one in
        // test order, such as Grün after Herz, would be returned.
        if (GetTrump(hand, eCardColor.Herz) == 8)
        {
            play = ePlayTyp.HerzSolo;
        }
        if (GetTrump(hand, eCardColor.Eichel) == 8)
        {
            play = ePlayTyp.EichelSolo;
        }
        if (GetTrump(hand, eCardColor.Schellen) == 8)
        {
            play = ePlayTyp.SchellenSolo;
        }
        if (GetTrump(hand, eCardColor.Grün) == 8)
        {
            play = ePlayTyp.GrünSolo;
        }

        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Solo, GetPlayRule0: acht Trumpf");
        }
        return play;
    }

    ///<summary>7 Trumpf + Ass</summary>
    private ePlayTyp GetPlayRule1(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // Needs exactly seven trumps in a colour plus an Ass of any other colour. A hand with
        // eight trumps never matches here, because rule 0 has already returned for it.
        if (GetTrump(hand, eCardColor.Herz) == 7)
        {
            bool asse = hand.HasCard(eCardType.Ass, eCardColor.Eichel)
                            || hand.HasCard(eCardType.Ass, eCardColor.Grün)
                            || hand.HasCard(eCardType.Ass, eCardColor.Schellen);
            if (asse)
            {
                play = ePlayTyp.HerzSolo;
            }
        }
        if (GetTrump(hand, eCardColor.Eichel) == 7)
        {
            bool asse = hand.HasCard(eCardType.Ass, eCardColor.Herz)
                            || hand.HasCard(eCardType.Ass, eCardColor.Grün)
                            || hand.HasCard(eCardType.Ass, eCardColor.Schellen);
            if (asse)
            {
                play = ePlayTyp.EichelSolo;
            }
        }
        if (GetTrump(hand, eCardColor.Schellen) == 7)
        {
            bool asse = hand.HasCard(eCardType.Ass, eCardColor.Eichel)
                            || hand.HasCard(eCardType.Ass, eCardColor.Grün)
                            || hand.HasCard(eCardType.Ass, eCardColor.Herz);
            if (asse)
            {
                play = ePlayTyp.SchellenSolo;
            }
        }
        if (GetTrump(hand, eCardColor.Grün) == 7)
        {
            bool asse = hand.HasCard(eCardType.Ass, eCardColor.Eichel)
                            || hand.HasCard(eCardType.Ass, eCardColor.Herz)
                            || hand.HasCard(eCardType.Ass, eCardColor.Schellen);
            if (asse)
            {
                play = ePlayTyp.GrünSolo;
            }
        }

        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Solo, GetPlayRule1: 7 Trumpf + Ass\r\n");
        }
        return play;
    }

    ///<summary>6 Trumpf + Ass + Ass</summary>
    private ePlayTyp GetPlayRule2(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // A hand without any Ober is rejected before the colour checks.
        if (hand.GetCards().All(c => c.Cardtype != eCardType.Ober))
        {
            return play;
        }

        if (GetTrump(hand, eCardColor.Herz) == 6)
        {
            // The off-colour Ass count must be exactly two. With six Herz trumps, the Eichel and
            // Grün Asse give HerzSolo, but adding the Schellen Ass raises the count to three and
            // the rule fails.
            if (hand.GetCards().Count(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Herz)) == 2)
            {
                play = ePlayTyp.HerzSolo;
            }
        }
        if (GetTrump(hand, eCardColor.Eichel) == 6)
        {
            if (hand.GetCards().Count(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Eichel)) == 2)
            {
                play = ePlayTyp.EichelSolo;
            }
        }
        if (GetTrump(hand, eCardColor.Schellen) == 6)
        {
            if (hand.GetCards().Count(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Schellen)) == 2)
            {
                play = ePlayTyp.SchellenSolo;
            }
        }
        if (GetTrump(hand, eCardColor.Grün) == 6)
        {
            if (hand.GetCards().Count(c => (c.Cardtype == eCardType.Ass) && (c.Color != eCardColor.Grün)) == 2)
            {
                play = ePlayTyp.GrünSolo;
            }
        }
        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Solo, GetPlayRule2: 6 Trumpf + Ass + Ass\r\n");
        }
        return play;
    }

    ///<summary>7 Trumpf + mind. 2 Läufer</summary>
    private ePlayTyp GetPlayRule3(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp play = ePlayTyp.Weiter;
        // Needs a GetSeries count of at least two. The seven-trump checks below are reached only
        // when rule 1 found no off-colour Ass for any seven-trump colour, since GetPlay would
        // otherwise have stopped there.
        if (GetSeries(hand) < 2)
        {
            return play;
        }

        if (GetTrump(hand, eCardColor.Herz) == 7)
        {
            play = ePlayTyp.HerzSolo;
        }
        if (GetTrump(hand, eCardColor.Eichel) == 7)
        {
            play = ePlayTyp.EichelSolo;
        }
        if (GetTrump(hand, eCardColor.Schellen) == 7)
        {
            play = ePlayTyp.SchellenSolo;
        }
        if (GetTrump(hand, eCardColor.Grün) == 7)
        {
            play = ePlayTyp.GrünSolo;
        }

        if (play != ePlayTyp.Weiter)
        {
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Solo, GetPlayRule3: 7 Trumpf + mind. 2 Läufer\r\n");
        }
        return play;
    }
}
