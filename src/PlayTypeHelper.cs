/*
 * Classifies and ranks ePlayTyp bids: which types are top-level announcements, how suit or
 * "Deutscher" variants map up to a main level and back down, whether one bid outranks an earlier
 * one, how many trumps a game has, and which text to show for a bid. GetMainLevel and GetSubLevel
 * are two views of the same grouping. HasSubLevel and GetAmountOfTrump are built on them. GetDesc
 * picks the dialect or English helper from the language settings and falls back to fixed German
 * texts when the helper returns empty. The only state touched is the random source in
 * UnitTestHelper, which the dialect texts draw on, so their output can differ between calls.
 */
using System.Collections.Generic;

/// <summary>
/// Die höchste Ebene des Spiels eines Spielers
/// bzw. in hierarchischer Reihenfolge die erste Ebene
/// </summary>
public static class PlayTypeHelper
{
    /// <summary>
    /// True for the announcement types a player can make at the top level of bidding, including the
    /// "AuchSpielen" requests and pass ("Weiter"). Suit-specific variants such as EichelSolo, the
    /// called games (MitDerAlten etc.), SoloDu and Spielen return false.
    /// </summary>
    public static bool IsFirstLevel(ePlayTyp typ)
    {
        // Starts false, so every value without a case, such as the suit variants, SoloDu, Spielen
        // or undefiniert, is rejected without needing an entry of its own.
        bool retValue = false;

        // Adding a new top-level bid to the enum needs a case here as well, or it will be reported
        // as not first-level.
        switch (typ)
        {
            case ePlayTyp.GeierDu:
            case ePlayTyp.Rufspiel:
            case ePlayTyp.Ramsch:
            case ePlayTyp.Hochzeit:
            case ePlayTyp.Weiter:
            case ePlayTyp.AuchSpielen:
            case ePlayTyp.AuchSpielenWenz:
            case ePlayTyp.AuchSpielenGeier:
            case ePlayTyp.AuchSpielenSolo:
            case ePlayTyp.AuchSpielenGeierDu:
            case ePlayTyp.AuchSpielenWenzDu:
            case ePlayTyp.AuchSpielenSoloDu:
            // Sie is accepted here as a top-level bid and is also returned as its own sub-level by
            // GetSubLevel.
            case ePlayTyp.Sie:
            case ePlayTyp.Solo:
            case ePlayTyp.Wenz:
            case ePlayTyp.WenzDu:
            case ePlayTyp.Geier:
                // All seventeen listed types fall through to this single assignment.
                retValue = true;
                break;

            default:
                break;
        }

        return retValue;
    }

    /// <summary>
    /// True when allTypes holds at least one sub-level type of typMain. Main levels without a case
    /// in GetSubLevel, such as Ramsch or Hochzeit, always yield false.
    /// </summary>
    public static bool HasSubLevel(ePlayTyp typMain, List<ePlayTyp> allTypes)
    {
        // Builds the full filtered list only to count it. For example, HasSubLevel(Solo, [Weiter,
        // HerzSolo]) gets [HerzSolo] with count 1, so the result is true. A null allTypes throws
        // in GetSubLevel's foreach.
        return GetSubLevel(typMain, allTypes).Count > 0;
    }

    /// <summary>
    /// Gibt die Hauptebene zu der angegebenen PlayTypeLevel zurück.
    /// </summary>
    /// <example>   Bei der Übergabe z.B. ePlayTyp.EichelSolo wird ePlayTyp.Solo zurückgegeben.
    ///             Bei der Übergabe von ePlayTyp.Solo wird ePlayTyp.Solo zurückgeben.
    /// </example>
    public static ePlayTyp GetMainLevel(ePlayTyp typSubLevel)
    {
        // Types that have no case below (main levels, Ramsch, Hochzeit, AuchSpielen..., Weiter)
        // map to themselves, so calling this on a main level is harmless.
        ePlayTyp retValue = typSubLevel;

        // Each case group holds the variants of one main level, and the Du variants form their own
        // groups. For example, HerzWenzDu maps to WenzDu, not to Wenz.
        switch (typSubLevel)
        {
            // Sie is its own main level and is also returned by GetSubLevel(Sie), so it appears on
            // both levels.
            case ePlayTyp.Sie:
                retValue = ePlayTyp.Sie;
                break;
            // The SoloDu group has only the four suits and no Deutscher variant, unlike the Wenz
            // and Geier Du groups.
            case ePlayTyp.EichelSoloDu:
            case ePlayTyp.GrünSoloDu:
            case ePlayTyp.HerzSoloDu:
            case ePlayTyp.SchellenSoloDu:
                retValue = ePlayTyp.SoloDu;
                break;
            // The four suit solos map to Solo, so GetAmountOfTrump keeps its default of 14 for
            // them.
            case ePlayTyp.EichelSolo:
            case ePlayTyp.GrünSolo:
            case ePlayTyp.HerzSolo:
            case ePlayTyp.SchellenSolo:
                retValue = ePlayTyp.Solo;
                break;
            // The Deutscher variant is grouped with the suit variants here. GetAmountOfTrump still
            // tells it apart by checking the exact type after this mapping.
            case ePlayTyp.DeutscherWenzDu:
            case ePlayTyp.EichelWenzDu:
            case ePlayTyp.GrünWenzDu:
            case ePlayTyp.HerzWenzDu:
            case ePlayTyp.SchellenWenzDu:
                retValue = ePlayTyp.WenzDu;
                break;
            case ePlayTyp.DeutscherWenz:
            case ePlayTyp.EichelWenz:
            case ePlayTyp.GrünWenz:
            case ePlayTyp.HerzWenz:
            case ePlayTyp.SchellenWenz:
                retValue = ePlayTyp.Wenz;
                break;
            // The Geier groups mirror the Wenz ones: five variants each for the plain level and
            // for the Du level.
            case ePlayTyp.DeutscherGeierDu:
            case ePlayTyp.EichelGeierDu:
            case ePlayTyp.GrünGeierDu:
            case ePlayTyp.HerzGeierDu:
            case ePlayTyp.SchellenGeierDu:
                retValue = ePlayTyp.GeierDu;
                break;

            case ePlayTyp.DeutscherGeier:
            case ePlayTyp.EichelGeier:
            case ePlayTyp.GrünGeier:
            case ePlayTyp.HerzGeier:
            case ePlayTyp.SchellenGeier:
                retValue = ePlayTyp.Geier;
                break;
            // The three called games ("mit der Alten/Blauen/Schellen") belong to Rufspiel.
            case ePlayTyp.MitDerAlten:
            case ePlayTyp.MitDerBlauen:
            case ePlayTyp.MitDerSchellen:
                retValue = ePlayTyp.Rufspiel;
                break;
           
        }

        // Returns either the mapped main level or the input unchanged, so undefiniert comes back
        // as undefiniert.
        return retValue;
    }

    /// <summary>
    /// Gibt die zu der übergebenen Hauptebene zugehörigen Unterebenen zurück.
    /// </summary>
    public static List<ePlayTyp> GetSubLevel(ePlayTyp typMain, List<ePlayTyp> allTypes)
    {
        // The result keeps the order of allTypes and repeats duplicates. An empty allTypes, or a
        // typMain without a case here, gives an empty list, never null.
        List<ePlayTyp> retValue = new List<ePlayTyp>();

        // One pass over allTypes tests each entry against the group of typMain. The cost grows
        // with the list length, and allTypes itself is only read, not changed.
        foreach (ePlayTyp typ in allTypes)
        {

            // The switch is on typMain, not on typ, so each main level filters for exactly the
            // same set of sub-types that GetMainLevel maps back to it.
            switch (typMain)
            {
                case ePlayTyp.SoloDu:
                    // Only the four suit variants match. The main level SoloDu itself, if it is in
                    // allTypes, is skipped, so a main level never lists itself except for Sie.
                    if (typ == ePlayTyp.EichelSoloDu ||
                        typ == ePlayTyp.GrünSoloDu ||
                        typ == ePlayTyp.HerzSoloDu ||
                        typ == ePlayTyp.SchellenSoloDu)
                    {
                        retValue.Add(typ);
                    }
                    break;
                case ePlayTyp.Solo:
                    // Example: allTypes [Solo, EichelSolo, Weiter, HerzSolo] with typMain Solo
                    // gives [EichelSolo, HerzSolo].
                    if (typ == ePlayTyp.EichelSolo ||
                        typ == ePlayTyp.GrünSolo ||
                        typ == ePlayTyp.HerzSolo ||
                        typ == ePlayTyp.SchellenSolo)
                    {
                        retValue.Add(typ);
                    }
                    break;
                // The WenzDu group includes DeutscherWenzDu, so this sub-level list can have up to
                // five distinct entries.
                case ePlayTyp.WenzDu:
                    if (typ == ePlayTyp.DeutscherWenzDu ||
                        typ == ePlayTyp.EichelWenzDu ||
                        typ == ePlayTyp.GrünWenzDu ||
                        typ == ePlayTyp.HerzWenzDu ||
                        typ == ePlayTyp.SchellenWenzDu)
                    {
                        retValue.Add(typ);
                    }
                    break;
                // Same five-member pattern as WenzDu but for the plain Wenz variants, matching
                // GetMainLevel's Wenz group.
                case ePlayTyp.Wenz:
                    if (typ == ePlayTyp.DeutscherWenz ||
                        typ == ePlayTyp.EichelWenz ||
                        typ == ePlayTyp.GrünWenz ||
                        typ == ePlayTyp.HerzWenz ||
                        typ == ePlayTyp.SchellenWenz)
                    {
                        retValue.Add(typ);
                    }
                    break;
                // The GeierDu filter takes exactly the five types that GetMainLevel maps to
                // GeierDu.
                case ePlayTyp.GeierDu:
                    if (typ == ePlayTyp.DeutscherGeierDu ||
                        typ == ePlayTyp.EichelGeierDu ||
                        typ == ePlayTyp.GrünGeierDu ||
                        typ == ePlayTyp.HerzGeierDu ||
                        typ == ePlayTyp.SchellenGeierDu)
                    {
                        retValue.Add(typ);
                    }
                    break;
                // The Geier filter takes exactly the five types that GetMainLevel maps to Geier.
                case ePlayTyp.Geier:
                    if (typ == ePlayTyp.DeutscherGeier ||
                        typ == ePlayTyp.EichelGeier ||
                        typ == ePlayTyp.GrünGeier ||
                        typ == ePlayTyp.HerzGeier ||
                        typ == ePlayTyp.SchellenGeier)
                    {
                        retValue.Add(typ);
                    }
                    break;
                // Rufspiel's sub-levels are the three called games, matching GetMainLevel's
                // Rufspiel group.
                case ePlayTyp.Rufspiel:
                    if (typ == ePlayTyp.MitDerAlten ||
                        typ == ePlayTyp.MitDerBlauen ||
                        typ == ePlayTyp.MitDerSchellen)
                    {
                        retValue.Add(typ);
                    }
                    break;
                // Sie is the only main level that counts itself as its own sub-level, so
                // HasSubLevel(Sie, list) is true whenever the list holds Sie.
                case ePlayTyp.Sie:
                    if (typ == ePlayTyp.Sie)
                    {
                        retValue.Add(typ);
                    }
                    break;
                // Main levels without sub-types, such as Ramsch, Hochzeit or Weiter, and the
                // AuchSpielen requests land here and add nothing, so the result stays empty.
                default:
                    break;
            }
        }

        // A new list is built on every call, so changing it does not affect allTypes.
        return retValue;
    }

    /// <summary>
    /// Größer überprüft ob der Sonderstich des linken Spielers den rechten sticht.
    /// </summary>
    public static bool Greater(ePlayTyp typ1, ePlayTyp typ2)
    {
        // Any pair without a matching rule below is not greater. This includes equal types, for
        // example Solo against Solo, and any typ2 missing from the switch, such as SoloDu or
        // Ramsch.
        bool retValue = false;

        // Sie beats everything, including another Sie and undefiniert. This check runs before the
        // switch on typ2.
        if (typ1.Equals(ePlayTyp.Sie))
        {
            // Returning here makes Greater(Sie, x) true for every x, so two Sie bids never tie.
            return true;
        }

        // The rules are keyed on the earlier bid typ2, and each case lists the typ1 values that
        // outrank it. Pairs from different families are not covered. For example, Greater(Solo,
        // AuchSpielenWenz) is false because that case only accepts AuchSpielen types.
        switch (typ2)
        {
            // An empty previous bid (undefiniert) is beaten by any typ1, even undefiniert itself.
            case ePlayTyp.undefiniert:
                // This makes the first bid of a round count as greater, whatever it is.
                retValue = true;
                break;
            // Ranking of the "AuchSpielen" requests from low to high: AuchSpielen, then Wenz and
            // Geier (equal), then Solo, then WenzDu and GeierDu (equal), then SoloDu. For example,
            // AuchSpielenSolo beats AuchSpielenWenz, but AuchSpielenWenz does not beat
            // AuchSpielenGeier.
            case ePlayTyp.AuchSpielenWenz:
            case ePlayTyp.AuchSpielenGeier:
                if (typ1 == ePlayTyp.AuchSpielenSolo ||
                    typ1 == ePlayTyp.AuchSpielenSoloDu ||
                    typ1 == ePlayTyp.AuchSpielenWenzDu ||
                    typ1 == ePlayTyp.AuchSpielenGeierDu)
                {
                    // Example: with typ2 AuchSpielenGeier, a typ1 of AuchSpielenWenzDu gives true,
                    // while a typ1 of AuchSpielenWenz gives false.
                    retValue = true;
                }
                break;
            case ePlayTyp.AuchSpielenGeierDu:
            case ePlayTyp.AuchSpielenWenzDu:
                // Only AuchSpielenSoloDu beats the Du requests for Wenz and Geier, and those two
                // do not beat each other.
                if (typ1 == ePlayTyp.AuchSpielenSoloDu)
                {
                    retValue = true;
                }
                break;
            case ePlayTyp.AuchSpielenSolo:
                // AuchSpielenSolo is beaten by the three Du requests but not by AuchSpielenWenz or
                // AuchSpielenGeier.
                if (typ1 == ePlayTyp.AuchSpielenSoloDu ||
                    typ1 == ePlayTyp.AuchSpielenWenzDu ||
                    typ1 == ePlayTyp.AuchSpielenGeierDu)
                {
                    retValue = true;
                }
                break;
            case ePlayTyp.AuchSpielen:
                // Every request except plain AuchSpielen beats it, so repeating plain AuchSpielen
                // is not greater.
                if (typ1 == ePlayTyp.AuchSpielenSolo ||
                    typ1 == ePlayTyp.AuchSpielenWenz ||
                    typ1 == ePlayTyp.AuchSpielenGeier ||
                    typ1 == ePlayTyp.AuchSpielenSoloDu ||
                    typ1 == ePlayTyp.AuchSpielenWenzDu ||
                    typ1 == ePlayTyp.AuchSpielenGeierDu)
                {
                    retValue = true;
                }
                break;
            // Spielen is beaten only by the AuchSpielen requests, not by a concrete game type.
            case ePlayTyp.Spielen:
                // Example: Greater(AuchSpielen, Spielen) is true, while Greater(Spielen, Spielen)
                // and Greater(Wenz, Spielen) are false.
                if (typ1 == ePlayTyp.AuchSpielen ||
                    typ1 == ePlayTyp.AuchSpielenSolo ||
                    typ1 == ePlayTyp.AuchSpielenWenz ||
                    typ1 == ePlayTyp.AuchSpielenGeier ||
                    typ1 == ePlayTyp.AuchSpielenSoloDu ||
                    typ1 == ePlayTyp.AuchSpielenWenzDu ||
                    typ1 == ePlayTyp.AuchSpielenGeierDu)
                {
                    retValue = true;
                }
                break;
            // Any real bid beats a pass, including Spielen and every sub-level type.
            case ePlayTyp.Weiter:
                // Both undefiniert and another Weiter are excluded, so passing after a pass is not
                // greater. Greater(Ramsch, Weiter) is true.
                if (typ1 != ePlayTyp.undefiniert &&
                    typ1 != ePlayTyp.Weiter)
                {
                    retValue = true;
                }
                break;
            // Ranking of main levels from low to high: Rufspiel, then Wenz and Geier, then Solo,
            // then WenzDu and GeierDu, then SoloDu, then Sie. Types on the same rank do not beat
            // each other.
            case ePlayTyp.Solo:
                // Example: with typ2 Solo, a typ1 of WenzDu gives true, Wenz gives false, and
                // HerzSolo gives false because suit variants are not listed.
                if (typ1 == ePlayTyp.Sie ||
                    typ1 == ePlayTyp.SoloDu ||
                    typ1 == ePlayTyp.WenzDu ||
                    typ1 == ePlayTyp.GeierDu)
                {
                    retValue = true;
                }
                break;
            case ePlayTyp.GeierDu:
            case ePlayTyp.WenzDu:
                // GeierDu and WenzDu share a rank, so Greater(GeierDu, WenzDu) and Greater(WenzDu,
                // GeierDu) are both false.
                if (typ1 == ePlayTyp.Sie ||
                    typ1 == ePlayTyp.SoloDu)
                {
                    retValue = true;
                }
                break;
            case ePlayTyp.Wenz:
            case ePlayTyp.Geier:
                // Solo and every Du level outrank Wenz and Geier, and Wenz and Geier do not beat
                // each other.
                if (typ1 == ePlayTyp.Sie ||
                    typ1 == ePlayTyp.Solo ||
                    typ1 == ePlayTyp.SoloDu ||
                    typ1 == ePlayTyp.WenzDu ||
                    typ1 == ePlayTyp.GeierDu)
                {
                    retValue = true;
                }
                break;
            case ePlayTyp.Rufspiel:
                // Rufspiel is the lowest ranked main level here: every other main level except
                // Ramsch and Hochzeit beats it.
                if (typ1 == ePlayTyp.Sie ||
                    typ1 == ePlayTyp.Solo ||
                    typ1 == ePlayTyp.Wenz ||
                    typ1 == ePlayTyp.Geier ||
                    typ1 == ePlayTyp.SoloDu ||
                    typ1 == ePlayTyp.WenzDu ||
                    typ1 == ePlayTyp.GeierDu)
                {
                    retValue = true;
                }
                break;
        }

        // Unless typ1 is Sie, this is false for any typ2 without a case, for example SoloDu, Sie,
        // Ramsch, Hochzeit or any suit variant.
        return retValue;
    }

    /// <summary>
    /// Gibt die Beschreibung der Reizung (Ansagung) in der eingestellten Sprache zurück.
    /// </summary>
    public static string GetDesc(ePlayTyp playType, bool onlyShortDescription = false)
    {
        // An empty value means "no localized text yet" and drives the fallback test below.
        string retValue = string.Empty;


        // The checks run in sequence, so if both language checks were true, English would win. An
        // empty result from either helper falls through to the German texts below.
        if (language.IsBavarian())
        {
            // onlyShortDescription is passed through, but only the dialect helper reads it.
            retValue = GetDescBavarian(playType, onlyShortDescription);

        }

        // Not an else-if, so this check runs even after a dialect text was found and can replace
        // it.
        if (language.IsEnglish())
        {
            retValue = GetDescEnglish(playType, onlyShortDescription);
        }

        // Both helpers return empty only for undefiniert, and the German switch also leaves
        // undefiniert empty. So undefiniert gives an empty text in every language, and every other
        // value gives a non-empty one.
        if (!string.IsNullOrEmpty(retValue))
        {
            return retValue;
        }

        // German fallback texts. undefiniert leaves the result empty, and any other unlisted value
        // shows the enum name.
        switch (playType)
        {
            // The "möchte" texts label the AuchSpielen requests and are the same in all three text
            // tables.
            case ePlayTyp.AuchSpielenWenz:
                retValue = "möchte Wenz";
                break;

            // The Du requests add " Du" to the text for the plain request, for example "möchte
            // Wenz" and "möchte Wenz Du".
            case ePlayTyp.AuchSpielenWenzDu:
                retValue = "möchte Wenz Du";
                break;

            case ePlayTyp.AuchSpielenGeier:
                retValue = "möchte Geier";
                break;

            case ePlayTyp.AuchSpielenGeierDu:
                retValue = "möchte Geier Du";
                break;

            case ePlayTyp.AuchSpielenSolo:
                retValue = "möchte Solo";
                break;

            case ePlayTyp.AuchSpielenSoloDu:
                retValue = "möchte Solo Du";
                break;

            case ePlayTyp.AuchSpielen:
                retValue = "Auch spielen!";
                break;

            case ePlayTyp.Weiter:
                retValue = "Weiter";
                break;

            case ePlayTyp.EichelSolo:
                retValue = "Eichel Solo";
                break;

            case ePlayTyp.GrünSolo:
                retValue = "Grün Solo";
                break;

            case ePlayTyp.HerzSolo:
                retValue = "Herz Solo";
                break;

            case ePlayTyp.SchellenSolo:
                retValue = "Schellen Solo";
                break;

            case ePlayTyp.WenzDu:
                retValue = "Wenz Du";
                break;
            // DeutscherWenzDu intentionally shows the same text as the plain WenzDu.
            case ePlayTyp.DeutscherWenzDu:
                retValue = "Wenz Du";
                break;
            case ePlayTyp.EichelWenzDu:
                retValue = "Eichelwenz Du";
                break;

            case ePlayTyp.GrünWenzDu:
                retValue = "Grünwenz Du";
                break;

            case ePlayTyp.HerzWenzDu:
                retValue = "Herzwenz Du";
                break;

            case ePlayTyp.SchellenWenzDu:
                retValue = "Schellenwenz Du";
                break;

            // Only the Deutscher variants use a separate word here. The suit Wenz and Geier
            // variants join the suit name and the game into one word.
            case ePlayTyp.DeutscherWenz:
                retValue = "Deutscher Wenz";
                break;
            case ePlayTyp.EichelWenz:
                retValue = "Eichelwenz";
                break;

            case ePlayTyp.GrünWenz:
                retValue = "Grünwenz";
                break;

            case ePlayTyp.HerzWenz:
                retValue = "Herzwenz";
                break;

            case ePlayTyp.SchellenWenz:
                retValue = "Schellenwenz";
                break;


            case ePlayTyp.GeierDu:
                retValue = "Geier Du";
                break;

            case ePlayTyp.DeutscherGeierDu:
                retValue = "Deutscher Geier Du";
                break;

            case ePlayTyp.EichelGeierDu:
                retValue = "Eichelgeier Du";
                break;
            case ePlayTyp.GrünGeierDu:
                retValue = "Grüngeier Du";
                break;
            case ePlayTyp.HerzGeierDu:
                retValue = "Herzgeier Du";
                break;
            case ePlayTyp.SchellenGeierDu:
                retValue = "Schellengeier Du";
                break;

            case ePlayTyp.DeutscherGeier:
                retValue = "Deutscher Geier";
                break;

            case ePlayTyp.EichelGeier:
                retValue = "Eichelgeier";
                break;

            case ePlayTyp.GrünGeier:
                retValue = "Grüngeier";
                break;

            case ePlayTyp.HerzGeier:
                retValue = "Herzgeier";
                break;

            case ePlayTyp.SchellenGeier:
                retValue = "Schellengeier";
                break;

            // The three called-game texts end with a full stop, unlike the other entries.
            case ePlayTyp.MitDerAlten:
                retValue = "Mit der Alten.";
                break;

            case ePlayTyp.MitDerBlauen:
                retValue = "Mit der Blauen.";
                break;

            case ePlayTyp.MitDerSchellen:
                retValue = "Mit der Schellen.";
                break;

            // Leaving the result empty here, instead of using the default, keeps undefiniert from
            // showing its enum name.
            case ePlayTyp.undefiniert:
                break;

            case ePlayTyp.Sie:
                retValue = "Sie";
                break;
            case ePlayTyp.Solo:
                retValue = "Solo";
                break;

            // The Du solo texts add " Du" to the matching Solo text, for example "Eichel Solo" and
            // "Eichel Solo Du".
            case ePlayTyp.SoloDu:
                retValue = "Solo Du";
                break;

            case ePlayTyp.EichelSoloDu:
                retValue = "Eichel Solo Du";
                break;

            case ePlayTyp.GrünSoloDu:
                retValue = "Grün Solo Du";
                break;

            case ePlayTyp.HerzSoloDu:
                retValue = "Herz Solo Du";
                break;

            case ePlayTyp.SchellenSoloDu:
                retValue = "Schellen Solo Du";
                break;
            case ePlayTyp.Wenz:
                retValue = "Wenz";
                break;
            case ePlayTyp.Geier:
                retValue = "Geier";
                break;
            case ePlayTyp.Rufspiel:
                retValue = "Rufspiel";
                break;
            case ePlayTyp.Ramsch:
                retValue = "Ramsch";
                break;
            case ePlayTyp.Hochzeit:
                retValue = "Hochzeit";
                break;
            case ePlayTyp.Spielen:
                retValue = "spielen";
                break;
            default:
                retValue = playType.ToString();
                break;
        }

        return retValue;
    }

    /// <summary>
    /// Same texts as the German fallback. No case reads onlyShortDescription, and only undefiniert
    /// returns empty.
    /// </summary>
    private static string GetDescEnglish(ePlayTyp playType, bool onlyShortDescription)
    {
        string retValue = string.Empty;

        // Because every value except undefiniert gets a non-empty text, GetDesc's German fallback
        // is reached in English mode only for undefiniert.
        switch (playType)
        {
            case ePlayTyp.AuchSpielenWenz:
                retValue = "möchte Wenz";
                break;

            case ePlayTyp.AuchSpielenWenzDu:
                retValue = "möchte Wenz Du";
                break;

            case ePlayTyp.AuchSpielenGeier:
                retValue = "möchte Geier";
                break;

            case ePlayTyp.AuchSpielenGeierDu:
                retValue = "möchte Geier Du";
                break;

            case ePlayTyp.AuchSpielenSolo:
                retValue = "möchte Solo";
                break;

            case ePlayTyp.AuchSpielenSoloDu:
                retValue = "möchte Solo Du";
                break;

            case ePlayTyp.AuchSpielen:
                retValue = "Auch spielen!";
                break;

            case ePlayTyp.Weiter:
                retValue = "Weiter";
                break;

            case ePlayTyp.EichelSolo:
                retValue = "Eichel Solo";
                break;

            case ePlayTyp.GrünSolo:
                retValue = "Grün Solo";
                break;

            case ePlayTyp.HerzSolo:
                retValue = "Herz Solo";
                break;

            case ePlayTyp.SchellenSolo:
                retValue = "Schellen Solo";
                break;

            case ePlayTyp.WenzDu:
                retValue = "Wenz Du";
                break;
            case ePlayTyp.DeutscherWenzDu:
                retValue = "Wenz Du";
                break;
            case ePlayTyp.EichelWenzDu:
                retValue = "Eichelwenz Du";
                break;

            case ePlayTyp.GrünWenzDu:
                retValue = "Grünwenz Du";
                break;

            case ePlayTyp.HerzWenzDu:
                retValue = "Herzwenz Du";
                break;

            case ePlayTyp.SchellenWenzDu:
                retValue = "Schellenwenz Du";
                break;

            case ePlayTyp.DeutscherWenz:
                retValue = "Deutscher Wenz";
                break;
            case ePlayTyp.EichelWenz:
                retValue = "Eichelwenz";
                break;

            case ePlayTyp.GrünWenz:
                retValue = "Grünwenz";
                break;

            case ePlayTyp.HerzWenz:
                retValue = "Herzwenz";
                break;

            case ePlayTyp.SchellenWenz:
                retValue = "Schellenwenz";
                break;


            case ePlayTyp.GeierDu:
                retValue = "Geier Du";
                break;

            case ePlayTyp.DeutscherGeierDu:
                retValue = "Deutscher Geier Du";
                break;

            case ePlayTyp.EichelGeierDu:
                retValue = "Eichelgeier Du";
                break;
            case ePlayTyp.GrünGeierDu:
                retValue = "Grüngeier Du";
                break;

            case ePlayTyp.HerzGeierDu:
                retValue = "Herzgeier Du";
                break;

            case ePlayTyp.SchellenGeierDu:
                retValue = "Schellengeier Du";
                break;

            case ePlayTyp.DeutscherGeier:
                retValue = "Deutscher Geier";
                break;

            case ePlayTyp.EichelGeier:
                retValue = "Eichelgeier";
                break;

            case ePlayTyp.GrünGeier:
                retValue = "Grüngeier";
                break;

            case ePlayTyp.HerzGeier:
                retValue = "Herzgeier";
                break;

            case ePlayTyp.SchellenGeier:
                retValue = "Schellengeier";
                break;

            case ePlayTyp.MitDerAlten:
                retValue = "Mit der Alten.";
                break;

            case ePlayTyp.MitDerBlauen:
                retValue = "Mit der Blauen.";
                break;

            case ePlayTyp.MitDerSchellen:
                retValue = "Mit der Schellen.";
                break;

            case ePlayTyp.undefiniert:
                break;

            case ePlayTyp.Sie:
                retValue = "Sie";
                break;
            case ePlayTyp.Solo:
                retValue = "Solo";
                break;

            case ePlayTyp.SoloDu:
                retValue = "Solo Du";
                break;

            case ePlayTyp.EichelSoloDu:
                retValue = "Eichel Solo Du";
                break;

            case ePlayTyp.GrünSoloDu:
                retValue = "Grün Solo Du";
                break;

            case ePlayTyp.HerzSoloDu:
                retValue = "Herz Solo Du";
                break;

            case ePlayTyp.SchellenSoloDu:
                retValue = "Schellen Solo Du";
                break;
            case ePlayTyp.Wenz:
                retValue = "Wenz";
                break;
            case ePlayTyp.Geier:
                retValue = "Geier";
                break;
            case ePlayTyp.Rufspiel:
                retValue = "Rufspiel";
                break;
            case ePlayTyp.Ramsch:
                retValue = "Ramsch";
                break;
            case ePlayTyp.Hochzeit:
                retValue = "Hochzeit";
                break;
            case ePlayTyp.Spielen:
                retValue = "spielen";
                break;
            // Values without a case still get a non-empty name, so the GetDesc fallback is not
            // reached for them.
            default:
                retValue = playType.ToString();
                break;
        }

        return retValue;
    }

    /// <summary>
    /// Dialect texts. Where onlyShortDescription is true, a fixed short form is returned instead of
    /// a random variant, so the output is stable.
    /// </summary>
    private static string GetDescBavarian(ePlayTyp playType, bool onlyShortDescription)
    {
        // Entries without dialect forms reuse the German texts. The result is non-empty for every
        // value but undefiniert, so GetDesc falls back to German only for undefiniert.
        string retValue = string.Empty;
        switch (playType)
        {
            case ePlayTyp.AuchSpielenWenz:
                retValue = "möchte Wenz";
                break;

            case ePlayTyp.AuchSpielenWenzDu:
                retValue = "möchte Wenz Du";
                break;

            case ePlayTyp.AuchSpielenGeier:
                retValue = "möchte Geier";
                break;

            case ePlayTyp.AuchSpielenGeierDu:
                retValue = "möchte Geier Du";
                break;

            case ePlayTyp.AuchSpielenSolo:
                retValue = "möchte Solo";
                break;

            case ePlayTyp.AuchSpielenSoloDu:
                retValue = "möchte Solo Du";
                break;

            // This case ignores onlyShortDescription, so even short output can vary here.
            case ePlayTyp.AuchSpielen:
                // Returns one of the listed phrases at random, so repeated calls for the same type
                // can give different texts.
                retValue = GetRandom("Auch spielen", "I dad a");
                break;

            case ePlayTyp.Weiter:
                // Weiter also ignores onlyShortDescription and picks one of eight phrases, each
                // with a chance of 1/8.
                retValue = GetRandom("mog ned", "weida", "i ned", "weg", "weit weg", "weiter", "hob nix", "naaaa");
                break;

            case ePlayTyp.EichelSolo:
                // With onlyShortDescription set, the suit solo shows its plain name, the same text
                // as in the German table.
                if (onlyShortDescription)
                {
                    retValue = "Eichel Solo";
                }
                else
                {
                    retValue = GetRandom("Eichel Solo", "Oache sticht");
                }
                break;

            case ePlayTyp.GrünSolo:
                if (onlyShortDescription)
                {
                    retValue = "Grün Solo";
                }
                else
                {
                    retValue = GetRandom("Grün Solo", "Gras sticht");
                }
                break;

            case ePlayTyp.HerzSolo:
                if (onlyShortDescription)
                {
                    retValue = "Herz Solo";
                }
                else
                {
                    // Four variants here, so each appears with a chance of 1/4 when no short form
                    // is asked for.
                    retValue = GetRandom("Herz Solo", "Herz sticht", "Mit der Rot’n", "Herzlich lacht d' Tante");
                }
                break;

            case ePlayTyp.SchellenSolo:
                if (onlyShortDescription)
                {
                    retValue = "Schellen Solo";
                }
                else
                {
                    retValue = GetRandom("Schellen Solo", "Schelle stich");
                }
                break;

            // The Du and suit Wenz and Geier variants have no random variants and keep the German
            // texts whatever the flag.
            case ePlayTyp.WenzDu:
                retValue = "Wenz Du";
                break;
            case ePlayTyp.DeutscherWenzDu:
                retValue = "Wenz Du";
                break;
            case ePlayTyp.EichelWenzDu:
                retValue = "Eichelwenz Du";
                break;

            case ePlayTyp.GrünWenzDu:
                retValue = "Grünwenz Du";
                break;

            case ePlayTyp.HerzWenzDu:
                retValue = "Herzwenz Du";
                break;

            case ePlayTyp.SchellenWenzDu:
                retValue = "Schellenwenz Du";
                break;

            case ePlayTyp.DeutscherWenz:
                // Only the plain Deutscher Wenz gets a dialect spelling. The Deutscher Du and
                // Geier variants keep the German texts.
                retValue = "Deitscha Wenz";
                break;
            case ePlayTyp.EichelWenz:
                retValue = "Eichelwenz";
                break;

            case ePlayTyp.GrünWenz:
                retValue = "Grünwenz";
                break;

            case ePlayTyp.HerzWenz:
                retValue = "Herzwenz";
                break;

            case ePlayTyp.SchellenWenz:
                retValue = "Schellenwenz";
                break;


            case ePlayTyp.GeierDu:
                retValue = "Geier Du";
                break;

            case ePlayTyp.DeutscherGeierDu:
                retValue = "Deutscher Geier Du";
                break;

            case ePlayTyp.EichelGeierDu:
                retValue = "Eichelgeier Du";
                break;
            case ePlayTyp.GrünGeierDu:
                retValue = "Grüngeier Du";
                break;

            case ePlayTyp.HerzGeierDu:
                retValue = "Herzgeier Du";
                break;

            case ePlayTyp.SchellenGeierDu:
                retValue = "Schellengeier Du";
                break;

            case ePlayTyp.DeutscherGeier:
                retValue = "Deutscher Geier";
                break;

            case ePlayTyp.EichelGeier:
                retValue = "Eichelgeier";
                break;

            case ePlayTyp.GrünGeier:
                retValue = "Grüngeier";
                break;

            case ePlayTyp.HerzGeier:
                retValue = "Herzgeier";
                break;

            case ePlayTyp.SchellenGeier:
                retValue = "Schellengeier";
                break;

            case ePlayTyp.MitDerAlten:
                if (onlyShortDescription)
                {
                    // The short form is "Eichel-Sau" rather than the German "Mit der Alten." text,
                    // so short and long output differ in wording, not only in randomness.
                    retValue = "Eichel-Sau";
                }
                else
                {
                    // Some variants begin with a space so that they read as a continuation after
                    // the player name.
                    retValue = GetRandom("Mit da Oid'n", "Eichel-Sau", "Oide mach an Buckl", "Waldschnepfe", "Waldsau", " mit da Oidn is ka Sünd");
                }
                break;

            case ePlayTyp.MitDerBlauen:
                if (onlyShortDescription)
                {
                    retValue = "Gras-Sau";
                }
                else
                {
                    // Six variants, each picked with a chance of 1/6.
                    retValue = GetRandom("Mit da Blauen", "Gras-Sau", "Blau-Sau", "d’ Blue Mary Lu", "Förster-Christl", "Bsufferne");
                }
                break;

            case ePlayTyp.MitDerSchellen:
                if (onlyShortDescription)
                {
                    retValue = "Schellen-Sau";
                }
                else
                {
                    // Ten variants, one of them starting with a space, each picked with a chance
                    // of 1/10.
                    retValue = GetRandom("Mit da Runden", "Schellen-Sau", "Kugel", "Pumpe", "Geldsau", "Hundsgfickte", "Schlass", "Schellige", " die wo die Bauern ’zammtreibt", "Kuglbäurin");
                }
                break;

            // Left empty, as in the other tables, so GetDesc then falls through to its German
            // switch, which also gives an empty text.
            case ePlayTyp.undefiniert:
                break;

            case ePlayTyp.Sie:
                retValue = "Sie";
                break;
            case ePlayTyp.Solo:
                retValue = "Solo";
                break;

            case ePlayTyp.SoloDu:
                retValue = "Solo Du";
                break;

            case ePlayTyp.EichelSoloDu:
                retValue = "Eichel Solo Du";
                break;

            case ePlayTyp.GrünSoloDu:
                retValue = "Grün Solo Du";
                break;

            case ePlayTyp.HerzSoloDu:
                retValue = "Herz Solo Du";
                break;

            case ePlayTyp.SchellenSoloDu:
                retValue = "Schellen Solo Du";
                break;
            case ePlayTyp.Wenz:
                retValue = "Wenz";
                break;
            case ePlayTyp.Geier:
                retValue = "Geier";
                break;
            case ePlayTyp.Rufspiel:
                // Among the ranked main levels, only Rufspiel gets a dialect name. The others keep
                // their German names.
                retValue = "Ruafspui";
                break;
            case ePlayTyp.Ramsch:
                retValue = "Ramsch";
                break;
            case ePlayTyp.Hochzeit:
                retValue = "Hochzeit";
                break;
            case ePlayTyp.Spielen:
                // Spielen is random even when onlyShortDescription is true, because this case does
                // not read the flag.
                retValue = GetRandom("spuin", "I dad", "I mog spuin", "daad scho", "i spui", "Spieletto");
                break;
            default:
                retValue = playType.ToString();
                break;
        }

        return retValue;
    }

    /// <summary>
    /// Picks one argument with equal chance. The upper bound texte.Length is exclusive, so the
    /// index stays in range. An empty array would throw.
    /// </summary>
    private static string GetRandom(params string[] texte)
    {

        // Uses the shared Random through UnitTestHelper.GetRandom(min, max). With three texts the
        // index is 0, 1 or 2.
        return texte[Assets.scripts.bl.core.UnitTestHelper.GetRandom(0, texte.Length)];
    }

    /// <summary>
    /// Gives the trump count for a game. It first maps the type to its main level so that suit and
    /// Du variants share one rule, then applies an override for the exact type.
    /// </summary>
    internal static int GetAmountOfTrump(ePlayTyp playTyp)
    {
        // Default for Solo, Rufspiel and all other types is 14 trumps. Wenz/Geier types, including
        // their Du and suit variants (via the main level), have 11.
        int retValue = 14;

        // Example: HerzWenzDu maps to WenzDu and gives 11, while EichelSolo maps to Solo and keeps
        // 14.
        ePlayTyp mainLevel = GetMainLevel(playTyp);

        // Only these four main levels lower the count. Rufspiel, Solo, SoloDu and Sie keep the 14.
        if (mainLevel == ePlayTyp.Wenz || mainLevel == ePlayTyp.Geier ||
            mainLevel == ePlayTyp.WenzDu || mainLevel == ePlayTyp.GeierDu)
        {
            retValue = 11;
        }

        // Checked after the main-level rule, so the "Deutscher" variants override the 11 with 4.
        if (playTyp == ePlayTyp.DeutscherWenz || playTyp == ePlayTyp.DeutscherGeier ||
            playTyp == ePlayTyp.DeutscherWenzDu || playTyp == ePlayTyp.DeutscherGeierDu)
        {
            // Example: DeutscherGeierDu first gets 11 through GeierDu and then 4 here.
            retValue = 4;
        }

        // Values that are not games, such as Weiter or undefiniert, also return 14, because
        // nothing lowers the default for them.
        return retValue;
    }

    /// <summary>
    /// Only the suit-specific and "Deutscher" Du variants count. The main levels SoloDu, WenzDu,
    /// GeierDu and the AuchSpielen...Du requests return false.
    /// </summary>
    internal static bool IsDu(ePlayTyp playTyp)
    {
        // Fourteen exact comparisons: five Wenz Du, five Geier Du and four Solo Du variants. Each
        // of them maps to SoloDu, WenzDu or GeierDu in GetMainLevel, which is what the matching
        // GetSubLevel lists return.
        return playTyp.Equals(ePlayTyp.DeutscherWenzDu) ||
                                playTyp.Equals(ePlayTyp.HerzWenzDu) ||
                                playTyp.Equals(ePlayTyp.EichelWenzDu) ||
                                playTyp.Equals(ePlayTyp.SchellenWenzDu) ||
                                playTyp.Equals(ePlayTyp.GrünWenzDu) ||
                                playTyp.Equals(ePlayTyp.DeutscherGeierDu) ||
                                playTyp.Equals(ePlayTyp.HerzGeierDu) ||
                                playTyp.Equals(ePlayTyp.EichelGeierDu) ||
                                playTyp.Equals(ePlayTyp.SchellenGeierDu) ||
                                playTyp.Equals(ePlayTyp.GrünGeierDu) ||
                                playTyp.Equals(ePlayTyp.HerzSoloDu) ||
                                playTyp.Equals(ePlayTyp.EichelSoloDu) ||
                                playTyp.Equals(ePlayTyp.SchellenSoloDu) ||
                                playTyp.Equals(ePlayTyp.GrünSoloDu);
    }
}
