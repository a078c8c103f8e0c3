/*
 * Computer-controlled player built on Player. It bids through a fixed ladder of outbidding steps,
 * picks cards through the advisors loaded by the base class, and decides on Kontra and knocking.
 * On the player's first bidding turn, HandlePlayOptions asks GetPlay for the wanted play and keeps
 * it in _wantsToPlay. Later bidding turns and GivesContra reuse that stored value instead of
 * asking again. WantToKnock judges a random sample of at most four cards from the hand.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.scripts.bl.core;

/// <summary>A computer player</summary>
public class PlayerComputer : Player
{
    /// <summary>(Simple) names of (virtual) players</summary>
    private readonly string[] _names = { "Gerd", "Ralf", "Felix", "Erna", "Susi", "Moni", "Alex", "Babsi", "Pezi", "Bernd", "Didi" };

    /// <summary>Which pictures to be used</summary>
    private readonly int[] _images = { 1, 3, 4, 10, 2, 8, 5, 9, 0, 7, 6 };

    /// <summary>The type play which this player wants to play</summary>
    private ePlayTyp _wantsToPlay;

    /// <summary>Create a new computer player</summary>
    /// <param name="level">The level of this player</param>
    public PlayerComputer( ePlayerLevel level)
    {
        // One random index picks both the name and the image, so both arrays must keep the same
        // length and order. For example, index 3 pairs the fourth name with image 10.
        int random = UnitTestHelper.GetRandom(0, _names.Length);
        _name = _names[random];
        _level = level;
        Image = _images[random];
    }

    /// <summary>Amount of PlayCardAdvisor (depending on adviser level)</summary>
    public int AmountPlayCardAdviser
    {
        get
        {
            // PlayCardAdvisors loads every advisor whose level is at or below this player's. This
            // count keeps only those tagged with exactly this level.
            return PlayCardAdvisors.Count(p => p.PlayerLevel == Level);
        }
    }

    /// <summary>Amount of PlayAdvisor (depending on adviser level)</summary>
    public int AmountPlayAdviser
    {
        get
        {
            // PlayAdvisor already loads only advisors of exactly this level, so the filter here
            // matches all of them.
            return PlayAdvisor.Count(p => p.PlayerLevel == Level);
        }
    }

    /// <summary>Contains the index value of "our" image</summary>
    public int Image { get; private set; }

    #region Overrides of Player

    /// <summary>Is this a real (meant as human) player?</summary>
    public override bool RealPlayer { get { return false; } }

    /// <summary>Handle a play options event</summary>
    /// <param name="game">The game</param>
    /// <param name="play">The round</param>
    /// <param name="options">his options</param>
    /// <returns></returns>
    public override bool HandlePlayOptions(IGame game, IPlay play, IPlayOptions options)
    {
        UnitTestHelper.Log("PlayerComputer -> HandlePlayOptions: " + Name + "\r\n");
        // undefiniert means this player has not bid yet. The advisors are asked only on that first
        // turn.
        if (options.GetPlayersBet(this) == ePlayTyp.undefiniert)
        {
            // what do we want to play on our hand action?
            IHand hand = play.GetHandForPlayer(this);
            IPlayAdvisor foundAdvisor;
            // GetPlay applies its priority order, so a higher play such as Sie overrides a
            // Rufspiel wish.
            _wantsToPlay = GetPlay(hand, play, game, out foundAdvisor);
        }

        // In these three cases the stored wish is placed unchanged: after an earlier pass, while
        // already holding the highest bet, or when nothing is wanted.
        if (options.GetPlayersBet(this) == ePlayTyp.Weiter
            || options.HighestBetPlayer == this
            || _wantsToPlay == ePlayTyp.Weiter)
        {
            options.PlaceBet(this, _wantsToPlay);
        }            
        else if (options.HighestBet == ePlayTyp.Weiter)
        {
            // Nobody has bid anything but Weiter yet, so an opening Spielen is placed whatever
            // play is wanted.
            options.PlaceBet(this, ePlayTyp.Spielen);
        }
        else if (options.HighestBet == ePlayTyp.Spielen && PlayTypeHelper.GetMainLevel(_wantsToPlay) != ePlayTyp.Rufspiel)
        {
            // Against a plain Spielen only a non-Rufspiel wish may raise. A Rufspiel wish matches
            // nothing in the else branch and ends in Weiter.
            options.PlaceBet(this, ePlayTyp.AuchSpielen);
        }
        else
        {
            // order here has to stay like that! (else this match will not work)
            if (options.HighestBet == ePlayTyp.AuchSpielen)
            {
                // After AuchSpielen, each non-Rufspiel wish is placed in its AuchSpielen form and
                // the method returns at once.
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.Wenz)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenWenz);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.WenzDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenWenzDu);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.Geier)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenGeier);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.GeierDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenGeierDu);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.Solo)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenSolo);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.SoloDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenSoloDu);
                    return true;
                }
            }
            // Against AuchSpielenWenz or AuchSpielenGeier, a plain Wenz or Geier can no longer
            // raise. Only Solo and the Du plays can.
            if (options.HighestBet == ePlayTyp.AuchSpielenWenz || options.HighestBet == ePlayTyp.AuchSpielenGeier)
            {
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.WenzDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenWenzDu);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.GeierDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenGeierDu);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.Solo)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenSolo);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.SoloDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenSoloDu);
                    return true;
                }
            }
            // Against AuchSpielenSolo only a Du play can raise. A Wenz wish, for instance, falls
            // through and passes.
            if (options.HighestBet == ePlayTyp.AuchSpielenSolo)
            {
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.WenzDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenWenzDu);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.GeierDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenGeierDu);
                    return true;
                }
                if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.SoloDu)
                {
                    options.PlaceBet(this, ePlayTyp.AuchSpielenSoloDu);
                    return true;
                }
            }
            // Against WenzDu or GeierDu, only a SoloDu wish still raises.
            if (options.HighestBet == ePlayTyp.AuchSpielenWenzDu && PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.SoloDu)
            {
                options.PlaceBet(this, ePlayTyp.AuchSpielenSoloDu);
            }
            else if (options.HighestBet == ePlayTyp.AuchSpielenGeierDu && PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.SoloDu)
            {
                options.PlaceBet(this, ePlayTyp.AuchSpielenSoloDu);
            }
            else
            {
                // A wish that cannot outbid ends in Weiter. Resetting _wantsToPlay makes later
                // bidding turns repeat the pass, and GivesContra then compares against Weiter.
                options.PlaceBet(this, ePlayTyp.Weiter);
                _wantsToPlay = ePlayTyp.Weiter;
            }
        }
        // Computer players always report that they handled the options.
        return true;
    }

    /// <summary>Play a card, here we ask our PlayCardAdvisor's</summary>
    public override void PlayCard()
    {
        ICard card = null;
        IHand hand = Play.GetHandForPlayer(this);            
        IPlayCardAdvisor foundAdvisor = null;
        // foundAdvisor stays null when GetCardToPlay decides without advisors, because only one
        // card is in hand or only one card is playable.
        card = GetCardToPlay(hand, Play, Play.CurRound, ref foundAdvisor);
        // The flag passed to Play.PlayCard is false only when a wisdom-0 advisor chose the card.
        // It is true with no advisor or with higher wisdom.
        if (card != null)
        {
            // we allow human player to check some advisor stuff
            Play.PlayCard(this, card, foundAdvisor == null || foundAdvisor.Wisdom != 0);
        }

        // The log line includes the advisor's wisdom and description, so each chosen card can be
        // traced to the rule that picked it.
        if (foundAdvisor != null)
        {
            UnitTestHelper.Log(Name + ": " + card + ", Wert: " + foundAdvisor.Wisdom + " Regel: " + foundAdvisor + " " + foundAdvisor.Description + "\r\n");
        }
        else
        {
            UnitTestHelper.Log(Name + ": Karte: " + card + " Advisor: keiner\r\n");
        }
        UnitTestHelper.Log("______________________________________________________________\r\n");
    }

    /// <summary>Does this player want to add a Kontra for playTyp?</summary>
    /// <param name="playTyp">playtyp</param>
    /// <returns>true when the player gives a kontra</returns>
    public override bool GivesContra(ePlayTyp playTyp)
    {
        bool giveKontra = false;
        // Weiter is not a play, so no Kontra is possible against it.
        if (playTyp != ePlayTyp.Weiter)
        {
            // Only a player not contained in Play.GetPlayer(true, true) considers giving Kontra.
            if (!Play.GetPlayer(true, true).Contains(this))
            {
                // Against a Rufspiel, any Rufspiel wish of its own is enough. Against other plays
                // the wish must equal playTyp exactly, so a Wenz wish gives no Kontra against
                // WenzDu.
                if (PlayTypeHelper.GetMainLevel(playTyp) == ePlayTyp.Rufspiel)
                {
                    if (PlayTypeHelper.GetMainLevel(_wantsToPlay) == ePlayTyp.Rufspiel)
                    {
                        giveKontra = true;
                    }
                }
                else
                {
                    if (playTyp == _wantsToPlay)
                    {
                        giveKontra = true;
                    }
                }
            }
        }
        return giveKontra;
    }

    /// <summary>Does this player want to knock?</summary>
    /// <returns>true if player wants to knock</returns>
    public override bool WantToKnock()
    {
        IHand hand = Play.GetHandForPlayer(this);
        List<ICard> cards = hand.GetCards().ToList();
        // Random cards are removed until at most four remain. A larger hand is judged by a random
        // four-card sample, and a hand of four or fewer is used whole.
        while (cards.Count > 4)
        {
            cards.RemoveAt(UnitTestHelper.GetRandom(0, cards.Count));
        }
        int ober = cards.Count(c => c.Cardtype.Equals(eCardType.Ober));
        int unter = cards.Count(c => c.Cardtype.Equals(eCardType.Unter));
        // The colour counts exclude Ober and Unter, while asse counts aces of every colour.
        int herz = cards.Count(c => !c.Cardtype.Equals(eCardType.Ober) && !c.Cardtype.Equals(eCardType.Unter) && c.Color.Equals(eCardColor.Herz));
        int eichel = cards.Count(c => !c.Cardtype.Equals(eCardType.Ober) && !c.Cardtype.Equals(eCardType.Unter) && c.Color.Equals(eCardColor.Eichel));
        int gruen = cards.Count(c => !c.Cardtype.Equals(eCardType.Ober) && !c.Cardtype.Equals(eCardType.Unter) && c.Color.Equals(eCardColor.Grün));
        int schellen = cards.Count(c => !c.Cardtype.Equals(eCardType.Ober) && !c.Cardtype.Equals(eCardType.Unter) && c.Color.Equals(eCardColor.Schellen));
        int asse = cards.Count(c => c.Cardtype.Equals(eCardType.Ass));
        // Any single pattern triggers a knock. For example, Ober, Ober and two plain Eichel cards
        // give ober 2 and eichel 2, which knocks at the Eichel check.
        if (ober + unter >= 3)
        {
            return true;
        }
        // Ober and Ass never overlap, so with four cards this holds only when every card is an
        // Ober or an Ass.
        if (ober + asse == 4)
        {
            return true;
        }
        if (unter + asse == 4) {
            return true;
        }
        if (ober == 2 && herz == 2) {
            return true;
        }
        if (ober == 2 && eichel == 2) {
            return true;
        }
        if (ober == 2 && gruen == 2) {
            return true;
        }
        if (ober == 2 && schellen == 2) {
            return true;
        }
        // One Ober, one Unter and two plain Herz cards are enough here. No other colour has this
        // rule.
        if (ober >= 1 && unter >= 1 && herz >= 2) {
            return true;
        }
        return false;
    }

    #endregion //Overrides of Player
}
