	using System;
using System.Collections.Generic;
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>
/// Base class for a play.
/// </summary>
public class PlayBase : IPlay
{
	
	#region - Member vars -

	protected static Dictionary<IPlayer, IHand> _PlayersHandLastPlay;
	protected IGame _game;
	protected Dictionary<IPlayer, IHand> _PlayersHand;

	protected List<IRound> _rounds;
	protected int _playedCards;

	private IPlayOptions _playOptions;

	#endregion

	#region - Construction -

	/// <summary>
	/// Initializes a new instance of the <see cref="PlayBase"/> class.
	/// </summary>
	/// <param name="game">The game.</param>
	protected PlayBase(IGame game)
	{
		_game = game;

		_PlayersHand = new Dictionary<IPlayer, IHand>();

		_rounds = new List<IRound>();
		
		_playOptions = new PlayOptions(this);
		_playOptions.OptionBetSet += _playOptions_OptionBetSet;

		ShuffleCards();
	}

	#endregion

	#region - IPlay implementation -

	/// <summary>
	/// Occurs when the player in the current round played a card.
	/// </summary>
	public event PlayCardEvent CardPlayed;

	/// <summary>
	/// Occurs when the playing options changed.
	/// </summary>
	public event PlayOptionsChangeEvent OptionChanged;

	/// <summary>
	/// Occurs when the play is finished.
	/// </summary>
	public event PlayEndEvent PlayEnded;

	/// <summary>
	/// Occurs when a new round is created.
	/// </summary>
	public event NewRoundEvent NewRound;
	
	/// <summary>
	/// Raises the playedCard event.
	/// </summary>
	/// <param name="card">The card.</param>
	/// <param name="player">The player.</param>
	/// <param name="usedRule">if set to <c>true</c> [used rule].</param>
	protected virtual void RaisePlayCardEvent(ICard card, IPlayer player, bool usedRule)
	{
		if(CardPlayed != null)
			CardPlayed(this, new PlayCardEventArgs(card, player, usedRule));
	}

	/// <summary>
	/// Fires the options change event if play options were done.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	void _playOptions_OptionBetSet(object sender, PlayOptionsBetEventArgs e)
	{
		if (OptionsDone())
		{
			RaiseOptionsChangeEvent();
		}
	}

	/// <summary>
	/// Gets the players of the game in the right order.
	/// </summary>
	/// <returns>List of players</returns>
	public List<IPlayer> GetPlayers()
	{
		List<IPlayer> lstPlayers = new List<IPlayer>();
		// The order starts at the current player, or else at the dealer, or else at the first
		// seat. The loop relies on NextPlayer cycling back to the start player; otherwise it never
		// ends.
		IPlayer startPlayer = CurrentPlayer ?? Game.Dealer;
		if (startPlayer == null)
			startPlayer = _game.Players[0];
		IPlayer playerTemp = startPlayer;
		do
		{
			lstPlayers.Add(playerTemp);
			playerTemp = _game.NextPlayer(playerTemp);
		} while (playerTemp != startPlayer);

		return lstPlayers;
	}

	/// <summary>
	/// Shuffles the cards for a new play.
	/// </summary>
	private void ShuffleCards()
	{
		List<ICard> lstCards = new List<ICard>();

		// A fresh deck is drawn at random only when there is no earlier play with played cards.
		// Otherwise the cards are gathered from the previous play's tricks, taken player by player
		// in seat order, so stacks won by the same player stay together before the riffle passes.
		if (_game.CurPlay == null || _game.CurPlay.Rounds == null || _game.CurPlay.GetAllPlayedCards().Count <= 0)
		{
			// Draws without replacement from _game.Cards, which is empty after this loop until
			// refilled below.
			for (int i = _game.Cards.Count; i > 0; i--)
			{
				int index = Assets.scripts.bl.core.UnitTestHelper.GetRandom(i - 1);
				lstCards.Add(_game.Cards[index]);
				_game.Cards.RemoveAt(index);
			}

		}
		else
		{
			foreach (var player in _game.Players)
			{
				foreach (IRound round in _game.CurPlay.Rounds.Where(r => r.CurrentWinner == player))
				{
					lstCards.AddRange(round.PlayedCards);
				}
			}
		}

		// Three riffle passes: split the deck into two halves of 16 and interleave runs of 1 to 3
		// cards from each half. The fixed ranges assume exactly 32 cards; a smaller deck makes
		// GetRange throw.
		for (int s = 0; s < 3; s++)
		{
			List<ICard> lstCards1 = new List<ICard>();
			List<ICard> lstCards2 = new List<ICard>();

			lstCards1.AddRange(lstCards.GetRange(0, 16));
			lstCards2.AddRange(lstCards.GetRange(16, 16));
			lstCards.Clear();

			while (lstCards1.Any() || lstCards2.Any())
			{
				int index1 = Assets.scripts.bl.core.UnitTestHelper.GetRandom(1, 4);
				int index2 = Assets.scripts.bl.core.UnitTestHelper.GetRandom(1, 4);

				// Near the end a half may hold fewer cards than drawn, so the run is clamped to
				// what is left. Once a half is empty its run is 0 and nothing is taken from it.
				if (index1 > lstCards1.Count) index1 = lstCards1.Count;
				if (index2 > lstCards2.Count) index2 = lstCards2.Count;

				lstCards.AddRange(lstCards1.GetRange(0, index1));
				lstCards1.RemoveRange(0, index1);

				lstCards.AddRange(lstCards2.GetRange(0, index2));
				lstCards2.RemoveRange(0, index2);
			}
		}

		// The upper bound is re-drawn on every check of the loop condition, so the number of
		// passes is not fixed in advance.
		for (int t = 0; t < Assets.scripts.bl.core.UnitTestHelper.GetRandom(7, 10); t++)
		{
			List<ICard> lstCards1 = new List<ICard>();

			// Each pass is an overhand cut: packets of 3 to 10 cards are taken from the bottom of
			// the pile and stacked in order, which reverses the packet sequence.
			while (lstCards.Any())
			{
				int index = Assets.scripts.bl.core.UnitTestHelper.GetRandom(3, 11);
				if (index > lstCards.Count) index = lstCards.Count;

				lstCards1.AddRange(lstCards.GetRange(lstCards.Count - index, index));
				lstCards.RemoveRange(lstCards.Count - index, index);
			}
			lstCards.AddRange(lstCards1);
			lstCards1.Clear();
		}

		// und dann wieder austeilen
		_game.Cards.Clear();
		_game.Cards.AddRange(lstCards);
	}

	public IHand GetHandForPlayer(IPlayer player)
	{
		return _PlayersHand[player];
	}

	/// <summary>
	/// Gets the type of the play.
	/// </summary>
	/// <value>
	/// The type of the play.
	/// </value>
	public ePlayTyp PlayTyp { get { return PlayOptions.HighestBet; } }

	public IPlayer CurrentPlayer { get { return _game.CurPlayer; } }	

	/// <summary>
	/// Plays the card.
	/// </summary>
	/// <param name="player">The player.</param>
	/// <param name="card">The card.</param>
	/// <param name="usedRule">if set to <c>true</c> [used rule].</param>
	/// <returns>true if the card was played, otherwise false</returns>
	public virtual bool PlayCard(IPlayer player, ICard card, bool usedRule)
	{
		// Legality is checked before the card leaves the hand, because IsCardPlayable looks at the
		// whole hand, including the card itself.
		bool bRet = IsCardPlayable(player, card);

		if (bRet)
		{
			IHand hand = GetHandForPlayer(player);
			hand.RemoveCard(card);
			CurRound.PlayCard(player, card);

			RaisePlayCardEvent(card, player, usedRule);
			_playedCards++;
			// The play ends once as many cards have been played as the deck holds, so _game.Cards
			// must be refilled and not changed during the play.
			if (_playedCards == _game.Cards.Count)
				RaisePlayEndEvent();
		}

		return bRet;
	}

	/// <summary>
	/// Gets the color for a "Rufspiel"
	/// </summary>
	public eCardColor RufColor
	{
		get
		{
			eCardColor color = eCardColor.none;
			switch (PlayTyp)
			{
				case ePlayTyp.MitDerAlten:
					color = eCardColor.Eichel;
					break;
				case ePlayTyp.MitDerBlauen:
					color = eCardColor.Grün;
					break;
				case ePlayTyp.MitDerSchellen:
					color = eCardColor.Schellen;
					break;
			}
			return color;
		}
	}

	/// <summary>
	/// Gets the color of the trump.
	/// </summary>
	/// <value>
	/// The color of the trump.
	/// </value>
	public eCardColor TrumpColor
	{
		get
		{
			eCardColor color = eCardColor.none;
			switch (PlayTyp)
			{
				case ePlayTyp.EichelSolo:
				case ePlayTyp.EichelSoloDu:
				case ePlayTyp.EichelWenz:
				case ePlayTyp.EichelWenzDu:
				case ePlayTyp.EichelGeier:
				case ePlayTyp.EichelGeierDu:
					color = eCardColor.Eichel;
					break;
				case ePlayTyp.GrünSolo:
				case ePlayTyp.GrünSoloDu:
				case ePlayTyp.GrünWenz:
				case ePlayTyp.GrünWenzDu:
				case ePlayTyp.GrünGeier:
				case ePlayTyp.GrünGeierDu:
					color = eCardColor.Grün;
					break;
				case ePlayTyp.HerzSolo:
				case ePlayTyp.HerzSoloDu:
				case ePlayTyp.HerzWenz:
				case ePlayTyp.HerzWenzDu:
				case ePlayTyp.HerzGeier:
				case ePlayTyp.HerzGeierDu:
				// Rufspiel, Ramsch and Hochzeit all use Herz as the trump suit, the same as a Herz
				// solo.
				case ePlayTyp.MitDerAlten:
				case ePlayTyp.MitDerBlauen:
				case ePlayTyp.MitDerSchellen:
				case ePlayTyp.Ramsch:
				case ePlayTyp.Hochzeit:
					color = eCardColor.Herz;
					break;
				case ePlayTyp.SchellenSolo:
				case ePlayTyp.SchellenSoloDu:
				case ePlayTyp.SchellenWenz:
				case ePlayTyp.SchellenWenzDu:
				case ePlayTyp.SchellenGeier:
				case ePlayTyp.SchellenGeierDu:
					color = eCardColor.Schellen;
					break;
			}
			return color;
		}
	}

	/// <summary>
	/// Gets the play options.
	/// </summary>
	/// <value>
	/// The play options.
	/// </value>
	public IPlayOptions PlayOptions
	{
		get
		{
			return _playOptions;
		}
	}

	/// <summary>
	/// Raises the "PlayOptionsChange" event.
	/// </summary>
	protected virtual void RaiseOptionsChangeEvent()
	{
		if(OptionChanged != null)
			OptionChanged(this, new PlayOptionsChangeEventArgs(_game, this, PlayOptions));
	}

	/// <summary>
	/// Determines wether the play options are done.
	/// </summary>
	/// <returns>true if done, otherwise false</returns>
	public bool OptionsDone()
	{
		bool bRet = false;
		
		// Nothing is decided until every player has bid once.
		if (PlayOptions.PlayersBet == _game.Players.Count)
		{
			int iPlayTypCount = 0;
			foreach (IPlayer player in _game.Players)
			{
				if (PlayOptions.GetPlayersBet(player) == ePlayTyp.Weiter)
					iPlayTypCount++;
			}

			// If every player opted "no play", we are done.
			if (iPlayTypCount == _game.Players.Count)
			{
				bRet = true;
			}

			// IF the highest option is not a play, and we traverse this methode for the next time after a count of 4, we are also done.
			// If someone can still opt a play, "OperSolo", "Spielen", "Weiter", he will be the next to opt a play option.
			if (PlayTyp != ePlayTyp.Weiter &&
				PlayTyp != ePlayTyp.Spielen &&
				PlayTyp != ePlayTyp.AuchSpielen &&
				PlayTyp != ePlayTyp.AuchSpielenWenz &&
				PlayTyp != ePlayTyp.AuchSpielenGeier &&
				PlayTyp != ePlayTyp.AuchSpielenSolo &&
				PlayTyp != ePlayTyp.AuchSpielenWenzDu &&
				PlayTyp != ePlayTyp.AuchSpielenGeierDu &&
				PlayTyp != ePlayTyp.AuchSpielenSoloDu &&
				PlayTyp != ePlayTyp.Rufspiel &&
				PlayTyp != ePlayTyp.Wenz &&
				PlayTyp != ePlayTyp.Geier &&
				PlayTyp != ePlayTyp.Solo &&
				!PlayTypeHelper.HasSubLevel(PlayTyp, _game.AllowedPlayTyps) &&
				(iPlayTypCount + 1) % Game.Players.Count == 0)
			{
				bRet = true;
			}
		}
		return bRet;
	}

	/// <summary>
	/// Creates a new round.
	/// </summary>
	public void CreateNewRound()
	{
		// Trump values on the cards are set once, when the first trick is created, after bidding
		// has fixed PlayTyp.
		if (Rounds.Count == 0)
			Card.SetCardsTrumpValue(PlayTyp);
		Rounds.Add(new Round(this));
		RaiseNewRoundEvent();
	}

	/// <summary>
	/// Gets the current round.
	/// </summary>
	/// <value>
	/// The current round.
	/// </value>
	public IRound CurRound
	{
		get { return Rounds.LastOrDefault(); }
	}

	/// <summary>
	/// Raises the "play end" event.
	/// </summary>
	protected virtual void RaisePlayEndEvent()
	{
		if (PlayEnded != null)
			PlayEnded(this, new PlayEndEventArgs(this));
	}

	/// <summary>
	/// Gets the game.
	/// </summary>
	/// <value>
	/// The current game.
	/// </value>
	public IGame Game
	{
		get { return _game; }
	}

	/// <summary>
	/// Determines wether ruf was searched.
	/// </summary>
	/// <returns>true if ruf was searched, otherwise false</returns>
	public bool IsRufSearched()
	{
		bool bRet = false;

		foreach (IRound round in Rounds)
		{
			bRet = IsRufSearched(round);
			if (bRet)
				break;
		}

		return bRet;
	}

	/// <summary>
	/// Determines wether ruf was searched.
	/// </summary>
	/// <param name="round">The round.</param>
	/// <returns>true if ruf was searched, otherwise false</returns>
	public bool IsRufSearched(IRound round)
	{
		// A called suit is searched only when that suit leads a trick with a card other than an
		// Ober or Unter, since Ober and Unter count as trumps.
		return round.FirstCard != null && round.FirstCard.Cardtype != eCardType.Ober && round.FirstCard.Cardtype != eCardType.Unter && round.FirstCard.Color == RufColor;
	}

	/// <summary>
	/// Gets the rounds.
	/// </summary>
	/// <value>
	/// The rounds.
	/// </value>
	public List<IRound> Rounds
	{
		get { return _rounds; }
	}

	/// <summary>
	/// Raises the NewRound event.
	/// </summary>
	protected virtual void RaiseNewRoundEvent()
	{
		if(NewRound != null)
		{
			IRound lastRound = null;
			// The previous trick is the one before the round just added; on the first trick it
			// stays null.
			if(Rounds.Count > 1)
				lastRound = Rounds[Rounds.Count - 2];
			NewRound(this, new NewRoundEventArgs(CurRound, lastRound, CurrentPlayer));
		}
	}

	/// <summary>
	/// Gets the winner of the last round.
	/// </summary>
	/// <returns>the player or null</returns>
	public IPlayer GetWinnerOfLastRound()
	{
		IPlayer player = null;
		// CurRound is the last entry, so the last finished trick is the second to last one.
		if(Rounds.Count > 1)
			player = Rounds[Rounds.Count - 2].CurrentWinner;

		return player;
	}

	/// <summary>
	/// Gets the highest card in the current round.
	/// </summary>
	/// <value>
	/// The highest card in round.
	/// </value>
	public ICard HighestCardInRound
	{
		get
		{
			ICard HighestCard = null;
			for(int i = 0; i < CurRound.CardPlayed; i++)
			{
				ICard CurCard = CurRound.GetPlayedCard(i).Card;
				if(HighestCard == null)
					HighestCard = CurCard;

				if (IsCardHigher(CurCard, HighestCard))
					HighestCard = CurCard;
			}
			return HighestCard;
		}
	}

	/// <summary>
	/// Determines whether the specified type of card was already played.
	/// </summary>
	/// <param name="card">The type of card.</param>
	/// <param name="color">The color.</param>
	/// <returns>true if it was played already, otherwise false</returns>
	public bool IsCardPlayed(eCardType card, eCardColor color)
	{
		bool bRet = false;
		foreach (IRound round in Rounds)
		{
			if(!bRet)
			{
				for (int i = 0; i < round.CardPlayed; i++)
				{
					if (card == round.GetPlayedCard(i).Card.Cardtype)
					{
						if(color == round.GetPlayedCard(i).Card.Color)
						{
							bRet = true;
							break;
						}
					}
				}
			}
		}
		return bRet;
	}

	/// <summary>
	/// Gets all played cards.
	/// </summary>
	/// <returns>list of cards already played</returns>
	public List<ICard> GetAllPlayedCards()
	{
		List<ICard> lstRet = new List<ICard>();
		foreach (IRound round in Rounds)
		{
			for (int i = 0; i < round.CardPlayed; i++)
			{
				lstRet.Add(round.GetPlayedCard(i).Card);
			}
		}
		return lstRet;
	}

	/// <summary>
	/// Determines whether [is solo play type].
	/// </summary>
	/// <returns>
	///   <c>true</c> if [is solo play type]; otherwise, <c>false</c>.
	/// </returns>
	public bool IsSolo()
	{
		// These range checks depend on the declared order of ePlayTyp; reordering the enum changes
		// which plays they match.
		return PlayTyp >= ePlayTyp.Sie && PlayTyp <= ePlayTyp.SchellenSoloDu || PlayTyp == ePlayTyp.AuchSpielenSolo;
	}

	/// <summary>
	/// Determines whether [is rufspiel play type].
	/// </summary>
	/// <returns>
	///   <c>true</c> if [is rufspiel play type]; otherwise, <c>false</c>.
	/// </returns>
	public bool IsRufspiel()
	{
		return PlayTyp >= ePlayTyp.MitDerAlten && PlayTyp <= ePlayTyp.MitDerSchellen;
	}

	/// <summary>
	/// Determines whether [is wenz play type].
	/// </summary>
	/// <returns>
	///   <c>true</c> if [is wenz play type]; otherwise, <c>false</c>.
	/// </returns>
	public bool IsWenz()
	{
		return PlayTyp >= ePlayTyp.Wenz && PlayTyp <= ePlayTyp.SchellenWenzDu || PlayTyp == ePlayTyp.AuchSpielenWenz;
	}

	/// <summary>
	/// Determines whether [is geier play type].
	/// </summary>
	/// <returns>
	///   <c>true</c> if [is geier play type]; otherwise, <c>false</c>.
	/// </returns>
	public bool IsGeier()
	{
		return PlayTyp >= ePlayTyp.Geier && PlayTyp <= ePlayTyp.SchellenGeierDu || PlayTyp == ePlayTyp.AuchSpielenGeier;
	}

	/// <summary>
	/// Determines whether the specified card is playable.
	/// </summary>
	/// <param name="Player">The player.</param>
	/// <param name="Card">The card.</param>
	/// <returns>true if playable, otherwise false</returns>
	public virtual bool IsCardPlayable(IPlayer Player, ICard Card)
	{
		bool bRet = true;
		
		IHand hand = GetHandForPlayer(Player);

		bRet = hand.HasCard(Card.Cardtype, Card.Color);

		ICard firstCard = null;
		if (bRet)
		{
			// True when the card being checked is the called ace of the current Rufspiel.
			bool bMustPlayAce = ((PlayTyp == ePlayTyp.MitDerAlten && Card.Cardtype == eCardType.Ass && Card.Color == eCardColor.Eichel) ||
			(PlayTyp == ePlayTyp.MitDerBlauen && Card.Cardtype == eCardType.Ass && Card.Color == eCardColor.Grün) ||
			(PlayTyp == ePlayTyp.MitDerSchellen && Card.Cardtype == eCardType.Ass && Card.Color == eCardColor.Schellen));
			if (CurRound != null)
				firstCard = CurRound.FirstCard;

			if (firstCard != null)
			{
				bool bFirstIsTrump = IsCardTrump(firstCard);
				bool bCardIsTrump = IsCardTrump(Card);

				if (bFirstIsTrump)
				{
					if(!bCardIsTrump)
					{
						// A non-trump card may not be played on a trump lead while the hand still
						// holds any trump.
						for(int iCards = 0; iCards < hand.CurrentCards; iCards++)
						{
							ICard curCard = hand.GetCard(iCards);
							if(IsCardTrump(curCard))
								bRet = false;
						}
						// The called ace may not be discarded before its suit has been searched,
						// unless it is the last card in the hand.
						if(bMustPlayAce && !IsRufSearched() && hand.CurrentCards > 1)
							bRet = false;
					}
				}
				else
				{
					eCardColor eColor = firstCard.Color;
					// Playing off-suit, or trumping a non-trump lead, is allowed only when the
					// hand holds no non-trump card of the led suit.
					if(eColor != Card.Color || bCardIsTrump)
					{
						for (int iCards = 0; iCards < hand.CurrentCards; iCards++)
						{
							ICard curCard = hand.GetCard(iCards);
							if(!IsCardTrump(curCard))
							{
								if(curCard.Color == eColor)
									bRet = false;
							}
						}
						if(bMustPlayAce && !IsRufSearched() && hand.CurrentCards > 1)
							bRet = false;
					}
					else // must play ace.
					{
						// When the called suit is led, its holder must play the ace.
						if (((PlayTyp == ePlayTyp.MitDerAlten && eColor == eCardColor.Eichel) ||
							(PlayTyp == ePlayTyp.MitDerBlauen && eColor == eCardColor.Grün) ||
							(PlayTyp == ePlayTyp.MitDerSchellen && eColor == eCardColor.Schellen)) &&
							Card.Cardtype != eCardType.Ass)
						{
							if(hand.HasCard(eCardType.Ass, eColor))
								bRet = false;
						}
					}
				}
			}
			else
			{
				// On a lead, the holder of the called ace may lead another card of that suit only
				// when CheckRunAway allows it.
				if (Card.Cardtype != eCardType.Ass && !IsCardTrump(Card) && !IsRufSearched())
				{
					switch (PlayTyp)
					{
						case ePlayTyp.MitDerAlten:
							if (Card.Color == eCardColor.Eichel)
							{
								if (hand.HasCard(eCardType.Ass, eCardColor.Eichel))
									bRet = CheckRunAway(hand, eCardColor.Eichel);
							}
							break;
						case ePlayTyp.MitDerBlauen:
							if (Card.Color == eCardColor.Grün)
							{
								if (hand.HasCard(eCardType.Ass, eCardColor.Grün))
									bRet = CheckRunAway(hand, eCardColor.Grün);
							}
							break;
						case ePlayTyp.MitDerSchellen:
							if (Card.Color == eCardColor.Schellen)
							{
								if (hand.HasCard(eCardType.Ass, eCardColor.Schellen))
									bRet = CheckRunAway(hand, eCardColor.Schellen);
							}
							break;
					}
				}
			}
		}
		return bRet;
	}

	/// <summary>
	/// Checks the run away.
	/// </summary>
	/// <param name="hand">The hand.</param>
	/// <param name="eColor">Color of the e.</param>
	/// <returns>true if allowed</returns>
	private bool CheckRunAway(IHand hand, eCardColor eColor)
	{
		bool bRet = true;
		int iColorCount = 0;
		for(int iIndex = 0; iIndex < hand.CurrentCards; iIndex++)
		{
			ICard card = hand.GetCard(iIndex);
			// Counts non-trump cards of the called suit, ace included. Leading away is allowed
			// only with at least four of them.
			if (card.Cardtype != eCardType.Ober && card.Cardtype != eCardType.Unter && card.Color == eColor)
				iColorCount++;
		}
		if(iColorCount < 4)
			bRet = false;

		return bRet;
	}

	/// <summary>
	/// Determines whether the specified card is trump based on the actual play type.
	/// </summary>
	/// <param name="card">The card.</param>
	/// <returns>true if trump, otherwise false</returns>
	public virtual bool IsCardTrump(ICard card)
	{
		bool bRet = false;
		// A null card is never trump, so IsCardHigher can treat it as the lowest card.
		if (card == null)
			return false;
		eCardType eCardtype = card.Cardtype;
		eCardColor eColor = card.Color;

		switch (PlayTyp)
		{
			case ePlayTyp.Sie:
				if (eCardtype == eCardType.Ober || eCardtype == eCardType.Unter)
					bRet = true;
				break;
			case ePlayTyp.EichelSolo:
			case ePlayTyp.EichelSoloDu:
				if (eCardtype == eCardType.Ober || eCardtype == eCardType.Unter || eColor == eCardColor.Eichel)
					bRet = true;
				break;
			case ePlayTyp.GrünSolo:
			case ePlayTyp.GrünSoloDu:
				if (eCardtype == eCardType.Ober || eCardtype == eCardType.Unter || eColor == eCardColor.Grün)
					bRet = true;
				break;
			case ePlayTyp.HerzSolo:
			case ePlayTyp.HerzSoloDu:
				if (eCardtype == eCardType.Ober || eCardtype == eCardType.Unter || eColor == eCardColor.Herz)
					bRet = true;
				break;
			case ePlayTyp.SchellenSolo:
			case ePlayTyp.SchellenSoloDu:
				if (eCardtype == eCardType.Ober || eCardtype == eCardType.Unter || eColor == eCardColor.Schellen)
					bRet = true;
				break;

			case ePlayTyp.Wenz:
			case ePlayTyp.DeutscherWenz:
			case ePlayTyp.WenzDu:
			case ePlayTyp.DeutscherWenzDu:
				if (eCardtype == eCardType.Unter)
					bRet = true;
				break;
			case ePlayTyp.EichelWenz:
			case ePlayTyp.EichelWenzDu:
				if (eCardtype == eCardType.Unter || eColor == eCardColor.Eichel)
					bRet = true;
				break;
			case ePlayTyp.GrünWenz:
			case ePlayTyp.GrünWenzDu:
				if (eCardtype == eCardType.Unter || eColor == eCardColor.Grün)
					bRet = true;
				break;
			case ePlayTyp.HerzWenz:
			case ePlayTyp.HerzWenzDu:
				if (eCardtype == eCardType.Unter || eColor == eCardColor.Herz)
					bRet = true;
				break;
			case ePlayTyp.SchellenWenz:
			case ePlayTyp.SchellenWenzDu:
				if (eCardtype == eCardType.Unter || eColor == eCardColor.Schellen)
					bRet = true;
				break;

			case ePlayTyp.Geier:
			case ePlayTyp.DeutscherGeier:
			case ePlayTyp.GeierDu:
			case ePlayTyp.DeutscherGeierDu:
				if (eCardtype == eCardType.Ober)
					bRet = true;
				break;
			case ePlayTyp.EichelGeier:
			case ePlayTyp.EichelGeierDu:
				if (eCardtype == eCardType.Ober || eColor == eCardColor.Eichel)
					bRet = true;
				break;
			case ePlayTyp.GrünGeier:
			case ePlayTyp.GrünGeierDu:
				if (eCardtype == eCardType.Ober || eColor == eCardColor.Grün)
					bRet = true;
				break;
			case ePlayTyp.HerzGeier:
			case ePlayTyp.HerzGeierDu:
				if (eCardtype == eCardType.Ober || eColor == eCardColor.Herz)
					bRet = true;
				break;
			case ePlayTyp.SchellenGeier:
			case ePlayTyp.SchellenGeierDu:
				if (eCardtype == eCardType.Ober || eColor == eCardColor.Schellen)
					bRet = true;
				break;
			case ePlayTyp.MitDerAlten:
			case ePlayTyp.MitDerBlauen:
			case ePlayTyp.MitDerSchellen:
			case ePlayTyp.Ramsch:
			case ePlayTyp.Hochzeit:
				if (eCardtype == eCardType.Ober || eCardtype == eCardType.Unter || eColor == eCardColor.Herz)
					bRet = true;
				break;
		}
		return bRet;
	}

	/// <summary>
	/// Determines whether contains an blatt for the carrer.
	/// </summary>
	/// <param name="play">The game.</param>
	/// <param name="hand">The hand.</param>
	/// <returns>true if contains ruf, otherwise false</returns>
	private bool IsRufInHand(IPlay play, IHand hand)
	{
		bool bRet = false;

		for (int iIndex = 0; iIndex < hand.CurrentCards; iIndex++)
		{
			ICard card = hand.GetCard(iIndex);
			if (card.Cardtype == eCardType.Ass)
			{
				switch (play.PlayTyp)
				{
					case ePlayTyp.MitDerAlten:
						if (card.Color == eCardColor.Eichel)
							bRet = true;
						break;
					case ePlayTyp.MitDerBlauen:
						if (card.Color == eCardColor.Grün)
							bRet = true;
						break;
					case ePlayTyp.MitDerSchellen:
						if (card.Color == eCardColor.Schellen)
							bRet = true;
						break;
					default:
						break;
				}

			}
		}
		return bRet;
	}

	/// <summary>
	/// Gets the player of the actual play.
	/// </summary>
	/// <param name="bPlayer">The b player.</param>
	/// <param name="ignoreSearch">if set to <c>true</c> [ignore plausitest, if ruf was searched].</param>
	/// <returns>The Player</returns>
	public virtual List<IPlayer> GetPlayer(bool bPlayer, bool ignoreSearch)
	{
		List<IPlayer> lstPlayers = new List<IPlayer>();
		
		// Teams can be worked out once the called suit has been searched, when all 32 cards have
		// been played, or when the caller says to ignore the check.
		bool bRufSearched = ignoreSearch || IsRufSearched() || GetAllPlayedCards().Count == 32;

		IPlayer kontraPlayer = PlayOptions.KontraPlayers.FirstOrDefault();

		if (bPlayer)
			lstPlayers.Add(PlayOptions.HighestBetPlayer);

		switch (PlayTyp)
		{
			case ePlayTyp.undefiniert:
				break;
			case ePlayTyp.Sie:
			case ePlayTyp.EichelSolo:
			case ePlayTyp.GrünSolo:
			case ePlayTyp.HerzSolo:
			case ePlayTyp.SchellenSolo:
			case ePlayTyp.EichelSoloDu:
			case ePlayTyp.GrünSoloDu:
			case ePlayTyp.HerzSoloDu:
			case ePlayTyp.SchellenSoloDu:
			case ePlayTyp.Wenz:
			case ePlayTyp.DeutscherWenz:
			case ePlayTyp.EichelWenz:
			case ePlayTyp.GrünWenz:
			case ePlayTyp.HerzWenz:
			case ePlayTyp.SchellenWenz:
			case ePlayTyp.WenzDu:
			case ePlayTyp.DeutscherWenzDu:
			case ePlayTyp.EichelWenzDu:
			case ePlayTyp.GrünWenzDu:
			case ePlayTyp.HerzWenzDu:
			case ePlayTyp.SchellenWenzDu:
			case ePlayTyp.Geier: 
			case ePlayTyp.DeutscherGeier: 
			case ePlayTyp.EichelGeier: 
			case ePlayTyp.GrünGeier: 
			case ePlayTyp.HerzGeier: 
			case ePlayTyp.SchellenGeier:
			case ePlayTyp.GeierDu:
			case ePlayTyp.DeutscherGeierDu:
			case ePlayTyp.EichelGeierDu:
			case ePlayTyp.GrünGeierDu:
			case ePlayTyp.HerzGeierDu:
			case ePlayTyp.SchellenGeierDu:
				if (!bPlayer)
					lstPlayers.AddRange(GetPlayers().Where(player => player != PlayOptions.HighestBetPlayer));
				break;
			case ePlayTyp.MitDerAlten:
				GetPlayersForRufspiel(bPlayer, bRufSearched, lstPlayers, eCardColor.Eichel);
				break;
			case ePlayTyp.MitDerBlauen:
				GetPlayersForRufspiel(bPlayer, bRufSearched, lstPlayers, eCardColor.Grün);
				break;
			case ePlayTyp.MitDerSchellen:
				GetPlayersForRufspiel(bPlayer, bRufSearched, lstPlayers, eCardColor.Schellen);
				break;
			default:
				break;
		}

		// The first Kontra player always joins the opposing side, even when the switch above added
		// no one.
		if(!bPlayer && kontraPlayer != null && !lstPlayers.Contains(kontraPlayer))
			lstPlayers.Add(kontraPlayer);
		return lstPlayers;
	}

	/// <summary>
	/// Gets the Players for Rufspiel.
	/// </summary>
	/// <param name="bPlayer">if set to <c>true</c> [player].</param>
	/// <param name="bRufSearched">if set to <c>true</c> [ruf searched].</param>
	/// <param name="listPlayers">The list players.</param>
	/// <param name="rufColor">Color of the ruf.</param>
	private void GetPlayersForRufspiel(bool bPlayer, bool bRufSearched, List<IPlayer> listPlayers, eCardColor rufColor)
	{
		if(bPlayer)
		{
			if (bRufSearched)
			{
				// HadCard is used so the partner is still found after the ace has left the hand.
				listPlayers.AddRange(GetPlayers().Where(player => GetHandForPlayer(player).HadCard(eCardType.Ass, rufColor)));
			}
		}
		else
		{
			listPlayers.AddRange(GetPlayers().Where(player => player != PlayOptions.HighestBetPlayer && (bRufSearched && !GetHandForPlayer(player).HadCard(eCardType.Ass, rufColor))));
		}
	}

	/// <summary>
	/// Determines whether the specified player is playable.
	/// </summary>
	/// <param name="Player">The player.</param>
	/// <param name="play">The game.</param>
	/// <returns>true if playable, otherwise false</returns>
	public virtual bool IsPlayPlayable(IPlayer Player, ePlayTyp play)
	{
		bool bRet = true;
		IHand hand = GetHandForPlayer(Player);
		int iColorEichel = hand.GetAmountColor(eCardColor.Eichel, false, false);
		int iColorGrün = hand.GetAmountColor(eCardColor.Grün, false, false);
		int iColorSchellen = hand.GetAmountColor(eCardColor.Schellen, false, false);
		bool bEichel = hand.HasCard(eCardType.Ass, eCardColor.Eichel);
		bool bGrün = hand.HasCard(eCardType.Ass, eCardColor.Grün);
		bool bSchellen = hand.HasCard(eCardType.Ass, eCardColor.Schellen);

		switch (play)
		{
			case ePlayTyp.Sie:
				// Sie needs all eight Ober and Unter in one hand.
				if (hand.GetAmount(eCardType.Ober) + hand.GetAmount(eCardType.Unter) < 8)
					bRet = false;
				break;
			case ePlayTyp.Rufspiel:
				bRet = false;
				// A suit can be called only when the bidder holds a non-trump card of that suit
				// but not its ace.
				if (iColorEichel > 0 && !bEichel)
					bRet = true;
				if (iColorGrün > 0 && !bGrün)
					bRet = true;
				if (iColorSchellen > 0 && !bSchellen)
					bRet = true;
				break;
			case ePlayTyp.MitDerAlten:
				bRet = false;
				if (iColorEichel > 0 && !bEichel)
					bRet = true;
				break;
			case ePlayTyp.MitDerBlauen:
				bRet = false;
				if (iColorGrün > 0 && !bGrün)
					bRet = true;
				break;
			case ePlayTyp.MitDerSchellen:
				bRet = false;
				if (iColorSchellen > 0 && !bSchellen)
					bRet = true;
				break;
			case ePlayTyp.Hochzeit:
				// Hochzeit needs exactly one trump in the hand.
				if(hand.GetAmount(eCardType.Ober)+hand.GetAmount(eCardType.Unter)+hand.GetAmountColor(eCardColor.Herz, false, false) != 1)
					bRet = false;
				break;
		}
		return bRet;
	}

	/// <summary>
	/// Determines whether [is card2 higher] [the specified card1].
	/// </summary>
	/// <param name="card1">The card1.</param>
	/// <param name="card2">The card2.</param>
	/// <returns>
	///   <c>true</c> if [is card2 higher] [the specified card1]; otherwise, <c>false</c>.
	/// </returns>
	public virtual bool IsCardHigher(ICard card1, ICard card2)
	{
		bool bRet = false;

		// Returns whether card1 beats card2. A null card1 never wins and a null card2 always
		// loses, so the first card can be compared against an empty slot.
		if (card1 == null)
		{
			return false;
		}

		if (card2 == null)
		{
			return true;
		}

		bool card1trump = IsCardTrump(card1);
		bool card2trump = IsCardTrump(card2);

		if (card1trump && !card2trump)
		{
			return true;
		}

		if(!card1trump && card2trump)
		{
			return false;
		}

		// Between two non-trumps, only a higher card of the same suit wins. A different suit loses
		// even if its rank is higher.
		if (!card1trump && (card1.Cardtype > card2.Cardtype) && (card1.Color == card2.Color))
		{
			return true;
		}
		if (!card1trump && (card1.Color != card2.Color))
		{
			return false;
		}

		eCardType card1Type = card1.Cardtype;
		eCardType card2Type = card2.Cardtype;

		switch (PlayTyp)
		{
			case ePlayTyp.Sie:
			case ePlayTyp.EichelSolo:
			case ePlayTyp.GrünSolo:
			case ePlayTyp.HerzSolo:
			case ePlayTyp.SchellenSolo:
			case ePlayTyp.EichelSoloDu:
			case ePlayTyp.GrünSoloDu:
			case ePlayTyp.HerzSoloDu:
			case ePlayTyp.SchellenSoloDu:
			case ePlayTyp.MitDerAlten:
			case ePlayTyp.MitDerBlauen:
			case ePlayTyp.MitDerSchellen:
			case ePlayTyp.Ramsch:
			case ePlayTyp.Hochzeit:
				if (card1Type == eCardType.Ober && card2Type != eCardType.Ober)
				{
					bRet = true;
				}
				else if (card1Type == eCardType.Unter && card2Type != eCardType.Unter && card2Type != eCardType.Ober)
				{
					bRet = true;
				}
				else if (card1Type == card2Type && card1.Color > card2.Color)
				{
					bRet = true;
				}
				else if (card1Type > card2Type && card2Type != eCardType.Ober && card2Type != eCardType.Unter)
				{
					bRet = true;
				}
				break;
			case ePlayTyp.Wenz:
			case ePlayTyp.DeutscherWenz:
			case ePlayTyp.EichelWenz:
			case ePlayTyp.GrünWenz:
			case ePlayTyp.HerzWenz:
			case ePlayTyp.SchellenWenz:
			case ePlayTyp.WenzDu:
			case ePlayTyp.DeutscherWenzDu:
			case ePlayTyp.EichelWenzDu:
			case ePlayTyp.GrünWenzDu:
			case ePlayTyp.HerzWenzDu:
			case ePlayTyp.SchellenWenzDu:
				if (card1Type == eCardType.Unter && card2Type != eCardType.Unter)
				{
					bRet = true;
				}
				if (card1Type == eCardType.Unter && card2Type == eCardType.Unter && card1.Color > card2.Color)
				{
					bRet = true;
				}
				if (card1Type != eCardType.Unter && card2Type != eCardType.Unter && card1.Color == card2.Color && card1Type > card2Type)
				{
					bRet = true;
				}
				break;
			case ePlayTyp.Geier:
			case ePlayTyp.DeutscherGeier:
			case ePlayTyp.EichelGeier:
			case ePlayTyp.GrünGeier:
			case ePlayTyp.HerzGeier:
			case ePlayTyp.SchellenGeier:
			case ePlayTyp.GeierDu:
			case ePlayTyp.DeutscherGeierDu:
			case ePlayTyp.EichelGeierDu:
			case ePlayTyp.GrünGeierDu:
			case ePlayTyp.HerzGeierDu:
			case ePlayTyp.SchellenGeierDu:
				if (card1Type == eCardType.Ober && card2Type != eCardType.Ober)
				{
					bRet = true;
				}
				if (card1Type == eCardType.Ober && card2Type == eCardType.Ober && card1.Color > card2.Color)
				{
					bRet = true;
				}
				if (card1Type != eCardType.Ober && card2Type != eCardType.Ober && card1.Color == card2.Color && card1Type > card2Type)
				{
					bRet = true;
				}
				break;
		}
		return bRet;
	}

	/// <summary>
	/// Determines wether the player is current player.
	/// </summary>
	/// <param name="player">The player.</param>
	/// <returns>true if player, otherwise false</returns>
	public virtual bool IsPlayer(IPlayer player)
	{
		bool bRet = false;
		// In a Rufspiel, the holder of the called ace counts as a player too, even after playing
		// it.
		if (PlayOptions.HighestBetPlayer == player)
		{
			bRet = true;
		}
		else
		{
			switch (PlayTyp)
			{
				case ePlayTyp.MitDerAlten:
					if(GetHandForPlayer(player).HadCard(eCardType.Ass, eCardColor.Eichel))
						bRet = true;
					break;
				case ePlayTyp.MitDerBlauen:
					if(GetHandForPlayer(player).HadCard(eCardType.Ass, eCardColor.Grün))
						bRet = true;
					break;
				case ePlayTyp.MitDerSchellen:
					if(GetHandForPlayer(player).HadCard(eCardType.Ass, eCardColor.Schellen))
						bRet = true;
					break;
			}
		}
		return bRet;
	}

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="PlayBase"/> has started.
	/// </summary>
	/// <value>
	///   <c>true</c> if started; otherwise, <c>false</c>.
	/// </value>
	public bool Started
	{
		get;
		set;
	}

	/// <summary>
	/// Gets a value indicating whether this instance is a replay.
	/// </summary>
	public bool Replay
	{
		get;
		protected set;
	}
	#endregion
}
