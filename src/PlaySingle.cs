/*
 * Builds each player's hand for a play, either by dealing fresh or by replaying the deal kept in
 * PlayBase._PlayersHandLastPlay. A fresh deal fills two hands per player: one to play from, and
 * one stored as the record for a later replay.
 */
using System.Collections.Generic;

public class PlaySingle : PlayBase
{
	#region Constructor
	public PlaySingle(IGame game, bool replay)
			: base(game)
	{
		Replay = replay;
		MakeHands();
	}
	#endregion

	#region Methods
	/// <summary>
	/// Replay copies each stored card into a new Hand, so playing from it leaves the stored record
	/// intact. A fresh deal gives each player in turn the next AmountOfCardsPerPlayers cards. Once
	/// the deck runs out, the loop skips the rest, and later players get fewer cards or none.
	/// </summary>
	private void MakeHands()
	{
		this._playedCards = 0;
		if (Replay)
		{
			foreach (var pair in PlayBase._PlayersHandLastPlay)
			{
				Hand hand = new Hand();
				
				foreach (ICard card in pair.Value.GetCards())
					hand.AddCard(card);
				
				this._PlayersHand.Add(pair.Key, hand);
			}
			return;
		}
		int cardSize = this._game.Cards.Count;
		int i = 0;

		PlayBase._PlayersHandLastPlay = new Dictionary<IPlayer, IHand>();

		foreach (IPlayer player in this._game.Players)
		{
			Hand hand = new Hand();
			Hand lastHand = new Hand();
			this._PlayersHand.Add(player, hand);

			PlayBase._PlayersHandLastPlay.Add(player, lastHand);
			
			for (int j = 0; j < this._game.AmountOfCardsPerPlayers; j++)
			{
				if (i >= cardSize)
				{
					continue;
				}
				hand.AddCard(this._game.Cards[i]);
				lastHand.AddCard(this._game.Cards[i]);
				i++;
			}
			// Only real players below the Profi level get sorted hands, and they are sorted in
			// Rufspiel order.
			if (player.RealPlayer && player.Level != ePlayerLevel.Profi)
			{
				hand.Sort(ePlayTyp.Rufspiel);
				lastHand.Sort(ePlayTyp.Rufspiel);
			}
		}
	}

	/// <summary>
	/// Deals the given cards round-robin, one at a time; for example, 4 players and 8 cards gives
	/// the first player cards 0 and 4. Existing hands and the replay record are replaced, and no
	/// hand is sorted.
	/// </summary>
	public void MakeHands(params ICard[] cards)
	{
		this._playedCards = 0;
		
		PlayBase._PlayersHandLastPlay = new Dictionary<IPlayer, IHand>();
		this._PlayersHand.Clear();
		
		foreach (var player in this._game.Players)
		{
			Hand hand = new Hand();
			Hand lastHand = new Hand();
			this._PlayersHand.Add(player, hand);
			PlayBase._PlayersHandLastPlay.Add(player, lastHand);
		}

		int j = 0;
		// When the card count is not a multiple of the player count, the last round stops at the
		// last card.
		while (j < cards.Length)
		{
			foreach (var player in this._game.Players)
			{
				if (j == cards.Length) break;
				var hand = this._PlayersHand[player];
				var lastHand = PlayBase._PlayersHandLastPlay[player];
				hand.AddCard(cards[j]);
				lastHand.AddCard(cards[j]);
				j++;
			}
		}
	}
	#endregion
}
