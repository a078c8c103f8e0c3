/*
 * Records one trick as an ordered list of player and card pairs, keeping HighestCard and
 * CurrentWinner updated as each card is played and ranking cards with the owning play's
 * IsCardHigher. The count, point total and card and player lists are derived from that single list
 * on each read, so PlayedCards and PlayedPlayers return fresh copies.
 */
using System.Collections.Generic;
using System.Linq;

public class Round : IRound
{


    #region Constructors
    public Round(IPlay play)
    {
        CurrentWinner = null;
        _play = play;
    }

    #endregion

    public int CardPlayed
    {
        get
        {
            return _cardsPlayed.Count;
        }
    }

    private readonly IPlay _play;

    private readonly List<PlayCardStruct> _cardsPlayed = new List<PlayCardStruct>();

    public IPlayer CurrentWinner { get; private set; }

    /// <summary>
    /// Appends the card, then recomputes the leader by restarting from the first card and walking
    /// later cards in play order. The leader changes only when IsCardHigher says a card beats the
    /// current highest, so on a tie the earlier card keeps the trick.
    /// </summary>
    public void PlayCard(IPlayer player, ICard card)
    {
        _cardsPlayed.Add(new PlayCardStruct(player, card));

        HighestCard = _cardsPlayed[0].Card;

        if (CurrentWinner == null)
        {
            CurrentWinner = _cardsPlayed[0].Player;
        }
        for (var i = 1; i < _cardsPlayed.Count; i++)
        {
            var card1 = _cardsPlayed[i].Card;

            if (!_play.IsCardHigher(card1, HighestCard))
            {
                continue;
            }
            HighestCard = card1;
            CurrentWinner = _cardsPlayed[i].Player;
        }
    }

    public ICard FirstCard
    {
        get
        {
            return _cardsPlayed.Count > 0 ? _cardsPlayed[0].Card : null;
        }
    }

    public PlayCardStruct GetPlayedCard(int index)
    {
        return _cardsPlayed[index];
    }

    public int CardValues
    {
        get
        {
            return _cardsPlayed.Sum(item => item.Card.CardValue);
        }
    }

    public ICard HighestCard { get; private set; }

    public List<ICard> PlayedCards
    {
        get
        {
            return _cardsPlayed.Select(t => t.Card).ToList();
        }
    }

    public List<IPlayer> PlayedPlayers
    {
        get
        {
            return _cardsPlayed.Select(t => t.Player).ToList();
        }
    }


}
