/*
 * Event data with the new round, the previous round and a first player; only the first player
 * stays settable afterwards.
 */
using System;



public class NewRoundEventArgs :EventArgs
{
public NewRoundEventArgs(IRound newRound, IRound old, IPlayer FirstPlayer)	{
        RoundCurrent = newRound;
        RoundOld = old;
        this.FirstPlayer   = FirstPlayer;
	}

    public IPlayer FirstPlayer { get; set; }

    public IRound RoundCurrent { get; private set; }
    public IRound RoundOld { get; private set; }

}
