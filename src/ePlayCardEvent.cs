using System.Collections.Generic;

/// <summary>
/// Raised through IPlay.CardPlayed each time a card is put on the table.
/// </summary>
public delegate void PlayCardEvent(object sender, PlayCardEventArgs e);
/// <summary>
/// Raised through IPlay.PlayEnded when the play is over.
/// </summary>
public delegate void PlayEndEvent(object sender, PlayEndEventArgs e);
/// <summary>
/// Raised through IPlay.OptionChanged when the calls change.
/// </summary>
public delegate void PlayOptionsChangeEvent(object sender, PlayOptionsChangeEventArgs e);
/// <summary>
/// Raised through IPlay.NewRound when a new trick starts.
/// </summary>
public delegate void NewRoundEvent(object sender, NewRoundEventArgs e);


/// <summary>
/// Interface für die Spielausgabe.
/// </summary>
public interface IPlay
{
    /// <summary>
    /// Listeners receive the player and card in the event arguments.
    /// </summary>
    event PlayCardEvent CardPlayed;
    event PlayOptionsChangeEvent OptionChanged;
    event PlayEndEvent PlayEnded;
    event NewRoundEvent NewRound;

	
    /// <summary>
    /// Ruft das Spiel ab.
    /// </summary>
    /// <value>
    /// Die Spielinstanz. <see cref="IGame"/>
    /// </value>
    IGame Game { get; }

    /// <summary>
    /// Ruft den Spielaufruf ab.
    /// </summary>
    /// <value>
    /// Der Spielaufruf. <see cref="ePlayTyp"/>
    /// </value>
	ePlayTyp PlayTyp { get; }

    /// <summary>
    /// Ruft die Trumpffarbe ab.
    /// </summary>
    /// <value>
    /// Die Trumpffarbe. <see cref="eCardColor"/>
    /// </value>
	eCardColor TrumpColor { get; }

    /// <summary>
    /// Ruft die gerufene Farbe ab.
    /// </summary>
    /// <value>
    /// Die gerufene Farbe <see cref="eCardColor"/>
    /// </value>
	eCardColor RufColor { get; }


    /// <summary>
    /// Ruft die Spieloptionen ab.
    /// </summary>
    /// <value>
    /// Die Spiloption <see cref="IPlayOptions"/>
    /// </value>
    IPlayOptions PlayOptions { get; }


    /// <summary>
    /// Liefert die Kartenhand eines Spielers.
    /// </summary>
    /// <param name="player">Der Spieler <see cref="IPlayer"/></param>
    /// <returns>Die Kartenhand. <see cref="IHand"/></returns>
    IHand GetHandForPlayer(IPlayer player);


    /// <summary>
    /// Ruft den aktuellen Spieler ab.
    /// </summary>
    /// <value>
    /// Der aktuell an der Reihe ist. <see cref="IPlayer"/>
    /// </value>
    IPlayer CurrentPlayer { get; }

    /// <summary>
    /// Ruft die aktuelle Spielrunde ab.
    /// </summary>
    /// <value>
    /// Die Spielrunde. <see cref="IRound"/>
    /// </value>
    IRound CurRound { get; }

    /// <summary>
    /// Ruft die aktuell höchste Karte in der Runde ab.
    /// </summary>
    /// <value>
    /// Die höchste Karte in der Runde. <see cref="ICard"/>
    /// </value>
    ICard HighestCardInRound { get; }


    /// <summary>
    /// Ermittelt ob eine Karte bereits gespielt wurde.
    /// </summary>
    /// <param name="card">Der KArtentyp. <see cref="eCardType"/></param>
    /// <param name="color">Die Kartenfarbe. <see cref="eCardColor"/></param>
    /// <returns>Liefert true, wnen die jeweilige Karte schon gespielt wurde.</returns>
    bool IsCardPlayed(eCardType card, eCardColor color);

    /// <summary>
    /// Ermittelt ob ein Spieler die Spielkarte spielen darf.
    /// </summary>
    /// <param name="player">Der Spieler. <see cref="IPlayer"/></param>
    /// <param name="card">Die Spielkarte. <see cref="ICard"/></param>
    /// <returns>Liefert true, wenn die Karte gespielt werden darf.</returns>
    bool IsCardPlayable(IPlayer player, ICard card);

    /// <summary>
    /// Ermittelt ob im aktuellen Spiel der Spiiier beteiligt ist.
    /// </summary>
    /// <param name="player">Der Spieler <see cref="IPlayer"/></param>
    /// <returns>Liefert true, wenn der Spieler beteiligt ist.</returns>
    bool IsPlayer(IPlayer player);
    /// <summary>
    /// Takes the round to check against; the overload without arguments uses no given round.
    /// </summary>
    bool IsRufSearched(IRound round);
    bool IsRufSearched();
    /// <summary>
    /// usedRule tells whether a computer rule chose the card; the result tells whether the card was
    /// accepted.
    /// </summary>
    bool PlayCard(IPlayer player, ICard card, bool usedRule);

    /// <summary>
    /// Liefert alle beteiligten Spieler zurück.
    /// </summary>
    /// <returns>Liste alle Spieler. <see cref="IPlayer"/></returns>
    List<IPlayer> GetPlayers();

    /// <summary>
    /// Tells whether the calling phase is finished.
    /// </summary>
    bool OptionsDone();
    /// <summary>
    /// bPlayer selects the playing side or the opponents; ignoreSearch leaves out the search for
    /// the called card.
    /// </summary>
    List<IPlayer> GetPlayer(bool bPlayer, bool ignoreSearch = false);

    /// <summary>
    /// Ruft alle gespielten Runden ab.
    /// </summary>
    /// <value>
    /// Liste alle gespieler Runden. <see cref="IRound"/>
    ///   </value>
    List<IRound> Rounds { get; }

    /// <summary>
    /// Ermittelt ob ein Spieler eine Spieldbestimmung abgeben kann.
    /// </summary>
    /// <param name="player">Der Spieler. <see cref="IPlayer"/></param>
    /// <param name="play">Der Spielaufruf. <see cref="ePlayTyp"/></param>
    /// <returns>Liefert true, wenn der Spieler den Spielaufruf abgeben kann.</returns>
    bool IsPlayPlayable(IPlayer player, ePlayTyp play);

    /// <summary>
    /// Liefert den Gewinner der letzen Runde.
    /// </summary>
    /// <returns>Der gewinnende Spieler. <see cref="IPlayer"/></returns>
    IPlayer GetWinnerOfLastRound();

    /// <summary>
    /// Ermittelt ob die Spielkarte ein Trumpf ist.
    /// </summary>
    /// <param name="card">Die Kartenkarte. <see cref="ICard"/></param>
    /// <returns>Liefert true, wenn sie ein Trumpf ist.</returns>
    bool IsCardTrump(ICard card);

    /// <summary>
    /// Vergleicht zwei Spielkarten jeweils nach ihrem Trumpwert.
    /// </summary>
    /// <param name="card1">Erste Spielkarte <see cref="ICard"/></param>
    /// <param name="card2">Zweite Spielkarte. <see cref="ICard"/></param>
    /// <returns>Liefert true, wenn die die erste Karte höher ist als die zweite Karte.</returns>
    bool IsCardHigher(ICard card1, ICard card2);

    /// <summary>
    /// Erstellt eine neue Spielrunde.
    /// </summary>
    void CreateNewRound();
    /// <summary>
    /// Collects the cards of all rounds, not only the current one.
    /// </summary>
    List<ICard> GetAllPlayedCards();
    /// <summary>
    /// Grouped checks on PlayTyp. Each one covers a family of play types, such as a colour variant
    /// or a Du variant.
    /// </summary>
    bool IsSolo();
    bool IsRufspiel();
    bool IsWenz();
    bool IsGeier();

    /// <summary>
    /// Ruft den aktuellen Spielstatus ab bzw. legt ihn fest.
    /// </summary>
    /// <value>
    /// True, wenn das Spiel begonnen hat.
    /// </value>
    bool Started { get; set; }

    /// <summary>
    /// Ruft den Wiederholungsstatus ab.
    /// </summary>
    /// <value>
    /// Wenn true, dann handelt sich um eine Wiederholung (Stock)
    /// </value>
    bool Replay { get; }
}
