using System.Collections.Generic;


/// <summary>
/// One trick: cards in the order played, with the running highest card and its player.
/// </summary>
public interface IRound
{

    ICard FirstCard { get; }

    PlayCardStruct GetPlayedCard(int index);

    List<IPlayer> PlayedPlayers { get; }

    int CardValues { get; }

    ICard HighestCard { get; }

    int CardPlayed { get; }

    void PlayCard(IPlayer player, ICard card);

    IPlayer CurrentWinner { get; }



    List<ICard> PlayedCards { get; }
}
