/*
 * Tracks one player's cards in two lists: the cards still held, and every card ever added. AddCard
 * writes to both lists, but RemoveCard only shrinks the held list, so HadCard can still report a
 * card after it has been played. The query methods read only the held list. Sort rebuilds the held
 * list in display order for a given play type: trump Ober and/or Unter first, then each colour
 * group in rank order. Some play types leave the order unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Die Hand ist e Außlese aus dem eigentlichen Deck.
/// </summary>
public class Hand : IHand {
    /// <summary>
    /// These are the cards currently held. Their order matters to GetCard(int), and Sort rewrites
    /// it.
    /// </summary>
    private readonly List<ICard> _cards = new List<ICard>();
    /// <summary>
    /// This list receives every added card and never shrinks in this class. Only HadCard reads it.
    /// </summary>
    private readonly List<ICard> _playcards = new List<ICard>();

    public Hand() {
    }

    public int CurrentCards => _cards.Count;

    private List<ICard> Cards => _cards;

    /// <summary>
    /// Gibt die Karte zurück die an stelle x in der Aktive-Karten Liste liegt.
    /// Wenn die Aktive Karten < die Angegebene Indexstelle hat, dann wird null zurückgegeben.
    /// </summary>
    public ICard GetCard(int nIndex) {
        // Only the upper bound is checked. With 3 cards, index 2 returns the last card and index 3
        // returns null, while a negative index reaches the array access and throws
        // IndexOutOfRangeException.
        ICard ic = null;
        if (Cards.Count > nIndex) {
            // ToArray copies the whole list on every call just to index into it.
            ic = Cards.ToArray()[nIndex];
        }
        return ic;
    }

    /// <summary>
    /// Gibt die Karte mit dem angegebenen Kartentyp und der Farbe aus der Aktive-Karten Liste zurück.
    /// Wenn diese Karte nicht vorhanden ist, dann wird null zurückgegeben.
    /// </summary>
    /// <param name="card">Die Kartentype die uns intressiert</param>
    /// <param name="color">und seine Farbe</param>
    public ICard GetCard(eCardType card, eCardColor color) {
        // Returns the first match in the current order, or null if the hand lacks that card.
        return Cards.FirstOrDefault(item => item.Cardtype == card && item.Color == color);
    }

    public int GetAmount(eCardType cardType) {
        // Counts matching cards across all colours in the held list only.
        return Cards.Count(c => c.Cardtype == cardType);
    }

    /// <summary>
    /// Ober and Unter of the colour are left out unless their flag is set. For example, with Herz
    /// Ass, Herz Ober and Herz Unter in hand, (Herz, false, false) gives 1, (Herz, true, false)
    /// gives 2, and (Herz, true, true) gives 3.
    /// </summary>
    public int GetAmountColor(eCardColor color, bool bWithOber, bool bWithUnter) {
        return
            Cards.Count(
                card =>
                    card.Color == color && (bWithOber || card.Cardtype != eCardType.Ober) &&
                    (bWithUnter || card.Cardtype != eCardType.Unter));
    }

    /// <summary>
    /// Looks only at cards still held. HadCard also covers cards that were already removed.
    /// </summary>
    public bool HasCard(eCardType card, eCardColor color) {
        return Cards.Any(item => item.Cardtype == card && item.Color == color);
    }

    /// <summary>
    /// Diese Methode sortiert die vorhandenen Karten nach Ihren Farbengruppen.
    /// </summary>
    public void Sort(ePlayTyp typ) {
        // The helpers look up each type and colour in the unchanged held list and append any found
        // card here. The held list is replaced only after all lookups are done.
        var sortedList = new List<ICard>();

        switch (typ) {
            case ePlayTyp.undefiniert:
                break;

            // For solo types, Ober come first, then Unter, then the named colour, then the rest.
            // The colour groups use the default flags, so Ober and Unter are not listed twice.
            case ePlayTyp.EichelSolo:
            case ePlayTyp.EichelSoloDu:
                SortCardsOber(sortedList);
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Eichel);
                SortCardsColor(sortedList, eCardColor.Herz);
                SortCardsColor(sortedList, eCardColor.Grün);
                SortCardsColor(sortedList, eCardColor.Schellen);
                break;

            case ePlayTyp.GrünSolo:
            case ePlayTyp.GrünSoloDu:
                SortCardsOber(sortedList);
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Grün);
                SortCardsColor(sortedList, eCardColor.Herz);
                SortCardsColor(sortedList, eCardColor.Eichel);
                SortCardsColor(sortedList, eCardColor.Schellen);
                break;

            case ePlayTyp.SchellenSolo:
            case ePlayTyp.SchellenSoloDu:
                SortCardsOber(sortedList);
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Schellen);
                SortCardsColor(sortedList, eCardColor.Herz);
                SortCardsColor(sortedList, eCardColor.Eichel);
                SortCardsColor(sortedList, eCardColor.Grün);
                break;

            // For Geier types only the Ober are pulled to the front. The Unter stay inside their
            // colour group because withUnter is true there.
            case ePlayTyp.Geier:
            case ePlayTyp.DeutscherGeier:
            case ePlayTyp.GeierDu:
            case ePlayTyp.DeutscherGeierDu:
                SortCardsOber(sortedList);
                SortCardsColor(sortedList, eCardColor.Herz, false, true);
                SortCardsColor(sortedList, eCardColor.Eichel, false, true);
                SortCardsColor(sortedList, eCardColor.Grün, false, true);
                SortCardsColor(sortedList, eCardColor.Schellen, false, true);
                break;

            case ePlayTyp.EichelGeier:
            case ePlayTyp.EichelGeierDu:
                SortCardsOber(sortedList);
                SortCardsColor(sortedList, eCardColor.Eichel, false, true);
                SortCardsColor(sortedList, eCardColor.Herz, false, true);
                SortCardsColor(sortedList, eCardColor.Grün, false, true);
                SortCardsColor(sortedList, eCardColor.Schellen, false, true);
                break;

            case ePlayTyp.GrünGeier:
            case ePlayTyp.GrünGeierDu:
                SortCardsOber(sortedList);
                SortCardsColor(sortedList, eCardColor.Grün, false, true);
                SortCardsColor(sortedList, eCardColor.Herz, false, true);
                SortCardsColor(sortedList, eCardColor.Eichel, false, true);
                SortCardsColor(sortedList, eCardColor.Schellen, false, true);
                break;

            case ePlayTyp.HerzGeier:
            case ePlayTyp.HerzGeierDu:
                SortCardsOber(sortedList);
                SortCardsColor(sortedList, eCardColor.Herz, false, true);
                SortCardsColor(sortedList, eCardColor.Eichel, false, true);
                SortCardsColor(sortedList, eCardColor.Grün, false, true);
                SortCardsColor(sortedList, eCardColor.Schellen, false, true);
                break;

            case ePlayTyp.SchellenGeier:
            case ePlayTyp.SchellenGeierDu:
                SortCardsOber(sortedList);
                SortCardsColor(sortedList, eCardColor.Schellen, false, true);
                SortCardsColor(sortedList, eCardColor.Herz, false, true);
                SortCardsColor(sortedList, eCardColor.Eichel, false, true);
                SortCardsColor(sortedList, eCardColor.Grün, false, true);
                break;

            // For Wenz types only the Unter are pulled to the front. The Ober stay inside their
            // colour group because withOber is true there.
            case ePlayTyp.Wenz:
            case ePlayTyp.DeutscherWenz:
            case ePlayTyp.WenzDu:
            case ePlayTyp.DeutscherWenzDu:
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Herz, true, false);
                SortCardsColor(sortedList, eCardColor.Eichel, true, false);
                SortCardsColor(sortedList, eCardColor.Grün, true, false);
                SortCardsColor(sortedList, eCardColor.Schellen, true, false);
                break;

            case ePlayTyp.EichelWenz:
            case ePlayTyp.EichelWenzDu:
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Eichel, true, false);
                SortCardsColor(sortedList, eCardColor.Herz, true, false);
                SortCardsColor(sortedList, eCardColor.Grün, true, false);
                SortCardsColor(sortedList, eCardColor.Schellen, true, false);
                break;

            case ePlayTyp.GrünWenz:
            case ePlayTyp.GrünWenzDu:
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Grün, true, false);
                SortCardsColor(sortedList, eCardColor.Herz, true, false);
                SortCardsColor(sortedList, eCardColor.Eichel, true, false);
                SortCardsColor(sortedList, eCardColor.Schellen, true, false);
                break;

            case ePlayTyp.HerzWenz:
            case ePlayTyp.HerzWenzDu:
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Herz, true, false);
                SortCardsColor(sortedList, eCardColor.Eichel, true, false);
                SortCardsColor(sortedList, eCardColor.Grün, true, false);
                SortCardsColor(sortedList, eCardColor.Schellen, true, false);
                break;

            case ePlayTyp.SchellenWenz:
            case ePlayTyp.SchellenWenzDu:
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Schellen, true, false);
                SortCardsColor(sortedList, eCardColor.Herz, true, false);
                SortCardsColor(sortedList, eCardColor.Eichel, true, false);
                SortCardsColor(sortedList, eCardColor.Grün, true, false);
                break;

            // These types use the same trump block as the solos, with Herz as the first colour
            // group.
            case ePlayTyp.Sie:
            case ePlayTyp.Solo:
            case ePlayTyp.HerzSolo:
            case ePlayTyp.SoloDu:
            case ePlayTyp.HerzSoloDu:
            case ePlayTyp.Rufspiel:
            case ePlayTyp.MitDerAlten:
            case ePlayTyp.MitDerBlauen:
            case ePlayTyp.MitDerSchellen:
                SortCardsOber(sortedList);
                SortCardsUnter(sortedList);
                SortCardsColor(sortedList, eCardColor.Herz);
                SortCardsColor(sortedList, eCardColor.Eichel);
                SortCardsColor(sortedList, eCardColor.Grün);
                SortCardsColor(sortedList, eCardColor.Schellen);
                break;

            // Ramsch, Hochzeit, Weiter, undefiniert and any unlisted type add nothing here, so the
            // early return below keeps the current order.
            case ePlayTyp.Ramsch:
                break;

            case ePlayTyp.Hochzeit:
                break;

            case ePlayTyp.Weiter:
                break;

            default:
                break;
        }

        // An empty result means either a play type with no ordering or an empty hand. In both
        // cases the held list is left untouched.
        if (sortedList.Count == 0) {
            return;
        }

        // This assumes each type and colour pair appears at most once. The lookups fetch only the
        // first match, and any card not appended to sortedList is not re-added after the Clear.
        Cards.Clear();
        foreach (var card in sortedList) {
            Cards.Add(card);
        }
    }

    /// <summary>
    /// Appends one colour in the fixed order Ass, Zehner, König, optional Ober, optional Unter,
    /// Neuner, Achter, Siebener. For example, Herz with withUnter set and Herz Siebener, Ass and
    /// Unter in hand appends Ass, Unter, Siebener. The return value is the last lookup, which is
    /// the Siebener or null.
    /// </summary>
    private ICard SortCardsColor(List<ICard> sortedList, eCardColor color, bool withOber = false,
        bool withUnter = false) {
        var crd = GetCard(eCardType.Ass, color);
        // Ass
        if (crd != null) {
            sortedList.Add(crd);
        }

        // Zehner
        crd = GetCard(eCardType.Zehner, color);
        if (crd != null) {
            sortedList.Add(crd);
        }

        // König
        crd = GetCard(eCardType.König, color);
        if (crd != null) {
            sortedList.Add(crd);
        }

        // Ober
        crd = GetCard(eCardType.Ober, color);
        if (withOber && crd != null) {
            sortedList.Add(crd);
        }

        // Unter
        crd = GetCard(eCardType.Unter, color);
        if (withUnter && crd != null) {
            sortedList.Add(crd);
        }

        // Neuner
        crd = GetCard(eCardType.Neuner, color);
        if (crd != null) {
            sortedList.Add(crd);
        }

        // Achter
        crd = GetCard(eCardType.Achter, color);
        if (crd != null) {
            sortedList.Add(crd);
        }

        // Siebener
        crd = GetCard(eCardType.Siebener, color);
        if (crd != null) {
            sortedList.Add(crd);
        }
        return crd;
    }

    /// <summary>
    /// Appends the Unter in the order Eichel, Grün, Herz, Schellen. It returns the last lookup,
    /// which is the Schellen Unter or null.
    /// </summary>
    private ICard SortCardsUnter(List<ICard> sortedList) {
        var crd = GetCard(eCardType.Unter, eCardColor.Eichel);
        // Unter
        if (crd != null) {
            sortedList.Add(crd);
        }
        crd = GetCard(eCardType.Unter, eCardColor.Grün);
        if (crd != null) {
            sortedList.Add(crd);
        }
        crd = GetCard(eCardType.Unter, eCardColor.Herz);
        if (crd != null) {
            sortedList.Add(crd);
        }
        crd = GetCard(eCardType.Unter, eCardColor.Schellen);
        if (crd != null) {
            sortedList.Add(crd);
        }
        return crd;
    }

    /// <summary>
    /// Appends the Ober in the same colour order as the Unter.
    /// </summary>
    private ICard SortCardsOber(List<ICard> sortedList) {
        var crd = GetCard(eCardType.Ober, eCardColor.Eichel);
        // Ober
        if (crd != null) {
            sortedList.Add(crd);
        }
        crd = GetCard(eCardType.Ober, eCardColor.Grün);
        if (crd != null) {
            sortedList.Add(crd);
        }
        crd = GetCard(eCardType.Ober, eCardColor.Herz);
        if (crd != null) {
            sortedList.Add(crd);
        }
        crd = GetCard(eCardType.Ober, eCardColor.Schellen);
        if (crd != null) {
            sortedList.Add(crd);
        }
        return crd;
    }

    #region IHand Members

    /// <summary>
    /// Reads the list of every added card, so this is still true after the card has gone through
    /// RemoveCard.
    /// </summary>
    public bool HadCard(eCardType card, eCardColor color) {
        return _playcards.Any(item => item.Cardtype == card && item.Color == color);
    }

    /// <summary>
    /// Add Karte in die Hand
    /// </summary>
    public void AddCard(ICard card) {
        // Adding a card does not check for duplicates. The same card goes into both lists.
        _cards.Add(card);
        _playcards.Add(card);
    }

    /// <summary>
    /// Eine Karte aus Hand entfernen
    /// </summary>
    public bool RemoveCard(ICard card) {
        // Removes the first matching occurrence from the held list only and returns false if the
        // card is not there. The history list keeps the card.
        return _cards.Remove(card);
    }

    /// <summary>
    /// Gibt die Kartenliste zurück
    /// </summary>
    public IEnumerable<ICard> GetCards() {
        // Returns the live list rather than a copy. Callers see later changes, and enumerating it
        // while AddCard, RemoveCard or Sort runs throws InvalidOperationException.
        return Cards;
    }

    /// <summary>
    /// Gibt eine gefilterte Kartenliste zurück
    /// </summary>
    public IEnumerable<ICard> GetCards(Func<ICard, bool> selector) {
        // ToList takes a snapshot, so later changes to the hand do not affect the returned
        // sequence.
        return Cards.Where(selector).ToList();
    }

    #endregion
}
