using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.scripts.bl.core;

#pragma warning disable 169

/// <summary>
/// Base player; its default bidding behaviour is to always say Weiter.
/// </summary>
[Serializable]
public class Player : IPlayer
{
    /// <summary>Players level</summary>
    public ePlayerLevel _level;

    /// <summary>The game the player is playing in</summary>
    protected IGame _game;

    /// <summary>Players name</summary>
    public string _name = string.Empty;

    /// <summary>Current play</summary>
    IPlay _play;

    /// <summary>Players position ( which of 1 - 4 he has )</summary>
    private eTablePosition _position;

    /// <summary>All PlayCardAdvisors of a player</summary>
    private List<IPlayCardAdvisor> _playCardAdvisors;

    public Player() { }

    #region Implementation of IPlayer

    /// <summary>The playadvisors of this player's level</summary>
    List<IPlayAdvisor> _playAdvisor = null;

    /// <summary>Game a player is playing</summary>
    public IGame Game
    {
        get { return _game; }
        set { _game = value; }
    }

    /// <summary>Players name</summary>
    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    /// <summary>Is this a real (meant as human) player?</summary>
    public virtual bool RealPlayer { get { return true; } }

    /// <summary>Players level</summary>
    public ePlayerLevel Level
    {
        get { return _level; }
    }

    /// <summary>Players position (which number from 1 - 4)</summary>
    public eTablePosition Position
    {
        get { return _position; }
        set { _position = value; }
    }

    /// <summary>Stores the current play</summary>
    public IPlay Play
    {
        get { return _play; }
        set { _play = value; }
    }

    /// <summary>Handle a play options event</summary>
    /// <remarks>Called when a player has to make a Bet</remarks>
    /// <param name="game">The game</param>
    /// <param name="play">The round</param>
    /// <param name="options">his options</param>
    /// <returns></returns>
    public virtual bool HandlePlayOptions(IGame game, IPlay play, IPlayOptions options)
    {
        // Default bidding: always passes.
        options.PlaceBet(this, ePlayTyp.Weiter);
        return true;
    }


    /// <summary>Attach to a game</summary>
    /// <param name="game">The game</param>
    /// <returns>true on success, false otherwise</returns>
    public bool AttachToGame(IGame game)
    {
        Game = game;
        // The handler ignores events of other games, so a shared event source does no harm.
        Game.OnNewPlay += _game_OnNewPlay;
        return true;
    }

    /// <summary>Player shall play a card</summary>
    public virtual void PlayCard() { }

    #endregion //Implementation of IPlayer

    /// <summary>Stores the new play of our game</summary>
    private void _game_OnNewPlay(object sender, NewPlayEventArgs e)
    {
        // Only plays of the attached game are stored.
        if (e.Game == Game)
        {
            _play = e.Play;
        }
    }

    /// <summary>String representation of player</summary>
    public override string ToString()
    {
        return _name;
    }

    /// <summary>All PlayCardAdvisors of a player</summary>
    protected List<IPlayCardAdvisor> PlayCardAdvisors
    {
        get
        {
            // Built lazily once per player by scanning the assembly for advisor attributes.
            if (_playCardAdvisors == null)
            {
                _playCardAdvisors = new List<IPlayCardAdvisor>();
                Assembly assem = Assembly.GetExecutingAssembly();
                Type[] types = assem.GetTypes();
                foreach (Type type in types)
                {
                    object[] typeAttrs;
                    typeAttrs = type.GetCustomAttributes(false);
                    foreach (object attr in typeAttrs)
                    {
                        PlayCardAdvisorAttributes pcaa = attr as PlayCardAdvisorAttributes;
                        if (pcaa != null)
                        {
                            // Includes every advisor up to the player's level, so higher levels
                            // also use the lower-level rules.
                            if (pcaa.Level <= Level)
                            {
                                // Only types with a public parameterless constructor are
                                // instantiated; the rest are skipped silently.
                                ConstructorInfo constructor1 = type.GetConstructor(new Type[0]);
                                if (constructor1 != null)
                                {
                                    IPlayCardAdvisor advisor = constructor1.Invoke(new object[0]) as IPlayCardAdvisor;
                                    if (advisor != null)
                                    {
                                        advisor.PlayerLevel = pcaa.Level;
                                        _playCardAdvisors.Add(advisor);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return _playCardAdvisors;
        }
    }

    /// <summary>All playadvisors of a player</summary>
    protected List<IPlayAdvisor> PlayAdvisor
    {
        get
        {
            //Caching the playadvisors.
            if (_playAdvisor == null)
            {
                _playAdvisor = new List<IPlayAdvisor>();
                Assembly assem = Assembly.GetExecutingAssembly();
                Type[] types = assem.GetTypes();
                foreach (Type type in types)
                {
                    object[] typeAttrs;
                    typeAttrs = type.GetCustomAttributes(false);
                    foreach (object attr in typeAttrs)
                    {                        
                        PlayAdvisorAttributes paa = attr as PlayAdvisorAttributes;
                        if (paa != null)
                        {
                            // Exact level match, unlike card advisors, which use all levels up to
                            // the player's.
                            if (paa.Level == Level)
                            {
                                ConstructorInfo constructor1 = type.GetConstructor(new Type[0]);
                                if (constructor1 != null)
                                {
                                    IPlayAdvisor advisor = constructor1.Invoke(new object[0]) as IPlayAdvisor;
                                    if (advisor != null)
                                    {
                                        advisor.PlayerLevel = paa.Level;
                                        _playAdvisor.Add(advisor);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return _playAdvisor;
        }
    }

    /// <summary>Get a play see if we want to play</summary>
    /// <param name="play">get play advice on the play</param>
    ///<param name="game">The game</param>
    /// <param name="hand">Player's hand</param>
    /// <param name="foundAdvisor">the first advisor we found</param>
    /// <returns>Play type</returns>
    public ePlayTyp GetPlay(IHand hand, IPlay play, IGame game, out IPlayAdvisor foundAdvisor)
    {
        ePlayTyp playToMake = ePlayTyp.Weiter;
        ePlayTyp playToMakeRuf = ePlayTyp.Weiter;
        ePlayTyp playToMakeWen = ePlayTyp.Weiter;
        ePlayTyp playToMakeSolo = ePlayTyp.Weiter;
        ePlayTyp playToMakeGeier = ePlayTyp.Weiter;
        ePlayTyp playToMakeSie = ePlayTyp.Weiter;

        IPlayAdvisor ruf = null;
        IPlayAdvisor wen = null;
        IPlayAdvisor solo = null;
        IPlayAdvisor geier = null;
        IPlayAdvisor sie = null;

        foundAdvisor = null;

        List<ePlayTyp> playTyps = game.AllowedPlayTyps;
        ePlayPosition position = ePlayPosition.none;
        // The dealer bids last, so it gets the fourth position.
        if (this == Game.Dealer)
        {
            position = ePlayPosition.fourth;
        }
        else
        {
            List<IPlayer> list = new List<IPlayer>();
            // The player list is added twice so that counting from the player after the dealer
            // wraps around the table.
            list.AddRange(Game.Players);
            list.AddRange(Game.Players);
            bool isDealer = false;
            //start with player after the dealer
            foreach (IPlayer ply in list)
            {
                if (ply == Game.Dealer)
                {
                    isDealer = true;
                }
                else if(isDealer)
                {
                    // Counts seats after the dealer: the player right after the dealer becomes
                    // first.
                    position = position + 1;
                    if (ply == this)
                    {
                        break;
                    }
                }
            }
        }

        foreach (IPlayAdvisor advisor in PlayAdvisor)
        {
            ePlayTyp advice = advisor.GetPlay(hand, playTyps, position);            
            // With several advisors for one play type, the last one in the list wins.
            switch (advisor.PlayTyp)
            {
                case ePlayTyp.Sie:
                    playToMakeSie = advice;
                    sie = advisor;
                    break;
                case ePlayTyp.Solo:
                    playToMakeSolo = advice;
                    solo = advisor;
                    break;
                case ePlayTyp.Wenz:
                    playToMakeWen = advice;
                    wen = advisor;
                    break;
                case ePlayTyp.Geier:
                    playToMakeGeier = advice;
                    geier = advisor;
                    break;
                case ePlayTyp.Rufspiel:
                    playToMakeRuf = advice;
                    ruf = advisor;
                    break;
            }
        }

        // prio of play types (later ones win): 
        // Rufspiel             (first try Rufspiel)
        // Wenz                 (yep Wenz)
        // Geier                (now its Geier)
        // Solo                 (its the turn of Solo)
        // WenzDu               (any Du beats the plays without Du)
        // GeierDu              (here too)
        // SoloDu               (here again)  
        // Sie                  (finally, highest: Sie)

        // Rufspiel
        if (playToMakeRuf != ePlayTyp.Weiter)
        {
            playToMake = playToMakeRuf;
            foundAdvisor = ruf;
        }

        // Wenz
        if (playToMakeWen != ePlayTyp.Weiter)
        {
            foundAdvisor = wen;
            playToMake = playToMakeWen;
        }

        // Geier
        if (playToMakeGeier != ePlayTyp.Weiter)
        {
            foundAdvisor = geier;
            playToMake = playToMakeGeier;
        }

        // Solo
        if (playToMakeSolo != ePlayTyp.Weiter)
        {
            foundAdvisor = solo;
            playToMake = playToMakeSolo;
        }
        
        // Wenz du
        if (PlayTypeHelper.IsDu(playToMakeWen))
        {
            foundAdvisor = wen;
            playToMake = playToMakeWen;
        }
        
        // Gier Du
        if (PlayTypeHelper.IsDu(playToMakeGeier))
        {
            foundAdvisor = geier;
            playToMake = playToMakeGeier;
        }
        
        // Solo Du
        if (PlayTypeHelper.IsDu(playToMakeSolo))
        {
            foundAdvisor = solo;
            playToMake = playToMakeSolo;
        }

        // Sie
        if (playToMakeSie != ePlayTyp.Weiter)
        {
            foundAdvisor = sie;
            playToMake = playToMakeSie;
        }

        return playToMake;
    }

    /// <summary>Ask all advisors, what shall be played now. Depending on wisdom return one</summary>
    /// <param name="hand">The hand of a player</param>
    /// <param name="play">play handle</param>
    /// <param name="foundAdvisor">first advisor who delivered a play</param>
    /// <param name="round">current round</param>
    /// <returns>Card to play</returns>
    internal ICard GetCardToPlay(IHand hand, IPlay play, IRound round, ref IPlayCardAdvisor foundAdvisor)
    {
        ICard card = null;
        ePlayTyp mainPlayTyp = PlayTypeHelper.GetMainLevel(play.PlayTyp);
        uint highestWisdom = 0;
        Dictionary<IPlayCardAdvisor, ICard> dictPlayCards = new Dictionary<IPlayCardAdvisor, ICard>();
        // if only one card left return this one
        if (hand.CurrentCards == 1)
        {
            card = hand.GetCard(0);
        }
        else
        {
            for (int i = 0; i < hand.CurrentCards; i++)
            {
                ICard myCard = hand.GetCard(i);
                // Scans for exactly one playable card; a second one clears the choice so the
                // advisors decide.
                if (play.IsCardPlayable(this, myCard))
                {
                    if (card != null)
                    {
                        card = null;
                        //more than one playable card left, we have to ask the advisors
                        break;
                    }
                    card = myCard;
                }
            }

            if (card == null)
            {
                foreach (IPlayCardAdvisor playCardAdviser in PlayCardAdvisors)
                {
                    if (!playCardAdviser.PlayTyps.Contains(PlayTypeHelper.GetMainLevel(mainPlayTyp)))
                    {
                        continue;
                    }
                    ICard helperCard = playCardAdviser.GetPlayCard(hand, play, this, play.CurRound);
                    // Tracks the highest wisdom among advisors that returned a card.
                    if (helperCard != null && playCardAdviser.Wisdom >= highestWisdom)
                    {
                        highestWisdom = playCardAdviser.Wisdom;
                    }
                    if (helperCard != null)
                    {
                        dictPlayCards.Add(playCardAdviser, helperCard);
                    }
                }

                // Picks at random among the advisors sharing the highest wisdom; if none returned
                // a card, indexing the empty list throws.
                var toRandom = dictPlayCards.Where(a => a.Key.Wisdom == highestWisdom);
                IList<KeyValuePair<IPlayCardAdvisor, ICard>> ls = toRandom as IList<KeyValuePair<IPlayCardAdvisor, ICard>> ?? toRandom.ToList();
                int random = UnitTestHelper.GetRandom(0, ls.Count());
                foundAdvisor = ls.ToArray()[random].Key;
                card = ls.ToArray()[random].Value;
            }
        }
        return card;
    }

    /// <summary>Does this player want to add a Kontra for playTyp?</summary>
    /// <param name="playTyp">playtyp</param>
    /// <returns>true when the player gives a kontra</returns>
    public virtual bool GivesContra(ePlayTyp playTyp)
    {
        // Base players never give Kontra.
        return false;
    }

    /// <summary>Does this player want to knock?</summary>
    /// <returns>true if player wants to knock</returns>
    public virtual bool WantToKnock()
    {
        return false;
    }
}
