/// <summary>
/// Interface f黵 eine Spielkarte.
/// </summary>
public interface ICard
{
    /// <summary>
    /// Ruft den Kartentypen der Karte ab.
    /// </summary>
    /// <value>
    /// Der Kartentyp. <see cref="eCardType"/>
    /// </value>
    eCardType Cardtype { get; } 

    /// <summary>
    /// Ruft die Kartenfarbe ab.
    /// </summary>
    /// <value>
    /// Die Kartenfarbe. <see cref="eCardColor"/>
    /// </value>
    eCardColor Color { get; }

    /// <summary>
    /// Ruft den Kartenwert ab.<remarks>Das ist der Wert der Karte laut Regelbuch.</remarks>
    /// </summary>
    /// <value>
    /// Der Kartenwert.
    /// </value>
    int CardValue { get; }


    /// <summary>
    /// Ruft den Trumpfwert der Karte ab. <remarks>Der Trumpfwert ist abh辽gig vom aktuellen Spiel</remarks>
    /// </summary>
    /// <value>
    /// Der Trumpfwert der Karte.
    /// </value>
    int TrumpValue { get; }


    /// <summary>
    /// Legt den Trumpfwert der Karte fest.
    /// </summary>
    /// <param name="playType">Spieltyp. <see cref="ePlayTyp"/></param>
    /// <remarks>Legt den Trumpfwert der Karte fest. </remarks>
    void SetCardTrumpValue(ePlayTyp playType);
}
