/*
 * Picks a solo call for a beginner-level advisor by trying three rules in a fixed order. GetPlay
 * asks GetPlayRule1 first, then GetPlayRule2, then GetPlayRule0, and moves on only while the
 * result is still Weiter. The rules share GetSeries, which counts an unbroken run of top Ober and
 * Unter, and GetTrump, which adds Ober, Unter and a color count from the hand. Within each rule
 * the colors are tested in a fixed order, and a later match overwrites an earlier one, so the last
 * matching color wins. No state is kept between calls.
 */
using System.Collections.Generic;
using Assets.scripts.bl.core;
using System.Linq;

[PlayAdvisorAttributes(ePlayerLevel.Beginner, ePlayTyp.Solo)]
public class PlayAdvisorBeginnerSolo : IPlayAdvisor
{
    #region IPlayAdvisor Members

    public ePlayTyp PlayTyp
    {
        get
        {
            return ePlayTyp.Solo;
        }
    }

    public ePlayerLevel PlayerLevel { get; set; }

    #endregion
    #region Helper perform player status

    protected int GetHaxn(IHand hand)
    {
        return hand.GetAmount(eCardType.Ober) + hand.GetAmount(eCardType.Unter);
    }

    #endregion Helper 

    /// <summary>
    /// Rule 1 is the strictest: a run of at least 6 and exactly 8 trumps. Rule 2 lowers the run to
    /// 5 but applies only in the first position. Rule 0 accepts 4 Ober and Unter with at least 7
    /// trumps. If all three give Weiter, Weiter is returned unchanged.
    /// </summary>
    public virtual ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp playTyp = GetPlayRule1(hand);
        if (playTyp == ePlayTyp.Weiter)
            playTyp = GetPlayRule2(hand, playPosition);
        if (playTyp == ePlayTyp.Weiter)
            playTyp = GetPlayRule0(hand, allowedPlayTypes, playPosition);

        return playTyp;
    }


    #region Rule 0

    private ePlayTyp GetPlayRule0(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        // Fewer than two Ober stops here, even when GetHaxn would reach 4 through Unter alone.
        if (hand.GetAmount(eCardType.Ober) < 2)
            return ret;

        // Colors are tested Herz, Eichel, Schellen, Grün, so a hand meeting the bar in two colors
        // ends with the later one, for example GrünSolo over HerzSolo.
        if (GetHaxn(hand) >= 4 && GetTrump(hand, eCardColor.Herz) >= 7)
            ret = ePlayTyp.HerzSolo;
        if (GetHaxn(hand) >= 4 && GetTrump(hand, eCardColor.Eichel) >= 7)
            ret = ePlayTyp.EichelSolo;
        if (GetHaxn(hand) >= 4 && GetTrump(hand, eCardColor.Schellen) >= 7)
            ret = ePlayTyp.SchellenSolo;
        if (GetHaxn(hand) >= 4 && GetTrump(hand, eCardColor.Grün) >= 7)
            ret = ePlayTyp.GrünSolo;
        return ret;
    }
    #endregion Rule 0

    #region Helper for rule 2 to 5

    /// <summary>
    /// Counts the Ober of Eichel, Grün, Herz and Schellen, then the Unter in the same order, and
    /// stops at the first card missing, so the result runs from 0 to 8. Example: a hand with the
    /// Eichel, Grün and Schellen Ober but no Herz Ober gives 2, because the Schellen Ober comes
    /// after the gap.
    /// </summary>
    internal int GetSeries(IHand hand)
    {
        int n = 0;
        if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Ober && c.Color == eCardColor.Eichel))
            return n;

        n++;

        if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Ober && c.Color == eCardColor.Grün))
            return n;
        n++;

        if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Ober && c.Color == eCardColor.Herz))
            return n;
        n++;

        if (!hand.GetCards().Any(c => c.Cardtype == eCardType.Ober && c.Color == eCardColor.Schellen))
            return n;
        n++;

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

    protected int GetTrump(IHand hand, eCardColor color)
    {
        return hand.GetAmount(eCardType.Ober) + hand.GetAmount(eCardType.Unter) + hand.GetAmountColor(color, false, false);
    }


    #region Rule 1

    private ePlayTyp GetPlayRule1(IHand hand)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        // A run of 6 means all four Ober plus the Eichel and Grün Unter.
        if (GetSeries(hand) < 6)
            return ret;
        if (GetTrump(hand, eCardColor.Herz) == 8)
            ret = ePlayTyp.HerzSoloDu;
        if (GetTrump(hand, eCardColor.Eichel) == 8)
            ret = ePlayTyp.EichelSoloDu;
        if (GetTrump(hand, eCardColor.Schellen) == 8)
            ret = ePlayTyp.SchellenSoloDu;
        if (GetTrump(hand, eCardColor.Grün) == 8)
            ret = ePlayTyp.GrünSoloDu;
        return ret;
    }

    #endregion Rule 1

    #region Rule 2

    private ePlayTyp GetPlayRule2(IHand hand, ePlayPosition playPosition)
    {
        ePlayTyp ret = ePlayTyp.Weiter;
        // Only the first position may call with the shorter run of 5.
        if (playPosition != ePlayPosition.first)
            return ret;

        if (GetSeries(hand) >= 5)
        {
            if (GetTrump(hand, eCardColor.Herz) == 8)
                ret = ePlayTyp.HerzSoloDu;
            if (GetTrump(hand, eCardColor.Eichel) == 8)
                ret = ePlayTyp.EichelSoloDu;
            if (GetTrump(hand, eCardColor.Schellen) == 8)
                ret = ePlayTyp.SchellenSoloDu;
            if (GetTrump(hand, eCardColor.Grün) == 8)
                ret = ePlayTyp.GrünSoloDu;
        }
        return ret;
    }


    #endregion Rule 2
}
