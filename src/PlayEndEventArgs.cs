/*
 * Computes end-of-play scoring from an IPlay: the card points won by one side, and a Serie level
 * from the Ober and Unter cards that side's hands held. Both methods pick the side with
 * _play.GetPlayer(bPlayer, true), then read rounds or hands back from the same play.
 */
using System;

public class PlayEndEventArgs : EventArgs {

    private IPlay _play;

    #region Constructors

    public PlayEndEventArgs(IPlay play) {
        _play = play;
    }

    #endregion

    /// <summary>
    /// Adds CardValues of each round whose CurrentWinner is one of the selected players. The == on
    /// interface types compares references, so the players must be the same objects the rounds
    /// recorded; a round with no winner adds nothing.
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

    public int GetSerie(bool bPlayer)
    {
        var retValue = 0;

        var listPlayers = _play.GetPlayer(bPlayer, true);

        // Each colour sets one bit (Eichel 8, Grün 4, Herz 2, Schellen 1), summed over all
        // selected hands, so if each card sits in one hand, 14 means exactly the top three and 15
        // all four.
        var countOberNormal = 0;
        var countUnter = 0;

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
                countUnter += 8;
            }
            if (hand.HadCard(eCardType.Unter, eCardColor.Grün))
            {
                countUnter += 4;
            }
            if (hand.HadCard(eCardType.Unter, eCardColor.Herz))
            {
                countUnter += 2;
            }
            if (hand.HadCard(eCardType.Unter, eCardColor.Schellen))
            {
                countUnter++;
            }


        }
        // Wenz ranks by Unter and Geier by Ober, both mapping 14 to 3 and 15 to 4.
        if (_play.IsWenz())
        {
            if (countUnter >= 14)
            {
                retValue = 3;
            }
            if (countUnter >= 15)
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
                // Otherwise the Unter only extend a run of all four Ober: Ober 15 with Unter
                // Eichel and Grün (12) gives 6, while with three Ober (14) the Unter are ignored.
                if (countOberNormal == 14)
                {
                    retValue = 3;
                }
                if (countOberNormal == 15)
                {
                    retValue = 4;
                    if (countUnter >= 8)
                    {
                        retValue = 5;
                    }
                    if (countUnter >= 12)
                    {
                        retValue = 6;
                    }
                    if (countUnter >= 14)
                    {
                        retValue = 7;
                    }
                    if (countUnter >= 15)
                    {
                        retValue = 8;
                    }
                }
            }



        return retValue;
    }
}
