using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.scripts.bl.core.game;
using Assets.scripts.bl.core;

namespace Assets.scripts.bl.core
{
    /// <summary>
    /// A Basis Schafkopf Game
    /// </summary>
    public abstract class GameBase : IGame
    {
		#region Fields
        protected IPlay _CurPlay;

        protected IPlayer _Dealer;

        protected IPlayer _curPlayer;

        /// <summary>
        /// True for the long 32-card deck with four players, false for 24 cards and three.
        /// </summary>
        private bool _lang;

        protected List<IPlayer> _players = new List<IPlayer>();

        protected List<ICard> _cards = new List<ICard>();

        private readonly List<ePlayTyp> _AllowedPlayTypes = new List<ePlayTyp>();
		#endregion Fields
                   
        /// <summary>
        /// new play event handler
        /// </summary>
        public event NewPlayEvent OnNewPlay;

        /// <summary>
        /// Occurs when [on player added].
        /// </summary>
        public event PlayerChangedEvent OnPlayerAdded;

        /// <summary>
        /// player switched handler
        /// </summary>
        public event PlayerChangedEvent OnPlayerSwitched;

		#region Properties
        /// <summary>
        /// Gets the amount of cards.
        /// </summary>
        /// <value>
        /// The amount of cards.
        /// </value>
        public int AmountOfCards { get { return _lang ? 32 : 24; } }

        /// <summary>
        /// Gets the amount of players.
        /// </summary>
        /// <value>
        /// The amount of players.
        /// </value>
        public int AmountOfPlayers { get { return _lang ? 4 : 3; } }
		#endregion Properties

		#region Construction
        /// <summary>
        /// Prepares a new instance of the class <see cref="GameBase"/>.
        /// </summary>
        /// <param name="lang"><c>true</c> Usage of 32 Card Language</param>
        protected GameBase(bool lang)
        {
            // The multiplier starts at 1, which leaves the base value unchanged until something
            // raises it.
            PlayMultiplier = 1;
            _lang = lang;
            CreateCards(lang);
        }
		#endregion Construction

        /// <summary>
        /// create cards for the game
        /// </summary>
        /// <param name="lang"><c>true</c> Usage of 32 Card Language</param>
        private void CreateCards(bool lang)
        {
            // Suit order is Eichel, Grün, Herz, Schellen; i = 0 keeps the Eichel default.
            for (int i = 0; i < 4; i++)
            {
                eCardColor col = eCardColor.Eichel;

                switch (i)
                {                    
                    case 1:
                        col = eCardColor.Grün;
                        break;
                    case 2:
                        col = eCardColor.Herz;
                        break;
                    case 3:
                        col = eCardColor.Schellen;
                        break;
                }                

                Cards.Add(Card.GetCard(eCardType.Ass, col));
                Cards.Add(Card.GetCard(eCardType.König, col));
                Cards.Add(Card.GetCard(eCardType.Ober, col));
                Cards.Add(Card.GetCard(eCardType.Unter, col));
                Cards.Add(Card.GetCard(eCardType.Zehner, col));
                Cards.Add(Card.GetCard(eCardType.Neuner, col));
                
                // Achter and Siebener are added only for the long deck, giving 8 x 4 = 32 cards
                // instead of 6 x 4 = 24.
                if(lang)
                {
                    Cards.Add(Card.GetCard(eCardType.Achter, col));
                    Cards.Add(Card.GetCard(eCardType.Siebener, col));
                }
            }
            
        }

        /// <summary>
        /// Gets or sets the created game.
        /// </summary>
        /// <value>
        /// The created game.
        /// </value>
        public static GameBase CreatedGame { get; set; }

        /// <summary>
        /// active player
        /// </summary>
        public IPlayer CurPlayer
        {
            get{return _curPlayer; }
            set{_curPlayer = value; }
        }
        
        /// <summary>
        /// name of the game
        /// </summary>
        public string Name
        {
            get { return string.Empty; }
        }
        
        /// <summary>
        /// typ 
        /// </summary>
        public eGametyp Typ
        {
            get { return eGametyp.undefiniert; }
        }
           
        /// <summary>
        /// players
        /// </summary>
        public List<IPlayer> Players
        {
            get { return _players; }
        }

        /// <summary>
        /// set next player
        /// </summary>
        /// <param name="player"> current player </param>
        public virtual void SetNextPlayer(IPlayer player)
        {
            SetCurPlayer(NextPlayer(player));
        }       

        /// <summary>
        /// Gets the cur play.
        /// </summary>
        /// <value>
        /// The cur play.
        /// </value>
        public IPlay CurPlay
        {
            get { return _CurPlay; }
        }
       
        /// <summary>
        /// card stack
        /// </summary>
        public List<ICard> Cards
        {
            get { return _cards; }
        }        

        /// <summary>
        /// count the cards per player
        /// </summary>
        public int AmountOfCardsPerPlayers
        {
            // Always 8, whichever deck is used.
            get { return 8; }
        }

        /// <summary>
        /// Raise new play event
        /// </summary>
        /// <param name="play">The play.</param>
        protected virtual void RaiseNewPlayEvent(IPlay play)
        {
            if (OnNewPlay != null)
                OnNewPlay(this, new NewPlayEventArgs(this, play));
        }

        /// <summary>
        /// raise player changed event
        /// </summary>
        /// <param name="player"></param>
        protected virtual void RaisePlayerSwitchEvent(IPlayer player)
        {
            if (OnPlayerSwitched != null)
                OnPlayerSwitched(this, new PlayerChangedEventArgs(player));
        }


        /// <summary>
        /// Adds a player to the current game
        /// </summary>
        /// <param name="playerAdd">The player add.</param>
        /// <returns></returns>
        public bool AddPlayer(IPlayer playerAdd)
        {
            // A name that matches an existing player ignoring case is rejected and the list is
            // left unchanged.
            bool res = true;
            foreach (IPlayer player in Players)
            {
                if (player.Name.Equals(playerAdd.Name, StringComparison.CurrentCultureIgnoreCase))
                    res = false;
            }

            if (res)
            {
				// The players are rebuilt ordered by table position, so turn order follows
				// seating. A second player at an occupied position makes SortedList.Add throw.
				SortedList<eTablePosition, IPlayer> p = new SortedList<eTablePosition, IPlayer>();
                foreach (IPlayer player in Players)
                {
                    p.Add(player.Position, player);
                }

                p.Add(playerAdd.Position, playerAdd);

                Players.Clear();
                foreach (KeyValuePair<eTablePosition, IPlayer> pp in p)
                {
                    Players.Add(pp.Value);
                }
                
                // Attached and announced only after the list has been rebuilt, so handlers see the
                // final seating.
                playerAdd.AttachToGame(this);

                if (OnPlayerAdded != null)
                    OnPlayerAdded(this, new PlayerChangedEventArgs(playerAdd));
            }

            return res;
        }

        /// <summary>
        /// Calculates the next player
        /// </summary>
        /// <param name="player">the current player</param>
        /// <returns>the next player</returns>        
        public virtual IPlayer NextPlayer(IPlayer player)
        {
            IPlayer nextPlayer;
            // A player not in the list gives -1, and the result is then the first player.
            int index = Players.IndexOf(player);

            if (index < Players.Count - 1)
            {
                nextPlayer = Players[index + 1];
            }
            else
            {
                // Wraps from the last seat back to the first.
                nextPlayer = Players[0];
            }
            return nextPlayer;
        }

        /// <summary>
        /// Gets the types that are currently allowed to play.
        /// </summary>
        /// <value>
        /// The types that are allowed to play.
        /// </value>
        public List<ePlayTyp> AllowedPlayTyps
        {
            get { return _AllowedPlayTypes; }
        }

        /// <summary>
        /// Gets the knockings that are allowed for this play.
        /// </summary>
        /// <value>
        /// The allowed knockings.
        /// </value>
        public eKnocking AllowedKnocking
        {
            get
            {
                return eKnocking.undefiniert;
            }
        }

        /// <summary>
        /// serialize
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Flat '|'-separated text: section labels, each followed by their values and a
            // trailing '|'.
            StringBuilder str = new StringBuilder("game|");

            str.Append(Typ.ToString());
            str.Append("|");
            str.Append("cardsperplayer|");
            str.Append(AmountOfCardsPerPlayers);
            str.Append("|");
            str.Append("player|");
            foreach (IPlayer player in Players)
            {
                str.Append(player.Name);
                str.Append("|");
            }
            str.Append("cards|");
            foreach (ICard card in Cards)
            {
                str.Append(card.ToString());
                str.Append("|");
            }
            str.Append("allowedplaytypes|");
            foreach (ePlayTyp typ in AllowedPlayTyps)
            {
                str.Append(typ.ToString());
                str.Append("|");
            }

            return str.ToString();
        }

        /// <summary>
        /// Gets the type of the server.
        /// </summary>
        /// <value>
        /// The type of the server.
        /// </value>
        public virtual eServerTyp ServerTyp
        {
            get { return eServerTyp.lokal; }
        }	

        /// <summary>
        /// Sets the game players next player
        /// </summary>
        /// <param name="player"></param>
        public void SetCurPlayer(IPlayer player)
        {
            CurPlayer = player;
            RaisePlayerSwitchEvent(player);
        }

        /// <summary>
        /// Gets or sets the dealer.
        /// </summary>
        /// <value>
        /// The dealer.
        /// </value>
        public IPlayer Dealer
        {
            get { return _Dealer; }
            set { _Dealer = value; }
        }

        /// <summary>
        /// Starts the play
        /// </summary>
        public virtual void StartPlay()
        {
            
        }

        /// <summary>
        /// Creates the other players.
        /// </summary>
        /// <param name="level">The level.</param>
        public virtual void CreateOtherPlayers(ePlayerLevel level)
        {
            
        }

        /// <summary>
        /// Gets or sets the play multiplier.
        /// </summary>
        /// <value>
        /// The play multiplier.
        /// </value>
        public int PlayMultiplier { get; set; }

        /// <summary>
        /// Gets or sets the stock.
        /// </summary>
        /// <value>
        /// The stock.
        /// </value>
        public int Stock { get; set; }

        /// <summary>
        /// Creates a new play
        /// </summary>
        /// <param name="replay">if set to <c>true</c> [replay].</param>
        /// <returns></returns>
        public abstract IPlay CreatePlay(bool replay);

        /// <summary>
        /// Sets the dealer.
        /// </summary>
        /// <param name="raiseEvent">if set to <c>true</c> [raise event].</param>
        /// <param name="replay">if set to <c>true</c> [replay].</param>
        protected void SetDealer(bool raiseEvent, bool replay)
        {
            // A replay keeps the same dealer. Otherwise the first dealer is chosen at random and
            // after that the role moves one seat on.
            if (!replay)
                Dealer = Dealer == null ? Players[UnitTestHelper.GetRandom(0, Players.Count)] : NextPlayer(Dealer);

            // The player after the dealer always moves first.
            CurPlayer = NextPlayer(Dealer);

            if (raiseEvent)
                RaisePlayerSwitchEvent(CurPlayer);
        }
    }
}
