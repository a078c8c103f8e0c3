/// <summary>
/// Bets come from the user interface; here only a repeated Weiter is placed again.
/// </summary>
public class PlayerHuman : Player
{
    /// <summary>Create a new human player</summary>
    /// <param name="name">The name of this player</param>
    /// <param name="level">The level of this player</param>
    public PlayerHuman(string name, ePlayerLevel level)
    {
        _name = name;
        _level = level;
    }

    #region Implementation of IPlayer

    /// <summary>Handle a play options event</summary>
    /// <param name="game">The game</param>
    /// <param name="play">The round</param>
    /// <param name="options">his options</param>
    /// <returns></returns>
    public override bool HandlePlayOptions(IGame game, IPlay play, IPlayOptions options)
    {
        // Only a player who already passed is answered automatically, with Weiter again.
        if (options.GetPlayersBet(this) == ePlayTyp.Weiter)
        {
            options.PlaceBet(this, ePlayTyp.Weiter);
        }
        return true;
    }

    #endregion //Implementation of IPlayer
}
