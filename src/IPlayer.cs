/// <summary>
/// Interface für den Spieler
/// </summary>
public interface IPlayer
{
    /// <summary>
    /// Name shown for the player; it can be set after creation.
    /// </summary>
    string Name { get; set; }
    /// <summary>
    /// Ruft ab, ob es sich um einen realen Spieler handelt.
    /// </summary>
    /// <value>
    /// Wenn true, dann ist der Spieler ein menschlicher Spieler.
    /// </value>
    bool RealPlayer { get; }

    /// <summary>
    /// Ruft den Level des Spieler ab.
    /// </summary>
    /// <value>
    /// Der Level. <see cref="ePlayerLevel"/>
    /// </value>
    ePlayerLevel Level { get; }

    /// <summary>
    /// Ruft die Spielerposition ab bzw. legt sie fest.
    /// </summary>
    /// <value>
    /// Die Position des Spielers. <see cref="eTablePosition"/>
    /// </value>
    eTablePosition Position { get; set; }

    /// <summary>
    /// Behandelt alle Aufrufe des aktuellen Spiels.
    /// </summary>
    /// <param name="game">Das Spiel. <see cref="IGame"/></param>
    /// <param name="play">Der Spielaufruf. <see cref="IPlay"/></param>
    /// <param name="options">Die Spieloptionen des Spielers. <see cref="IPlayOptions"/></param>
    /// <returns>Liefert das Ergebnis der Operation. <see cref="bool"/></returns>
    bool HandlePlayOptions(IGame game, IPlay play, IPlayOptions options);

    /// <summary>
    /// Attachs to game.
    /// </summary>
    /// <param name="game">The game.</param>
    /// <returns></returns>
    bool AttachToGame(IGame game);

    /// <summary>
    /// Spielt eine Spielkarte.
    /// </summary>
    void PlayCard();

    /// <summary>
    /// Ermittelt ob der Spieler beim angegebenen Spieltyp Kontra gibt.
    /// </summary>
    bool GivesContra(ePlayTyp playTyp);

    /// <summary>
    /// Asked whether this player knocks, which doubles the stakes.
    /// </summary>
    bool WantToKnock();
}
