using System.Collections.Generic;

/// <summary>
/// Collects bets of one play, tracks the last bet and doubles the multiplier for each Kontra.
/// </summary>
public class PlayOptions : IPlayOptions
{
    protected IPlay _play;
    private readonly Dictionary<IPlayer, ePlayTyp> _dictPlayersBet = new Dictionary<IPlayer, ePlayTyp>();
    /// <summary>
    /// Multiplier starts at 1 and doubles on each Kontra: 1, 2, 4, 8.
    /// </summary>
    private int _kontra = 1;
    private readonly List<IPlayer> _kontraPlayers = new List<IPlayer>();

    public PlayOptions(IPlay play)
    {
        _play = play;
    }

    #region Implementation of IPlayOptions

    /// <summary>Place or update bet of a player</summary>
    /// <param name="player">player who wants to bet</param>
    /// <param name="typ">what bet (Weiter, Spielen ...)</param>
    public void PlaceBet(IPlayer player, ePlayTyp typ)
    {
        // Must be read before the overwrite below, so listeners learn whether this player had
        // already said Weiter.
        bool secondBetWeiter = _dictPlayersBet.ContainsKey(player) && _dictPlayersBet[player] == ePlayTyp.Weiter;
        _dictPlayersBet[player] = typ;
        LastPlayer = player;
        LastBet = typ;
        RaisePlayOptionBetEvent(player, typ, secondBetWeiter);
    }

    private void RaisePlayOptionBetEvent(IPlayer player, ePlayTyp typ, bool secondBetWeiter)
    {
        if (OptionBetSet != null)
        {
            OptionBetSet(this, new PlayOptionsBetEventArgs(player, typ, secondBetWeiter));
        }
    }

    /// <summary>Get amount of players who placed a bet</summary>
    public int PlayersBet
    {
        get { return _dictPlayersBet.Count; }
    }

    /// <summary>Get others options allowed for a player</summary>
    /// <param name="player">player to get options for</param>
    /// <returns>List of allowed options for player</returns>
    public List<ePlayTyp> GetAllowedPlayTyps(IPlayer player)
    {
        List<ePlayTyp> typs = new List<ePlayTyp>();
        // Keeps the game's order of allowed play types and only filters out ones the play rejects
        // for this player.
        foreach (ePlayTyp typ in _play.Game.AllowedPlayTyps)
        {
            if (_play.IsPlayPlayable(player, typ))
            {
                typs.Add(typ);
            }
        }
        return typs;
    }

    /// <summary>The highest bet which was placed</summary>
    public ePlayTyp HighestBet
    {
        get
        {
            ePlayTyp highest = ePlayTyp.Weiter;
            foreach (KeyValuePair<IPlayer, ePlayTyp> pair in _dictPlayersBet)
            {
                // A bet that isn't first level always replaces the current value, regardless of
                // Greater; with several such bets, dictionary order decides.
                if (PlayTypeHelper.Greater(pair.Value, highest) || !PlayTypeHelper.IsFirstLevel(pair.Value))
                {
                    highest = pair.Value;
                }
            }
            return highest;
        }
    }

    /// <summary>Bet of a player</summary>
    /// <param name="player">player get his bet</param>
    /// <returns>his bet or undefined if there is no bet of a player</returns>
    public ePlayTyp GetPlayersBet(IPlayer player)
    {
        // Returns undefiniert for a player who hasn't bet yet, which callers use to detect the
        // first bet.
        return _dictPlayersBet.ContainsKey(player) ? _dictPlayersBet[player] : ePlayTyp.undefiniert;
    }

    /// <summary>An event on set bet</summary>
    public event PlayOptionBetSetEvent OptionBetSet;

    /// <summary>The last player who placed a bet</summary>
    public IPlayer LastPlayer { get; private set; }

    /// <summary>The bet of last player, who placed a bet</summary>
    public ePlayTyp LastBet { get; private set; }

    #endregion //Implementation of IPlayOptions

    /// <summary>Adds a Kontra to round</summary>
    /// <param name="player">player</param>
    public void AddKontra(IPlayer player)
    {
        _kontraPlayers.Add(player);
        // No upper bound; each call doubles again and the same player may be added twice.
        _kontra = _kontra * 2;
    }

    /// <summary>States whether there is a Kontra, Rekontra ...</summary>
    /// <returns>Multiplier</returns>
    public int GetKontraMultiplier()
    {
        return _kontra;
    }

    /// <summary>Get players who made a kontra</summary>
    public List<IPlayer> KontraPlayers
    {
        get { return _kontraPlayers; }
    }

    /// <summary>Get how many times Weiter was said</summary>
    public int GetWeiter()
    {
        int weiter = 0;
        foreach (KeyValuePair<IPlayer, ePlayTyp> pair in _dictPlayersBet)
        {
            if (pair.Value == ePlayTyp.Weiter)
            {
                weiter++;
            }
        }
        return weiter;
    }

    /// <summary>States which player has the highest bet</summary>
    public IPlayer HighestBetPlayer
    {
        get
        {
            // Unlike HighestBet, only Greater counts here, so this returns null when everyone said
            // Weiter or no bet was placed.
            ePlayTyp highest = ePlayTyp.Weiter;
            IPlayer player = null;
            foreach (KeyValuePair<IPlayer, ePlayTyp> pair in _dictPlayersBet)
            {
                if (PlayTypeHelper.Greater(pair.Value, highest))
                {
                    player = pair.Key;
                    highest = pair.Value;
                }
            }
            return player;
        }
    }
}
