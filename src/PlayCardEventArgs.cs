/*
 * Event data for one played card: the card, its player and a flag named UsedRule, all publicly
 * settable.
 */
using System;

public class PlayCardEventArgs : EventArgs
{


    #region Constructors

    public PlayCardEventArgs(ICard card, IPlayer player, bool usedRule)
	{
        Card = card;
        Player = player;
        UsedRule = usedRule;
	}

    #endregion

	public ICard Card
	{
		get;
		set;
	}

    public IPlayer Player { get; set; }

    public bool UsedRule { get; set; }
}
