/// <summary>
/// Enum für die Spielertischposition.
/// </summary>
public enum eTablePosition
{
    /// <summary>
    /// Zero is the default value, so an unset position reads as none.
    /// </summary>
    none = 0,
    left,
    top,
    right,
    player
}

/// <summary>
/// Enum für die Kartentypen.
/// </summary>
public enum eCardType
{
    /// <summary>
    /// The explicit values set the rank order. Ace 14 is the highest and Seven 7 the lowest, so
    /// comparing the numbers compares the ranks.
    /// </summary>
    Ass = 14,
    Zehner = 13,
    König = 12,
    Ober = 11,
    Unter = 10,
    Neuner = 9,
    Achter = 8,
    Siebener = 7,
}

/// <summary>
/// Enum für die Kartenfarben
/// </summary>
public enum eCardColor
{
	/// <summary>
	/// Zero stands for no colour. The others rank from Eichel 4 down to Schellen 1.
	/// </summary>
	none = 0,
    Eichel = 4,
    Grün = 3,
    Herz = 2,
    Schellen = 1
}

/// <summary>
/// Enum für die Spieltyp
/// </summary>
public enum eGametyp
{
    /// <summary>
    /// Long card game and short card game.
    /// </summary>
    undefiniert, SchafkopfLangeKarte, SchafkopfKurzeKarte
}

/// <summary>
/// Enum für die Kotroppelungen.
/// </summary>
public enum eKnocking
{
    /// <summary>
    /// ohne means no knocking, nacheinander means in turn, and wild means at any time.
    /// </summary>
    undefiniert, ohne, nacheinander, wild
}

/// <summary>
/// Enum für den Spielerlevel.
/// </summary>
public enum ePlayerLevel
{
	/// <summary>
	/// Order matches the Beginner, Intermediate and Pro level texts.
	/// </summary>
	Beginner,
	Intermediate,
	Profi
}

/// <summary>
/// Enum für den Servertyp.
/// </summary>
public enum eServerTyp
{
    /// <summary>
    /// lokal runs on this device only; server and client are the two sides of a network game.
    /// </summary>
    undefiniert, lokal, server, client
}
