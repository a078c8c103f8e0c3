/*
 * Event data bundling a game, a play and a set of play options, all passed to the constructor;
 * each property also has a public setter, so handlers can replace any of them.
 */
using System;

public class PlayOptionsChangeEventArgs : EventArgs {

    private IGame _game;
    private IPlay _play;
    private IPlayOptions _options;

    #region Constructors

	public PlayOptionsChangeEventArgs(IGame game, IPlay play, IPlayOptions options) {
		_game = game;
		_play = play;
        _options = options;
	}

	#endregion

	public IGame Game
	{
		get
		{
			return _game;
		}
		set
		{
			_game = value;
		}
	}

	public IPlay Play
	{
		get
		{
			return _play;
		}
		set
		{
			_play = value;
		}
	}

	public IPlayOptions Options
	{
		get
		{
			return _options;
		}
		set
		{
			_options = value;
		}
	}
}
