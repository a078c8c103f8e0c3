/*
 * Tests LAN play with this process as the host and a second program as the client device. The
 * first test goes from server start through joining, seating, the dealt hands and a quick-chat
 * text to the client leaving. The second calls the lobby's non-public add-client handler by
 * reflection to check duplicate names, the host's own name, disconnects and the start count. The
 * third builds a client-side game directly and checks that dealing again after an opened round
 * gives a full deck.
 */
using System.Linq;
using System.Reflection;
using Assets.BL;
using UnityEngine;
using Xunit;

/// <summary>LAN play: this process is the host device Anna, a host program the device Bert.</summary>
public class Lan
{
    [Fact]
    public void TwoDevicesJoinPlayTheSameDealTalkAndLeave()
    {
        Table.NewDevice("Anna");
        Table.Load(5, freshPrefs: false);
        var lobby = Object.FindObjectOfType<LANController>();
        // The host IP field starts filled with only the loopback prefix. The number after
        // StartServer is how many remote players the lobby waits for.
        Assert.Equal("127.0.0.", lobby.ipTextHost.text);
        Table.Do("click StartServer 1");
        Assert.StartsWith("Server erfolgreich gestartet", lobby.textNetworkInfo.text);

        using (var bert = new Peer(5, "Bert"))
        {
            bert.Type("type HostIpInputField 1", "click OnButtonConnect");
            Assert.True(Peer.Until(() => lobby.textNetworkInfo.text == "Verbundene Spieler: Bert"));
            Assert.True(Peer.Until(() => Table.Game != null && Table.Play != null));
            // Seats are taken from the host's view; the client is expected at the top.
            var seats = Table.Game.Players.ToDictionary(p => p.Position, p => p.Name);
            Assert.Equal("Bert", seats[eTablePosition.top]);
            Assert.IsType<PlayerNetwork>(Table.Game.Players.Single(p => p.Name == "Bert"));

            // Bert sees the same table from his own seat, with the cards this device dealt him.
            bert.Type("wait 8", "show");
            // The client sees the table rotated, so the host sits at its top, and the host's right
            // player shows on its left and the host's left on its right. The " (cyan)" marker is
            // stripped before comparing.
            Assert.Equal("Anna", bert.Line("  textPlayerTop: ").Replace(" (cyan)", string.Empty));
            Assert.Equal(seats[eTablePosition.right], bert.Line("  textPlayerLeft: ").Replace(" (cyan)", string.Empty));
            Assert.Equal(seats[eTablePosition.left], bert.Line("  textPlayerRight: ").Replace(" (cyan)", string.Empty));
            var dealt = Table.Play.GetHandForPlayer(Table.Game.Players.Single(p => p.Name == "Bert")).GetCards().Select(Table.Name);
            // Both hands are sorted, so only the set of cards the host dealt must match, not their
            // order.
            Assert.Equal(dealt.OrderBy(c => c), bert.Line("  your hand: ").Split(' ').OrderBy(c => c));

            // A quick-chat text of Bert's shows at this table.
            bert.Type("click OnButtonSidebarPanelLeft", "click OnButtonMultiplayerText Online_Button3");
            var table = Object.FindObjectOfType<GameController>();
            // The quick-chat text must show in the top lettering as the default text for that
            // button.
            Assert.True(Peer.Until(() => table.letteringTop.activeSelf && table.letteringTextTop.text == GameUserInfo.GetDefaultText("Online_Button3")));

            bert.Type("escape");
            Assert.True(Peer.Until(() => table.NetworkArea.activeSelf));
            // When the client leaves, the host shows the network error with the leaver's name
            // filled in.
            Assert.Equal(string.Format(language.GetString(language.Languageid.NetworkError2), "Bert"), table.NetworkAreaInfoText.text);
        }
    }

    [Fact]
    public void TheLobbyListsEachPlayerOnceLeavesOutItsOwnNameAndStartsAtTheChosenCount()
    {
        Table.NewDevice("Anna");
        Table.Load(5, freshPrefs: false);
        var lobby = Object.FindObjectOfType<LANController>();
        Table.Do("click StartServer 2");
        var addClient = typeof(LANController).GetMethod("RPC_AddClient", BindingFlags.NonPublic | BindingFlags.Instance);
        try
        {
            // The second entry repeats an id already listed and the third carries the host's own
            // name, so both must be dropped. That leaves one network player, below the count of 2,
            // and scene 5 stays loaded.
            foreach (var client in new[] { "b|Bert", "b|Bert", "a|Anna" })
                addClient.Invoke(lobby, new object[] { client.Split('|')[0], client.Split('|')[1], new NetworkMessageInfo() });
            Assert.Equal("Verbundene Spieler: Bert", lobby.textNetworkInfo.text);
            Assert.Single(GameUserInfo.NetworkPlayers);
            // Running 0.2 s gives any pending scene load time to happen.
            Engine.Run(0.2f);
            Assert.Equal(5, Engine.LoadedScene);

            // Bert leaves: he no longer counts, and may join again.
            lobby.OnPlayerDisconnected(new NetworkPlayer());
            addClient.Invoke(lobby, new object[] { "c", "Cora", new NetworkMessageInfo() });
            Engine.Run(0.2f);
            Assert.Equal(5, Engine.LoadedScene);

            // The returning client makes two, which reaches the chosen count, and scene 1 loads.
            addClient.Invoke(lobby, new object[] { "b", "Bert", new NetworkMessageInfo() });
            Engine.Run(0.2f);
            Assert.Equal(1, Engine.LoadedScene);
        }
        finally
        {
            // The disconnect in finally ends the server even when an assertion fails.
            Network.Disconnect();
        }
    }

    [Fact]
    public void AClientDealsAgainWhenAllPassedAfterTheServerOpenedTheFirstTrick()
    {
        // The first play opens a round as if the server had led the first trick. Creating a play
        // again, as after all passed, must give 32 distinct cards with no duplicates.
        var game = new Assets.scripts.bl.core.GameLanClient(true);
        game.AddPlayer(new PlayerHuman("Bert", ePlayerLevel.Beginner) { Position = eTablePosition.player });
        foreach (var seat in new[] { eTablePosition.left, eTablePosition.top, eTablePosition.right })
            game.AddPlayer(new PlayerNetwork(game, seat.ToString(), "0") { Position = seat });
        game.CreatePlay(false);
        game.CurPlay.CreateNewRound();

        game.CreatePlay(false);
        Assert.Equal(32, game.Cards.Distinct().Count());
    }
}
