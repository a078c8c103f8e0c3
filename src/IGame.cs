using System.Collections.Generic;

/// <summary>
/// Raised through OnPlayerSwitched when the current player changes.
/// </summary>
public delegate void PlayerChangedEvent(object sender, PlayerChangedEventArgs e);
/// <summary>
/// Raised through OnNewPlay when a new play is created.
/// </summary>
public delegate void NewPlayEvent(object sender, NewPlayEventArgs e);

/// <summary>
///  Interface for Games
/// </summary>
public interface IGame
{
	/// <summary>
	/// Listeners receive the new play in the event arguments.
	/// </summary>
	event NewPlayEvent OnNewPlay;
	event PlayerChangedEvent OnPlayerSwitched;
	/// <summary>
	/// Display name of the game.
	/// </summary>
	string Name { get; }

    /// <summary>
    /// Ruft den Typ des Spiels ab.
    /// </summary>
    /// <value>
    /// Der aktuell Typ. <see cref="eGametyp"/>
    /// </value>
	eGametyp Typ { get; }

    /// <summary>
    /// Ruft den gewählten Servertyp ab.
    /// </summary>
    /// <value>
    /// Der Servertyp. <see cref="eServerTyp"/>
    /// </value>
    eServerTyp ServerTyp { get; }

	/// <summary>
    /// Ruft alle erlaubten Spieltypen zum Spiel ab.
    /// </summary>
    /// <value>
    /// Liste der erlaubten Spieltypen. <remarks><see cref="ePlayTyp"/></remarks>
    /// </value>
	List<ePlayTyp> AllowedPlayTyps { get; }
    /// <summary>
    /// Ruft die Art des Kontroppelns ab.
    /// </summary>
    /// <value>
    /// Art des Kontroppelns. <see cref="eKnocking"/>
    /// </value>
	eKnocking AllowedKnocking { get; }


    /// <summary>
    /// Ruft alle beteiligten Spieler ab.
    /// </summary>
    /// <value>
    /// Liste der All spieler beteiligten spieler. <see cref="IPlayer"/>
    /// </value>
	List<IPlayer> Players { get; }

    /// <summary>
    /// Ruft alle beteiligten Spielkarten ab.
    /// </summary>
    /// <value>
    /// Liste der beteiligten Spielkarten <remarks><see cref="ICard"/></remarks>
    /// </value>
	List<ICard> Cards { get; }

    /// <summary>
    /// Erstellt weitere Spielerinstanzen.
    /// </summary>
    /// <param name="level">Der Schwierigkeitsgrad. <see cref="ePlayerLevel"/></param>
	void CreateOtherPlayers(ePlayerLevel level);


    /// <summary>
    /// Erstellt eine Spielinstanz.
    /// </summary>
    /// <param name="replay">Soll ein weiteres Spiel gestartet werden, oder ein wiederholtes Spiel (Stock)</param>
    /// <returns>Liefert die Spielinstanz zurück. <see cref="IPlay"/></returns>
	IPlay CreatePlay(bool replay);

    /// <summary>
    /// Ruft die aktuell eingestellte Spielinstanz ab.
    /// </summary>
    /// <value>
    /// Die Spielinstanz. <see cref="IPlay"/>
    /// </value>
    IPlay CurPlay { get; }

    /// <summary>
    /// Ruft die Anzahl der Karten je Spieler ab.
    /// </summary>
    /// <value>Die maximale Kartenzahl mai einer Kartenausgabe.
    /// </value>
	int AmountOfCardsPerPlayers { get; }


    /// <summary>
    /// Ruft den aktuellen Spieler ab bzw. legt den aktuellen Spieler fest.
    /// </summary>
    /// <value>
    /// Der aktuelle Spieler. <see cref="IPlayer"/>
    /// </value>
	IPlayer CurPlayer { get; set; }

    /// <summary>
    /// Ruft den Dealer (Kartengeber) ab bzw. legt ihn fest.
    /// </summary>
    /// <value>
    /// Der Dealer. <see cref="IPlayer"/>
    /// </value>
	IPlayer Dealer { get; set; }

    /// <summary>
    /// Ruft den nächten Spieler ab.
    /// </summary>
    /// <param name="player">Deer aktuelle Spieler. <see cref="IPlayer"/></param>
    /// <returns>Liefert den naächsten Spieler. <see cref="IPlayer"/></returns>
	IPlayer NextPlayer(IPlayer player);

    /// <summary>
    /// Startet die Erstellung des Spiels bzw. haben sich alle Spieler beteiligt bzw. spielt der Spiler mit.
    /// </summary>
	void StartPlay();
}
