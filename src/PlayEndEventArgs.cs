using System;

public class PlayEndEventArgs : EventArgs {

    private IPlay _play;

    #region Constructors

    public PlayEndEventArgs(IPlay play) {
        _play = play;
    }

    #endregion

    /// <summary>
    /// Sums the card values of every trick won by a member of the chosen side; each trick counts
    /// once, since it has one winner.
    /// </summary>
    public int PlayersPoints(bool bPlayer)
    {
        var points = 0;
        var listPlayers = _play.GetPlayer(bPlayer, true);
        foreach (var player in listPlayers)
        {
            foreach (var round in _play.Rounds)
            {
                if (round.CurrentWinner == player)
                {
                    points += round.CardValues;
                }
            }
        }
        return points;
    }

    /// <summary>
    /// Ober and Unter are weighted Eichel 8, Grün 4, Herz 2, Schellen 1 across the side, so 15
    /// means all four and 14 means all but Schellen.
    /// </summary>
    public int GetSerie(bool bPlayer)
    {
        var retValue = 0;

        var listPlayers = _play.GetPlayer(bPlayer, true);

        var countOberNormal = 0;
        var countOberGeier = 0;

        foreach (var player1 in listPlayers)
        {
            var hand = _play.GetHandForPlayer(player1);

            if (hand.HadCard(eCardType.Ober, eCardColor.Eichel))
            {
                countOberNormal += 8;
            }
            if (hand.HadCard(eCardType.Ober, eCardColor.Grün))
            {
                countOberNormal += 4;
            }
            if (hand.HadCard(eCardType.Ober, eCardColor.Herz))
            {
                countOberNormal += 2;
            }
            if (hand.HadCard(eCardType.Ober, eCardColor.Schellen))
            {
                countOberNormal++;
            }

            if (hand.HadCard(eCardType.Unter, eCardColor.Eichel))
            {
                countOberGeier += 8;
            }
            if (hand.HadCard(eCardType.Unter, eCardColor.Grün))
            {
                countOberGeier += 4;
            }
            if (hand.HadCard(eCardType.Unter, eCardColor.Herz))
            {
                countOberGeier += 2;
            }
            if (hand.HadCard(eCardType.Unter, eCardColor.Schellen))
            {
                countOberGeier++;
            }


        }
        // In Wenz only the Unter count decides: 14 gives 3, 15 gives 4.
        if (_play.IsWenz())
        {
            if (countOberGeier >= 14)
            {
                retValue = 3;
            }
            if (countOberGeier >= 15)
            {
                retValue = 4;
            }
        }
        else
            if (_play.IsGeier())
            {
                if (countOberNormal >= 14)
                {
                    retValue = 3;
                }
                if (countOberNormal >= 15)
                {
                    retValue = 4;
                }
            }
            else
            {
                // Otherwise the Obers must match exactly; Unters extend the run only when all four
                // Obers are held.
                if (countOberNormal == 14)
                {
                    retValue = 3;
                }
                if (countOberNormal == 15)
                {
                    retValue = 4;
                    // Each later threshold overwrites the earlier result, so 15 Unter points give
                    // 8.
                    if (countOberGeier >= 8)
                    {
                        retValue = 5;
                    }
                    if (countOberGeier >= 12)
                    {
                        retValue = 6;
                    }
                    if (countOberGeier >= 14)
                    {
                        retValue = 7;
                    }
                    if (countOberGeier >= 15)
                    {
                        retValue = 8;
                    }
                }
            }



        return retValue;
    }
}
