using System.Collections.Generic;

/// <summary>
/// Interface zur Erstellung von Intelligenz bzw. Glaskugelfunktionen für den Computer.
/// </summary>
public interface IPlayAdvisor
{
    /// <summary>
    /// Ruft den Spielerlevel des Computers ab bzw. legt ihn fest.
    /// </summary>
    /// <value>Der Level. <see cref="ePlayerLevel"/></value>
    ePlayerLevel PlayerLevel { get; set; }

    /// <summary>
    /// Ruft den zuletzt ermittelten Spieltyp ab.
    /// </summary>
    /// <value>
    /// Der Spieltyp. <see cref="ePlayTyp"/>
    /// </value>
    ePlayTyp PlayTyp { get; }

    /// <summary>
    /// Ermittelt den nächsten Spieltyp anhand der Kartenhand des Spieler.
    /// </summary>
    /// <param name="hand">Die Kartenhand. <see cref="IHand"/></param>
    /// <param name="allowedPlayTypes">Liste der erlaubten Spieltypen. <see cref="ePlayTyp"/></param>
    /// <param name="playPosition">Position der Kartenausgabe. <see cref="ePlayPosition"/></param>
    /// <returns>Gibt den empfohlenen Spieltyp zurück. <see cref="ePlayTyp"/></returns>
    ePlayTyp GetPlay(IHand hand, List<ePlayTyp> allowedPlayTypes, ePlayPosition playPosition);
}
