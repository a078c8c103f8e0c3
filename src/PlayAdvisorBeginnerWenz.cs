/*
 * Decides whether a beginner-level advisor should announce DeutscherWenz, a colored Wenz such as
 * HerzWenz, or DeutscherWenzDu for a hand, or pass with Weiter. GetPlay walks rules 0 to 7 as a
 * fallback chain, then lets rules 8 and 9 override that result, and finally drops any result not
 * in allowedPlayTypes. The rules share GetTrump, which adds all Unter to a color count, and
 * GetSeries, which counts an unbroken run of Unter from the top. Rules 8 and 9 call the static
 * Card.SetCardsTrumpValue with ePlayTyp.Wenz before they read TrumpValue. Each rule that fires
 * writes a line through UnitTestHelper.Log.
 */
using System;
using System.Collections.Generic;
using Assets.scripts.bl.core;
using System.Linq;

[PlayAdvisorAttributes(ePlayerLevel.Beginner, ePlayTyp.Wenz)]
public class PlayAdvisorBeginnerWenz : IPlayAdvisor
{
    #region IPlayAdvisor Members

    public ePlayTyp PlayTyp
    {
        get
        {
            return ePlayTyp.Wenz;
        }
    }

    public ePlayerLevel PlayerLevel { get; set; }


    #endregion


    #region Helper for Rules

    /// <summary>
    /// Trumps for a colored Wenz are every Unter plus the count GetAmountColor gives for the color
    /// with the flags true and false. Rules 1, 3, 4, 5 and 6 compare this to exactly 8, 7 or 6.
    /// </summary>
    protected int GetTrump(IHand hand, eCardColor color)
    {
        return hand.GetAmount(eCardType.Unter) + hand.GetAmountColor(color, true, false);
    }

    /// <summary>
    /// A chain rule runs only when the previous result is Weiter or not allowed, so the first rule
    /// with an allowed result wins and the later chain rules are skipped. Rules 8 and 9 always run
    /// and replace that result when they give an allowed value, rule 9 after rule 8. Example: rule
    /// 0 gives an allowed DeutscherWenz, and rule 8 then fires with an allowed DeutscherWenzDu, so
    /// DeutscherWenzDu is returned.
    /// </summary>
    public virtual ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp playTyp = GetPlayRule0(hand, allowedPlayTypes, playPosition);
        if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
            playTyp = GetPlayRule1(hand, allowedPlayTypes, playPosition);
        if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
            playTyp = GetPlayRule2(hand, allowedPlayTypes, playPosition);
        if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
            playTyp = GetPlayRule3(hand, allowedPlayTypes, playPosition);
        if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
            playTyp = GetPlayRule4(hand, allowedPlayTypes, playPosition);
        if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
            playTyp = GetPlayRule5(hand, allowedPlayTypes, playPosition);
        if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
            playTyp = GetPlayRule6(hand, allowedPlayTypes, playPosition);
        if (playTyp == ePlayTyp.Weiter || !allowedPlayTypes.Contains(playTyp))
            playTyp = GetPlayRule7(hand, allowedPlayTypes, playPosition);

        ePlayTyp play = GetPlayRule8(hand, allowedPlayTypes, playPosition);
        if (play != ePlayTyp.Weiter && allowedPlayTypes.Contains(play))
            playTyp = play;

        play = GetPlayRule9(hand, allowedPlayTypes, playPosition);
        if (play != ePlayTyp.Weiter && allowedPlayTypes.Contains(play))
            playTyp = play;

        // Catches a chain result from rule 7 that is not allowed, so only a value from
        // allowedPlayTypes or Weiter leaves the method.
        if (!allowedPlayTypes.Contains(playTyp))
            playTyp = ePlayTyp.Weiter;

        return playTyp;
    }

    #endregion Helper for Rules

    #region Helper for rule 2 to 5

    /// <summary>
    /// Gives the length of the unbroken Unter run from Eichel through Grün and Herz to Schellen,
    /// from 0 to 4. A missing Eichel Unter gives 0 whatever else the hand holds.
    /// </summary>
    protected int GetSeries(IHand hand)
    {
        int n = 0;
        if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Unter && c.Color == eCardColor.Eichel))
            return n;

        n++;

        if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Unter && c.Color == eCardColor.Grün))
            return n;
        n++;
        if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Unter && c.Color == eCardColor.Herz))
            return n;
        n++;
        if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Unter && c.Color == eCardColor.Schellen))
            return n;
        n++;
        return n;
    }

    #endregion Helper for rule 2
   
    #region Rule 0

    private ePlayTyp GetPlayRule0(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        // Rules 0, 2 and 7 trade Unter against Asse: 3 and 3 here, 4 and 2 in rule 2, and 2 and 4
        // in rule 7.
        if (hand.GetAmount(eCardType.Unter) < 3)
            return ret;

        if (hand.GetAmount(eCardType.Ass) >= 3)
            ret = ePlayTyp.DeutscherWenz;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Wenz, GetPlayRule0: mind. 3 Unter, mind. 3 Asse\r\n");

        return ret;

    }

    #endregion Rule 0

    #region Rule 1

    private ePlayTyp GetPlayRule1(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        // Every colored Wenz result is gated on EichelWenz being allowed, whatever color is
        // picked. Rules 3 to 6 use the same gate.
        if (!allowedPlayTypes.Contains(ePlayTyp.EichelWenz))
            return ret;

        // Colors are checked Eichel, Herz, Grün, Schellen, and a later match overwrites an earlier
        // one.
        if (GetTrump(hand, eCardColor.Eichel) == 8)
            ret = ePlayTyp.EichelWenz;
        if (GetTrump(hand, eCardColor.Herz) == 8)
            ret = ePlayTyp.HerzWenz;
        if (GetTrump(hand, eCardColor.Grün) == 8)
            ret = ePlayTyp.GrünWenz;
        if (GetTrump(hand, eCardColor.Schellen) == 8)
            ret = ePlayTyp.SchellenWenz;
        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Wenz, GetPlayRule1: 8 Trumpf\r\n");

        return ret;

    }

    #endregion Rule 1


    #region Rule 2

    private ePlayTyp GetPlayRule2(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        if (hand.GetAmount(eCardType.Unter) < 4)
            return ret;

        if (hand.GetAmount(eCardType.Ass) >= 2)
            ret = ePlayTyp.DeutscherWenz;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Wenz, GetPlayRule0: 4 Unter + 2 Asse");

        return ret;

    }

    #endregion Rule 2

    #region Rule 3

    private ePlayTyp GetPlayRule3(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        if (!allowedPlayTypes.Contains(ePlayTyp.EichelWenz))
            return ret;
        // Seven trumps in a color also need an Ass of one of the other three colors. The last
        // matching color in the order Herz, Eichel, Schellen, Grün wins.
        if (GetTrump(hand, eCardColor.Herz) == 7)
            if (hand.HasCard(eCardType.Ass, eCardColor.Eichel) || hand.HasCard(eCardType.Ass, eCardColor.Grün) || hand.HasCard(eCardType.Ass, eCardColor.Schellen))
                ret = ePlayTyp.HerzWenz;
        if (GetTrump(hand, eCardColor.Eichel) == 7)
            if (hand.HasCard(eCardType.Ass, eCardColor.Herz) || hand.HasCard(eCardType.Ass, eCardColor.Grün) || hand.HasCard(eCardType.Ass, eCardColor.Schellen))
                ret = ePlayTyp.EichelWenz;
        if (GetTrump(hand, eCardColor.Schellen) == 7)
            if (hand.HasCard(eCardType.Ass, eCardColor.Eichel) || hand.HasCard(eCardType.Ass, eCardColor.Grün) || hand.HasCard(eCardType.Ass, eCardColor.Herz))
                ret = ePlayTyp.SchellenWenz;
        if (GetTrump(hand, eCardColor.Grün) == 7)
            if (hand.HasCard(eCardType.Ass, eCardColor.Eichel) || hand.HasCard(eCardType.Ass, eCardColor.Herz) || hand.HasCard(eCardType.Ass, eCardColor.Schellen))
                ret = ePlayTyp.GrünWenz;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Wenz, GetPlayRule1: 7 Trumpf + Ass\r\n");

        return ret;

    }

    #endregion Rule 3

    #region Rule 4

    private ePlayTyp GetPlayRule4(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        if (!allowedPlayTypes.Contains(ePlayTyp.EichelWenz))
            return ret;
        // Six trumps need exactly two Asse outside the color, so a hand with three such Asse fails
        // this test.
        if (GetTrump(hand, eCardColor.Herz) == 6)
            if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Herz) == 2)
                ret = ePlayTyp.HerzWenz;
        if (GetTrump(hand, eCardColor.Eichel) == 6)
            if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Eichel) == 2)
                ret = ePlayTyp.EichelWenz;
        if (GetTrump(hand, eCardColor.Schellen) == 6)
            if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Schellen) == 2)
                ret = ePlayTyp.SchellenWenz;
        if (GetTrump(hand, eCardColor.Grün) == 6)
            if (hand.GetCards().Count(c => c.Cardtype == eCardType.Ass && c.Color != eCardColor.Grün) == 2)
                ret = ePlayTyp.GrünWenz;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Wenz, GetPlayRule2: 6 Trumpf + Ass + Ass\r\n");

        return ret;

    }

    #endregion Rule 4

    #region Rule 5

    private ePlayTyp GetPlayRule5(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        if (!allowedPlayTypes.Contains(ePlayTyp.EichelWenz))
            return ret;
        // Needs at least the Eichel and Grün Unter.
        if (GetSeries(hand) < 2)
            return ret;

        if (GetTrump(hand, eCardColor.Herz) == 7)
            ret = ePlayTyp.HerzWenz;
        if (GetTrump(hand, eCardColor.Eichel) == 7)
            ret = ePlayTyp.EichelWenz;
        if (GetTrump(hand, eCardColor.Schellen) == 7)
            ret = ePlayTyp.SchellenWenz;
        if (GetTrump(hand, eCardColor.Grün) == 7)
            ret = ePlayTyp.GrünWenz;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Wenz, GetPlayRule3: 7 Trumpf + mind. 2 Läufer\r\n");

        return ret;

    }

    #endregion Rule 5

    #region Rule 6

    private ePlayTyp GetPlayRule6(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        if (!allowedPlayTypes.Contains(ePlayTyp.EichelWenz))
            return ret;
        // A run of 4 means all four Unter, so 6 trumps here comes from those four plus a color
        // count of 2.
        if (GetSeries(hand) < 4)
            return ret;

        if (GetTrump(hand, eCardColor.Herz) == 6)
            ret = ePlayTyp.HerzWenz;
        if (GetTrump(hand, eCardColor.Eichel) == 6)
            ret = ePlayTyp.EichelWenz;
        if (GetTrump(hand, eCardColor.Schellen) == 6)
            ret = ePlayTyp.SchellenWenz;
        if (GetTrump(hand, eCardColor.Grün) == 6)
            ret = ePlayTyp.GrünWenz;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Intermediate, Wenz, GetPlayRule6: 7 Trumpf + mind. 2 Läufer\r\n");

        return ret;

    }

    #endregion Rule 6


    #region Rule 7

    private ePlayTyp GetPlayRule7(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        // Two Unter are enough when the hand holds at least four Asse.
        if (hand.GetAmount(eCardType.Unter) < 2)
            return ret;

        if (hand.GetAmount(eCardType.Ass) >= 4)
            ret = ePlayTyp.DeutscherWenz;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Wenz, GetPlayRule0: 2 Unter + 4 Asse");

        return ret;

    }

    #endregion Rule 7

    #region Rule 8

    /// <summary>
    /// Returns DeutscherWenzDu when the hand has at least four Unter and, in every color it holds,
    /// only the top cards of that color.
    /// </summary>
    private ePlayTyp GetPlayRule8(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        if (hand.GetAmount(eCardType.Unter) < 4)
            return ret;

        int nEichel = hand.GetAmountColor(eCardColor.Eichel, true, false);
        int nHerz = hand.GetAmountColor(eCardColor.Herz, true, false);
        int nSchelln = hand.GetAmountColor(eCardColor.Schellen, true, false);
        int nGrün = hand.GetAmountColor(eCardColor.Grün, true, false);
        // Sets TrumpValue to the Wenz order through a static call on Card. It must run before the
        // filters below read TrumpValue.
        Card.SetCardsTrumpValue(ePlayTyp.Wenz);
        // For a color count n, the hand must hold at least n non-Unter cards of that color with
        // TrumpValue above 7 - n, or the rule gives up. Example: n = 2 puts the bar at 5, so both
        // cards need TrumpValue above 5. If one of them is at 4, the count stays at 1 and the rule
        // returns Weiter. A color with n = 0 is skipped.
        if (nEichel > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Eichel && c.Cardtype != eCardType.Unter && c.TrumpValue > 7 - nEichel) < nEichel)
            return ret;
        if (nHerz > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Herz && c.Cardtype != eCardType.Unter && c.TrumpValue > 7 - nHerz) < nHerz)
            return ret;
        if (nSchelln > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Schellen && c.Cardtype != eCardType.Unter && c.TrumpValue > 7 - nSchelln) < nSchelln)
            return ret;
        if (nGrün > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Grün && c.Cardtype != eCardType.Unter && c.TrumpValue > 7 - nGrün) < nGrün)
            return ret;

        ret = ePlayTyp.DeutscherWenzDu;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Wenz, GetPlayRule8: 4 Unter + 4 hohe");

        return ret;

    }

    #endregion Rule 8

    #region Rule 9

    private ePlayTyp GetPlayRule9(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        // Uses the same top-cards test as rule 8, but instead of four Unter it needs the first
        // position and an Unter run of at least 2.
        if (playPosition != ePlayPosition.first)
            return ret;
        if (GetSeries(hand) < 2)
            return ret;

        int nEichel = hand.GetAmountColor(eCardColor.Eichel, true, false);
        int nHerz = hand.GetAmountColor(eCardColor.Herz, true, false);
        int nSchelln = hand.GetAmountColor(eCardColor.Schellen, true, false);
        int nGrün = hand.GetAmountColor(eCardColor.Grün, true, false);
        // Repeats the TrumpValue setup, so this rule does not rely on rule 8 having reached its
        // own call before returning.
        Card.SetCardsTrumpValue(ePlayTyp.Wenz);
        if (nEichel > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Eichel && c.Cardtype != eCardType.Unter && c.TrumpValue > 7 - nEichel) < nEichel)
            return ret;
        if (nHerz > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Herz && c.Cardtype != eCardType.Unter && c.TrumpValue > 7 - nHerz) < nHerz)
            return ret;
        if (nSchelln > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Schellen && c.Cardtype != eCardType.Unter && c.TrumpValue > 7 - nSchelln) < nSchelln)
            return ret;
        if (nGrün > 0 && hand.GetCards().Count(c => c.Color == eCardColor.Grün && c.Cardtype != eCardType.Unter && c.TrumpValue > 7 - nGrün) < nGrün)
            return ret;

        ret = ePlayTyp.DeutscherWenzDu;

        if (ret != ePlayTyp.Weiter)
            UnitTestHelper.Log("Position: " + playPosition + "  Beginner, Wenz, GetPlayRule9: 2 Läufer + 6 hohe Karten + Ausspieler");

        return ret;

    }

    #endregion Rule 9
}
