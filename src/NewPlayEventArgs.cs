/*
 * Event data carrying a game and a play, both set by the constructor and replaceable afterwards
 * through the public setters.
 */
using System;

public class NewPlayEventArgs : EventArgs {

    private IGame _game;
    private IPlay _play;

    #region Constructors

    public NewPlayEventArgs(IGame game, IPlay play)
	{
        _game = game;
        _play = play;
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
}
