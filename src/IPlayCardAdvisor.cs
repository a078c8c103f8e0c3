using System.Collections.Generic;

/// <summary>
/// Interface für die Kartenspielezuordnung bzw. die Ermittlung der nächsten Karten durch den Computer.
/// </summary>
public interface IPlayCardAdvisor
{
    /// <summary>
    /// Ruft den Spielerlevel des Computers ab bzw. legt ihn fest.
    /// </summary>
    /// <value>Der Level. <see cref="ePlayerLevel"/></value>
    ePlayerLevel PlayerLevel { get; set; }

    /// <summary>
    /// Ruft die Spielantreten ab für die dieser Advisor zutrifft.
    /// </summary>
    List<ePlayTyp> PlayTyps { get; }

    /// <summary>
    /// Die Beschreibung der Kartenzuorndung.
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// Ruft die Wichtigkeit der Karte ab. Je höher um wichtiger wird das Glas betrachtet.
    /// </summary>
    /// <value>
    /// The wisdom.
    /// </value>
    uint Wisdom { get; }

    /// <summary>
    /// Liefert die entsprechende Spielkarte für die aktuelle Situation zurück.
    /// </summary>
    /// <param name="hand">Die Kartenhand. <see cref="IHand"/></param>
    /// <param name="play">Die Kartenansgabe. <see cref="IPlay"/></param>
    /// <param name="player">Der Spieler. <see cref="IPlayer"/></param>
    /// <param name="round">Die aktuelle Spielrunde. <see cref="IRound"/></param>
    /// <returns>Die Spielkarte des Computers. <see cref="ICard"/></returns>
    ICard GetPlayCard(IHand hand, IPlay play, IPlayer player, IRound round);
}
