/*
 * Checks the card rules by building real games from fixed hands. RulesDeal.NewGame seats four
 * beginner computer players, Deal lays the hands out round-robin, lets seat 0 bid and opens the
 * first trick, and the test classes then play cards or ask the play directly. Playability, trick
 * winners and bid rank each use a small deal, and WholeDeal plays a full deal through the
 * computers' own bidding and card choice. NewGame sets the static UnitTestHelper.InsideUnitTest
 * flag before each game is built.
 */
using System.Linq;
using Assets.scripts.bl.core;
using Assets.scripts.bl.core.game;
using Xunit;

/// <summary>A game of four computer players, and fixed deals for the rule tests.</summary>
public static class RulesDeal
{
    public static GameSingle NewGame()
    {
        // Set before the GameSingle is constructed, so the game is already built with the flag on.
        UnitTestHelper.InsideUnitTest = true;
        var game = new GameSingle(true);
        // As GameController.CreateNewGame fills them (without Farbwenz and Geier).
        game.AllowedPlayTyps.AddRange(new[]
        {
            ePlayTyp.Rufspiel, ePlayTyp.MitDerAlten, ePlayTyp.MitDerBlauen, ePlayTyp.MitDerSchellen,
            ePlayTyp.Solo, ePlayTyp.EichelSolo, ePlayTyp.HerzSolo, ePlayTyp.GrünSolo, ePlayTyp.SchellenSolo,
            ePlayTyp.EichelSoloDu, ePlayTyp.HerzSoloDu, ePlayTyp.GrünSoloDu, ePlayTyp.SchellenSoloDu,
            ePlayTyp.Wenz, ePlayTyp.DeutscherWenz
        });
        foreach (var position in new[] { eTablePosition.left, eTablePosition.top, eTablePosition.right, eTablePosition.player })
        {
            PlayerComputer p;
            // When AddPlayer returns false, the loop builds a fresh computer player for the same
            // position and tries again; it only moves on once the game accepts one.
            do { p = new PlayerComputer(ePlayerLevel.Beginner) { Position = position }; } while (!game.AddPlayer(p));
        }
        return game;
    }

    /// <summary>Deals each seat (left, top, right, player) its hand, lets the first seat announce
    /// <paramref name="typ"/> and opens the first trick.</summary>
    public static PlaySingle Deal(ePlayTyp typ, params string[] hands)
    {
        var game = NewGame();
        // MakeHands must come before the bet and CreateNewRound, so the bid and the first trick
        // see the fixed hands.
        var play = (PlaySingle)game.CreatePlay(false);
        play.MakeHands(RoundRobin(hands));
        play.PlayOptions.PlaceBet(game.Players[0], typ);
        play.CreateNewRound();
        return play;
    }

    /// <summary>MakeHands deals round-robin (card i to seat i % 4): this lays out the seats' hands so.</summary>
    public static ICard[] RoundRobin(string[] hands)
    {
        var cards = hands.Select(Cs).ToArray();
        // Needs every hand at least as long as the first. With four hands of 8 cards this makes 32
        // cards, and index 5 becomes cards[1][1], the second card of seat 1 (top).
        return Enumerable.Range(0, 4 * cards[0].Length).Select(i => cards[i % 4][i / 4]).ToArray();
    }

    public static IPlayer Seat(this IPlay play, int i) { return play.Game.Players[i]; }

    /// <summary>Card by short name: colour e/g/h/s, then a(ss) z(ehner) k(önig) o(ber) u(nter) 9 8 7.</summary>
    public static ICard C(string name)
    {
        var colors = new[] { eCardColor.Eichel, eCardColor.Grün, eCardColor.Herz, eCardColor.Schellen };
        var types = new[] { eCardType.Ass, eCardType.Zehner, eCardType.König, eCardType.Ober, eCardType.Unter, eCardType.Neuner, eCardType.Achter, eCardType.Siebener };
        // name[0] picks the colour and name[1] the type, so "hk" gives Herz König. An unknown
        // letter makes IndexOf return -1 and the array lookup throws.
        return Card.GetCard(types["azkou987".IndexOf(name[1])], colors["eghs".IndexOf(name[0])]);
    }

    public static ICard[] Cs(string names) { return names.Split(' ').Select(C).ToArray(); }
}

public class WholeDeal
{
    // Seat order left, top, right, player; the player seat holds a Herz solo.
    private static readonly string[] Hands =
    {
        "ea ez ek e9 e8 e7 ga gz",
        "gk g9 g8 g7 sa sz sk s9",
        "eu gu su s8 s7 hk h8 h7",
        "eo go ho so hu ha hz h9",
    };

    [Fact]
    public void FourComputerPlayersPlayEightTricksAndSplitTheHundredTwentyPoints()
    {
        var game = RulesDeal.NewGame();
        game.Dealer = game.Players[3];           // CreatePlay moves the deal on to the left seat
        game.CreatePlay(false);
        ((PlaySingle)game.CurPlay).MakeHands(RulesDeal.RoundRobin(Hands));

        IPlay play;
        // The fixed hands only cover the first deal. When everyone passes, bidding is repeated on
        // whatever deal StartPlay makes next.
        do
        {
            play = game.CurPlay;
            var bidder = game.NextPlayer(game.Dealer);
            // Bidding begins at the seat after the dealer and goes round the table. It is capped
            // at 40 turns so a stuck bid fails the assert below instead of looping forever.
            for (var i = 0; i < 40 && !play.OptionsDone(); i++, bidder = game.NextPlayer(bidder))
                bidder.HandlePlayOptions(game, play, play.PlayOptions);
            Assert.True(play.OptionsDone());
            game.StartPlay();                    // a new deal when everybody passed, else the first trick
        } while (game.CurPlay != play);

        PlayEndEventArgs end = null;
        play.PlayEnded += (s, e) => end = e;
        // 32 plays are eight tricks of four cards.
        for (var n = 0; n < 32; n++)
        {
            // A full trick is closed by opening a new round, and the winner of the last trick
            // leads it.
            if (play.CurRound.CardPlayed == 4)
            {
                play.CreateNewRound();
                game.SetCurPlayer(play.GetWinnerOfLastRound());
            }
            var before = play.GetAllPlayedCards().Count;
            game.CurPlayer.PlayCard();
            Assert.Equal(before + 1, play.GetAllPlayedCards().Count);
            // The turn only passes on inside an unfinished trick; after the fourth card the round
            // change above picks who plays next.
            if (play.CurRound.CardPlayed < 4) game.SetNextPlayer(game.CurPlayer);
        }

        Assert.NotNull(end);
        Assert.Equal(8, play.Rounds.Count);
        Assert.All(play.Rounds, r => Assert.Equal(4, r.PlayedPlayers.Distinct().Count()));
        Assert.All(game.Players, p => Assert.Equal(0, play.GetHandForPlayer(p).CurrentCards));
        // Both sides' points must add up to 120, the value of the whole pack.
        Assert.Equal(120, end.PlayersPoints(true) + end.PlayersPoints(false));
    }
}

/// <summary>PlayBase.IsCardPlayable in a Rufspiel with the Eichel ace called (MitDerAlten).</summary>
public class PlayableCards
{
    // Seat 0 holds leader (and leads lead, unless null), seat 1 holds hand; may seat 1 play card?
    private static bool Playable(string leader, string hand, string lead, string card)
    {
        var used = (leader + " " + hand).Split(' ');
        var rest = "s7 s8 s9 sk sz g8 g9 gk".Split(' ').Where(c => !used.Contains(c)).ToArray();
        // Each other seat gets n cards from the spare pool. For example, "h7 e7" with "ga su"
        // makes n = 2, so seat 2 holds "s7 s8" and seat 3 holds "s9 sk".
        var n = used.Length / 2;
        var play = RulesDeal.Deal(ePlayTyp.MitDerAlten, leader, hand, string.Join(" ", rest.Take(n)), string.Join(" ", rest.Skip(n).Take(n)));
        // Seat 0's lead has to be accepted, or the following check of seat 1 would test the wrong
        // position.
        if (lead != null) Assert.True(play.PlayCard(play.Seat(0), RulesDeal.C(lead), false));
        return play.IsCardPlayable(play.Seat(1), RulesDeal.C(card));
    }

    [Fact]
    public void ACardNotInTheHandIsNotPlayable()
    {
        // gz is not in seat 1's hand, which holds only ga.
        Assert.False(Playable("e7", "ga", "e7", "gz"));
    }

    [Fact]
    public void OnATrumpLeadTrumpMustBeFollowedAndHerzIsTrump()
    {
        Assert.False(Playable("h7 e7", "ga su", "h7", "ga"));
        Assert.True(Playable("h7 e7", "ga su", "h7", "su"));
        Assert.False(Playable("eo e7", "ga hk", "eo", "ga"));
    }

    [Fact]
    public void OnATrumpLeadWithoutTrumpAnyCardMayBePlayed()
    {
        Assert.True(Playable("h7 e7", "ga sa", "h7", "ga"));
    }

    [Fact]
    public void OnATrumpLeadTheCalledAceIsNotThrownAwayBeforeItsSuitWasSearched()
    {
        // ea is the called ace in MitDerAlten, so seat 1 may not discard it on a trump lead.
        Assert.False(Playable("h7 e7", "ea ga", "h7", "ea"));
    }

    [Fact]
    public void TheLedSuitMustBeFollowedNeitherAnotherSuitNorTrumpIsPlayable()
    {
        Assert.True(Playable("g7 e7 e8", "ga sa ho", "g7", "ga"));
        Assert.False(Playable("g7 e7 e8", "ga sa ho", "g7", "sa"));
        Assert.False(Playable("g7 e7 e8", "ga sa ho", "g7", "ho"));
    }

    [Fact]
    public void WhoCannotFollowTheLedSuitMayPlayAnything()
    {
        Assert.True(Playable("g7 e7", "sa ho", "g7", "ho"));
        Assert.True(Playable("g7 e7", "sa ho", "g7", "sa"));
    }

    [Fact]
    public void OnAnotherSuitLedTheCalledAceIsNotThrownAwayBeforeItsSuitWasSearched()
    {
        Assert.False(Playable("g7 e7", "ea sa", "g7", "ea"));
    }

    [Fact]
    public void WhenTheCalledSuitIsLedItsAceMustBePlayed()
    {
        Assert.False(Playable("e7 g7", "ea ek", "e7", "ek"));
        Assert.True(Playable("e7 g7", "ea ek", "e7", "ea"));
    }

    [Fact]
    public void TheHolderOfTheCalledAceLeadsItsSuitOnlyWithFourOfIt()
    {
        // With only ea and ek in Eichel, ek may not be led; with four Eichel cards below it, it
        // may.
        Assert.False(Playable("h7 h8 h9 hk", "ea ek ga gz", null, "ek"));
        Assert.True(Playable("h7 h8 h9 hk", "ea ek e9 e8", null, "ek"));
    }
}

/// <summary>The winner of a trick (Round.CurrentWinner, through PlayBase.IsCardHigher).</summary>
public class TrickWinner
{
    // Each seat holds one card and plays it, in seat order; returns the winning seat.
    private static int Winner(ePlayTyp typ, string cards)
    {
        var play = RulesDeal.Deal(typ, cards.Split(' '));
        // Each seat holds exactly one card, so GetCard(0) is that card, and the seats play it in
        // order.
        for (var i = 0; i < 4; i++) Assert.True(play.PlayCard(play.Seat(i), play.GetHandForPlayer(play.Seat(i)).GetCard(0), false));
        // The winner is returned as its index in Players, from 0 (left) to 3 (player).
        return play.Game.Players.IndexOf(play.CurRound.CurrentWinner);
    }

    [Fact]
    public void TrumpBeatsTheLedSuit()
    {
        // Seat 2's h7 wins because Herz is trump, beating the led Eichel ace.
        Assert.Equal(2, Winner(ePlayTyp.MitDerAlten, "ea ez h7 ek"));
    }

    [Fact]
    public void AnOffSuitCardThatIsNotTrumpNeverWins()
    {
        Assert.Equal(0, Winner(ePlayTyp.MitDerAlten, "e7 ga sa gz"));
    }

    [Fact]
    public void WithinTheLedSuitTheHigherRankWins()
    {
        Assert.Equal(2, Winner(ePlayTyp.MitDerAlten, "e9 ek ez e8"));
    }

    [Fact]
    public void TrumpsRankOberThenUnterByEichelGrünHerzSchellenThenHerzByRank()
    {
        var play = RulesDeal.Deal(ePlayTyp.MitDerAlten, "e7", "g7", "s7", "e8");
        // The list runs from highest to lowest trump.
        var order = RulesDeal.Cs("eo go ho so eu gu hu su ha hz hk h9 h8 h7");
        for (var i = 1; i < order.Length; i++)
        {
            // Each neighbouring pair is checked both ways, so the order is strict and holds across
            // the whole list.
            Assert.True(play.IsCardHigher(order[i - 1], order[i]), order[i - 1] + " > " + order[i]);
            Assert.False(play.IsCardHigher(order[i], order[i - 1]), order[i] + " < " + order[i - 1]);
        }
    }

    [Fact]
    public void InAWenzOnlyTheUnterAreTrump()
    {
        // The Ober follows suit below the König, Herz is not trump, the Unter trump by colour.
        Assert.Equal(0, Winner(ePlayTyp.Wenz, "ek eo h7 ha"));
        // Only eu and su are trump here, and eu outranks su by colour, so seat 3 wins.
        Assert.Equal(3, Winner(ePlayTyp.Wenz, "ea su eo eu"));
    }
}

/// <summary>Which bid ranks highest (PlayOptions.HighestBetPlayer, through PlayTypeHelper.Greater).</summary>
public class Bidding
{
    [Fact]
    public void ASoloDuOutranksASolo()
    {
        var play = RulesDeal.Deal(ePlayTyp.Solo, "e7", "g7", "s7", "e8");
        // Seat 0 already bid Solo in Deal; this second bid from seat 1 is compared against it.
        play.PlayOptions.PlaceBet(play.Seat(1), ePlayTyp.SoloDu);
        Assert.Same(play.Seat(1), play.PlayOptions.HighestBetPlayer);
    }
}
