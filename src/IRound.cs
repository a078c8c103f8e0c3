using System.Collections.Generic;

/// <summary>
/// Interface für eine Spielrunde.
/// One trick: cards in the order played, with the running highest card and its player.
/// </summary>
public interface IRound
{
    /// <summary>
    /// Spielt eine Karte in der Spielrunde,
    /// </summary>
    /// <param name="player">Der Spieler. <see cref="IPlayer"/></param>
    /// <param name="card">Die Spielkarte. <see cref="ICard"/></param>
    void PlayCard(IPlayer player, ICard card);

    /// <summary>
    /// Ruft die Anzahl der bereits gespielten Spielkarten ab.
    /// </summary>
    /// <value>
    /// Die Anzahl der gespielten Spielkarten.
    /// </value>
    int CardPlayed { get; }

    /// <summary>
    /// Liefert eine gespielte Spielkarte zurück.
    /// </summary>
    /// <param name="index">Der Inde. <see cref="PlayCardStruct"/></param>
    /// <returns>Die gespeilte Spielkarte. <see cref="PlayCardStruct"/></returns>
    PlayCardStruct GetPlayedCard(int index);

    /// <summary>
    /// Ruft den aktuellen Gewinner der Runde ab.
    /// </summary>
    /// <value>
    /// Der Gewinner. <see cref="IPlayer"/>
    /// </value>
    IPlayer CurrentWinner { get; }

    /// <summary>
    /// Ruft die als Erste gespielte Karte ab.
    /// </summary>
    /// <value>
    /// Die als Erste gespielte Karte. <see cref="ICard"/>
    /// </value>
    ICard FirstCard { get; }

    /// <summary>
    /// Ruft die zu Zeit höchste Karte ab.
    /// </summary>
    /// <value>
    /// Die höchste Karte. <see cref="ICard"/>
    /// </value>
    ICard HighestCard { get; }

    /// <summary>
    /// Ruft die Punktzahl der Spielkarten ab.
    /// </summary>
    /// <value>
    /// Die Anzahl der Punkte.
    /// </value>
    int CardValues { get; }

    /// <summary>
    /// Ruft alle gespielten Spielkarten ab.
    /// </summary>
    /// <value>
    /// Liste aller gespeilten Karten. <see cref="ICard"/>
    ///   </value>
    List<ICard> PlayedCards { get; }

    /// <summary>
    /// Ruft alle gespielten Spieler ab.
    /// </summary>
    /// <value>
    /// Liste alle gespieler Spielkarten <see cref="IPlayer"/>
    /// </value>
    List<IPlayer> PlayedPlayers { get; }
}
