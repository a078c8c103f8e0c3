/// <summary>
/// Seat controlled remotely: it bids and plays nothing locally.
/// </summary>
public class PlayerNetwork : Player
{
    /// <summary>Create a new network player</summary>
    /// <param name="game">The game</param>
    /// <param name="name">The name of this player</param>
    /// <param name="id">The an ID of this player</param>
    public PlayerNetwork(IGame game, string name, string id)
    {
        _game = game;
        _name = name;
        // The id is not stored; the level is always Profi.
        _level = ePlayerLevel.Profi;
    }

    #region Overrides of Player
    public override bool RealPlayer { get { return false; } }

    /// <summary>Handle a play options event</summary>
    /// <param name="game">The game</param>
    /// <param name="play">The round</param>
    /// <param name="options">his options</param>
    /// <returns></returns>
    public override bool HandlePlayOptions(IGame game, IPlay play, IPlayOptions options)
    {
        // False signals that no bet was placed locally.
        return false;
    }

    /// <summary>Player shall play a card</summary>
    public override void PlayCard() { }
    #endregion //Overrides of Player
}
