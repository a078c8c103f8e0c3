using System.Collections.Generic;
using System;
/// <summary>
/// none is the default value and stands for no position.
/// </summary>
public enum ePlayPosition { none, first, second, third, fourth };
/// <summary>
/// Values follow declaration order. Inserting a member shifts the numbers of all later members,
/// which matters wherever these values are compared or stored as numbers.
/// </summary>
public enum ePlayTyp
{
    /// <summary>
    /// Default value, meaning no play has been chosen yet.
    /// </summary>
    undefiniert,
    Sie,
    Solo, EichelSolo, GrünSolo, HerzSolo, SchellenSolo,
    SoloDu, EichelSoloDu, GrünSoloDu, HerzSoloDu, SchellenSoloDu,
    Wenz, DeutscherWenz, EichelWenz, GrünWenz, HerzWenz, SchellenWenz,
    WenzDu, DeutscherWenzDu, EichelWenzDu, GrünWenzDu, HerzWenzDu, SchellenWenzDu,
    Geier, DeutscherGeier, EichelGeier, GrünGeier, HerzGeier, SchellenGeier,
    GeierDu, DeutscherGeierDu, EichelGeierDu, GrünGeierDu, HerzGeierDu, SchellenGeierDu,
    Rufspiel,
    MitDerAlten,
    MitDerBlauen,
    MitDerSchellen,
    Ramsch,
    Hochzeit,
    Schwein,
    Weiter,
    Spielen, AuchSpielen,
    AuchSpielenWenz,
    AuchSpielenGeier,
    AuchSpielenSolo,
    AuchSpielenGeierDu,
    AuchSpielenWenzDu,
    AuchSpielenSoloDu
}
/// <summary>
/// Raised through OptionBetSet when a player places a bet.
/// </summary>
public delegate void PlayOptionBetSetEvent(object sender, PlayOptionsBetEventArgs e);

/// <summary>
/// Interface für die Spielaufrufe eines Spieler.
/// </summary>
public interface IPlayOptions
{
    /// <summary>
    /// Raised after PlaceBet records a player's call.
    /// </summary>
    event PlayOptionBetSetEvent OptionBetSet;

    /// <summary>
    /// Ruft die Anzahl der Spieler ab, die einen Spielaufruf getätigt haben.
    /// </summary>
    /// <value>
    /// Die Anzahl der Spieler die einen Aufruf getätigt haben.
    /// </value>
    int PlayersBet { get; }

    /// <summary>
    /// Liefert den Spielaufruf des Spielers als Enum.
    /// </summary>
    /// <param name="player">Der Spieler. <see cref="IPlayer"/></param>
    /// <returns>Den Spielaufruf des Spielers. <see cref="ePlayTyp"/></returns>
    ePlayTyp GetPlayersBet(IPlayer player);

    /// <summary>
    /// Ruft den weiteren Spielaufruf ab.
    /// </summary>
    /// <returns>Den weiteren Spielaufruf.</returns>
    int GetWeiter();


    /// <summary>
    /// Setzt den Spielaufruf des Spielers.
    /// </summary>
    /// <param name="player">Der Spieler. <see cref="IPlayer"/></param>
    /// <param name="typ">Der Spielaufruf. <see cref="ePlayTyp"/></param>
    void PlaceBet(IPlayer player, ePlayTyp typ);

    /// <summary>
    /// Ruft den letzen Spieler ab, der einen aufruf getätigt hat.
    /// </summary>
    /// <value>
    /// Der letzte Spieler. <see cref="IPlayer"/>
    /// </value>
    IPlayer LastPlayer { get; }

    /// <summary>
    /// Ruft den Spielaufruf des letzten Spielers ab.
    /// </summary>
    /// <value>
    /// Der letzte Spielaufruf. <see cref="ePlayTyp"/>
    /// </value>
    ePlayTyp LastBet { get; }

    /// <summary>
    /// Ruft den höchsten Spielaufruf ab.
    /// </summary>
    /// <value>
    /// Der höchste Spielaufruf. <see cref="ePlayTyp"/>
    /// </value>
    ePlayTyp HighestBet { get; }

    /// <summary>
    /// Ruft den Spieler ab, der den höchsten Spielaufruf getätigt hat.
    /// </summary>
    /// <value>
    /// Der Spieler. <see cref="IPlayer"/>
    /// </value>
    IPlayer HighestBetPlayer { get; }

    /// <summary>
    /// Liefert alle erlaubten Spielaufrufe eines Spielers zurück.
    /// </summary>
    /// <param name="player">Der Spieler. <see cref="IPlayer"/></param>
    /// <returns>Liste alle erlaubten Spielarufe.<see cref="ePlayTyp"/></returns>
    List<ePlayTyp> GetAllowedPlayTyps(IPlayer player);

    /// <summary>
    /// Kotroppelt der Spieler.
    /// </summary>
    /// <param name="player">Der Spieler. <see cref="IPlayer"/></param>
    void AddKontra(IPlayer player);

    /// <summary>
    /// Ruft den Verdopplungsfaktor ab
    /// </summary>
    /// <returns>Den Verdopplungsfaktor</returns>
    int GetKontraMultiplier();

    /// <summary>
    /// Ruft die Kotroppelspieler ab.
    /// </summary>
    /// <value>
    /// Liste der Kontroppler. <see cref="IPlayer"/>
    /// </value>
    List<IPlayer> KontraPlayers { get; }
}
