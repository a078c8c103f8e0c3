	/// <summary>
/// Implemenation of PlayBase for LAN server
/// </summary>
public class PlayLanServer : PlaySingle
{
	/// <summary>
	/// Initializes a new instance of the <see cref="PlayLanServer"/> class.
	/// </summary>
	/// <param name="game">The game.</param>
	public PlayLanServer(IGame game)
		: base(game, false)
	{
		// Constructs through PlaySingle with false as its second argument.
		_game = game;
	}
}
