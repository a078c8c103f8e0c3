/*
 * Event data for a bet: the betting player, the chosen play type and a SecondBetWeiter flag, all
 * fixed by the constructor.
 */
using System;

public class PlayOptionsBetEventArgs : EventArgs
{


    #region Constructors

    public PlayOptionsBetEventArgs(IPlayer player, ePlayTyp typ, bool secondBetWeiter) {
        Player = player;
        Typ = typ;
        SecondBetWeiter = secondBetWeiter;
    }

    #endregion

    public IPlayer Player { get; private set; }

    public ePlayTyp Typ { get; private set; }

    public bool SecondBetWeiter { get; private set; }
}
