/// <summary>
/// Implemenation of PlayBase for Lan client
/// </summary>
public class PlayLanClient : PlayBase
{
	/// <summary>
	/// Initializes a new instance of the <see cref="PlayLanClient"/> class.
	/// </summary>
	/// <param name="game">The game.</param>
	public PlayLanClient(IGame game)
		: base(game)
	{
		_game = game;
		// On the client, bidding is driven by player switches: each real player whose turn it is
		// gets asked for play options until bidding is done.
		_game.OnPlayerSwitched += new PlayerChangedEvent(_game_OnNewPlayer);
		MakeHands();
	}

	/// <summary>
	/// Makes the hands for the players.
	/// </summary>
	private void MakeHands()
	{
		// Hands start empty; their cards are filled in from outside.
		_playedCards = 0;
		foreach (IPlayer player in _game.Players)
		{
			_PlayersHand.Add(player, new Hand());
		}
	}

	/// <summary>
	/// Fires a LAN player event if a new player was set.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="PlayerChangedEventArgs"/> instance containing the event data.</param>
	void _game_OnNewPlayer(object sender, PlayerChangedEventArgs e)
	{
		if (!OptionsDone() && e.Player.RealPlayer)
		{
			e.Player.HandlePlayOptions(_game, this, PlayOptions);
		}
	}
	
}
