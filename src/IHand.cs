using System;
using System.Collections.Generic;

/// <summary>
/// Interface für eine Kartenhand.
/// </summary>
public interface IHand
{
    /// <summary>
    /// Number of cards the hand currently holds; it goes down as cards are removed.
    /// </summary>
    int CurrentCards { get; }

    /// <summary>
    /// Fügt eine Spielkarte hinzu.
    /// </summary>
    /// <param name="card">Die Spielkarte. <see cref="ICard"/></param>
    void AddCard(ICard card);

    /// <summary>
    /// ENtfernt eine Spielkarte aus der Kartenhand.
    /// </summary>
    /// <param name="card">Die Spielkarte. <see cref="ICard"/></param>
    bool RemoveCard(ICard card);

    /// <summary>
    /// Liefert eine Spielkarte über ihren Index.
    /// </summary>
    /// <param name="nIndex">Der Index.</param>
    /// <returns>Die Spielkarte. <see cref="ICard"/></returns>
    ICard GetCard(int nIndex);

    /// <summary>
    /// Liefert alle Spielkarten dieser Kartenhand.
    /// </summary>
    /// <returns>Liste der Spielkarten. <see cref="ICard"/></returns>
    IEnumerable<ICard> GetCards();

    /// <summary>
    /// Returns only the cards for which the selector gives true; the overload without a selector
    /// returns all cards.
    /// </summary>
    IEnumerable<ICard> GetCards(Func<ICard, bool> selector);

    /// <summary>
    /// Ermittelt anhand der Karte ob die Karte auf der Hand ist.
    /// </summary>
    /// <param name="card">Der Kartentyp <see cref="ePlayTyp"/></param>
    /// <param name="color">Die Kartenfarbe. <see cref="ePlayTyp"/></param>
    /// <returns>Liefert true, wenn die Karte auf der Hand ist.</returns>
    bool HadCard(eCardType card, eCardColor color);

    /// <summary>
    /// Ermittelt die Anzahl der Karten eines bestimmten Typs. <remarks>Beispiel: Anzahl der Asse auf der Hand.</remarks>
    /// </summary>
    /// <param name="card">Der Kartentyp. <see cref="ePlayTyp"/></param>
    /// <returns>Liefert die Anzahl der Karten eines bestimmten Typs.</returns>
    int GetAmount(eCardType card);

    /// <summary>
    /// Ermittelt die Anzahl der Karten einer bestimmten Farbe bzw. Trumpfkarten (Ober, Unter)
    /// </summary>
    /// <param name="color">Die Kartenfarbe <see cref="ePlayTyp"/></param>
    /// <param name="bWithOber">Ob die Karte auch ein Ober ist.</param>
    /// <param name="bWithUnter">Ob die Karte auch ein Unter ist.</param>
    /// <returns>Liefert die Anzahl der Karten der Kartenfarbe bzw. falls Trumpffarbe angegeben bzw. die Karte ein Ober oder Unter ist.</returns>
    int GetAmountColor(eCardColor color, bool bWithOber = false, bool bWithUnter = false);

    /// <summary>
    /// Ermittelt ob der Spieler eine bestimmte Spielkarte auf der Hand hat.
    /// </summary>
    /// <param name="card">Der Kartentyp <see cref="ePlayTyp"/></param>
    /// <param name="color">Die Kartenfarbe <see cref="ePlayTyp"/></param>
    /// <returns>Liefert true wenn der Spieler die Karte hat.</returns>
    bool HasCard(eCardType card, eCardColor color);

    /// <summary>
    /// Sortiert die Karten nach dem Spieltyp.
    /// </summary>
    void Sort(ePlayTyp typ);

    /// <summary>
    /// Gets the card.
    /// </summary>
    /// <param name="card">The card.</param>
    /// <param name="color">The color.</param>
    /// <returns></returns>
    ICard GetCard(eCardType card, eCardColor color);
}
