/*
 * Event data carrying one player, set by the constructor and replaceable through the public
 * setter.
 */
using System;

public class PlayerChangedEventArgs : EventArgs {

    private IPlayer _player;

    #region Constructors

    public PlayerChangedEventArgs(IPlayer player)
	{
		 _player = player;
	}

    #endregion

	public IPlayer Player
	{
		get
		{
			return _player;
		}
		set
		{
			_player = value;
		}
	}
}
