using System.Linq;
using Assets.scripts.bl.core;
using UnityEngine;

/// <summary>Runs the card table (scene 1) as the host program builds it, for the tests.</summary>
public static class Table
{
    // A deal in seat order left, top, right, human (PlaySingle.MakeHands deals round-robin):
    // the computers hold little, the human a Rufspiel with the Schellen called.
    private static readonly string[] Hands =
    {
        "go ea ez ek e9 e8 e7 ga",
        "so eu hk gz gk g9 g8 g7",
        "su h8 h7 sa sz sk s9 s8",
        "eo ho gu hu ha hz h9 s7"
    };

    public static GameBase Game { get { return GameBase.CreatedGame; } }
    public static IPlay Play { get { return Game.CurPlay; } }
    public static IPlayer Human { get { return Game.Players.First(p => p.RealPlayer); } }

    /// <summary>A fresh device (empty prefs in memory) whose player has the given name.</summary>
    public static void NewDevice(string playerName)
    {
        PlayerPrefs.FilePath = null;
        PlayerPrefs.SetString("PlayerName", playerName);
    }

    /// <summary>Loads a scene in a fresh engine with empty prefs (the first run's values stay when given).</summary>
    public static void Load(int scene, bool freshPrefs = true)
    {
        Engine.Reset();
        if (freshPrefs) PlayerPrefs.FilePath = null;
        Try.ReadLanguage();
        Engine.SceneLoader = Scenes.Build;
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>
    /// Starts the table; with fixedDeal the first deal is the one above, turned so that the seat
    /// strongSeat (0 left .. 3 human) holds the strong hand.
    /// </summary>
    public static void Start(bool fixedDeal, bool freshPrefs = true, int strongSeat = 3)
    {
        Load(1, freshPrefs);
        if (fixedDeal)
        {
            var hands = Enumerable.Range(0, 4).Select(seat => Hands[(seat + 3 - strongSeat) % 4]).ToArray();
            ((PlaySingle)Play).MakeHands(RulesDeal.RoundRobin(hands));
        }
    }

    public static string Name(ICard card)
    {
        return "eghs"["EGHS".IndexOf(card.Color.ToString()[0])].ToString() + "azkou987"[new[] { 14, 13, 12, 11, 10, 9, 8, 7 }.ToList().IndexOf((int)card.Cardtype)];
    }

    /// <summary>Types a line into the host program.</summary>
    public static void Do(string line)
    {
        Program.Execute(line.Split(new[] { ' ' }, 3));
    }

    /// <summary>Runs the clock until the human may bid (the bet area shows).</summary>
    public static void WaitForBet()
    {
        var table = UnityEngine.Object.FindObjectOfType<GameController>();
        for (var i = 0; i < 200 && !table.BetArea.activeInHierarchy; i++) Engine.Run(0.5f);
    }

    /// <summary>
    /// Plays the human's first playable card at each turn until the play-end panel shows; the
    /// human passes when asked to bid.
    /// </summary>
    public static void PlayOut()
    {
        var table = UnityEngine.Object.FindObjectOfType<GameController>();
        for (var i = 0; i < 2000 && !table.PlayEndArea.activeSelf; i++)
        {
            Engine.Run(0.5f);
            if (table.BetArea.activeInHierarchy) Do("click OnBetSkip");
            if (Play.CurRound == null || Play.CurrentPlayer != Human || !table.IsHumanPlayerActive()) continue;
            var hand = Play.GetHandForPlayer(Human);
            var card = hand.GetCards().First(c => Play.IsCardPlayable(Human, c));
            Do("play " + Name(card));
        }
    }

    public static int Money()
    {
        return SecurePlayerPrefs.GetInt("money", SecurePlayerPrefs.password);
    }
}
