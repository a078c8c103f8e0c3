/*
 * Tests online play, with host registration pointed at a per-test temporary path through an
 * environment variable. The constructor sets the variable before each test, and Dispose clears it
 * and removes whatever is at the path, directory or file. The tests cover a hosted game listed and
 * joined from a second lobby, a client that leaves before the start count is reached, and a lobby
 * that skips malformed entries and reports a failed query.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.BL;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Online play: hosts found through the master server (its stand-in on this machine).</summary>
public class Online : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own GUID path.
    /// </summary>
    private readonly string _registry = Path.Combine(Path.GetTempPath(), "schafkopf-test-" + Guid.NewGuid().ToString("N"));

    public Online()
    {
        Environment.SetEnvironmentVariable("SCHAFKOPF_MASTERSERVER", _registry);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("SCHAFKOPF_MASTERSERVER", null);
        // Both checks are needed because one test replaces the directory with a plain file.
        if (Directory.Exists(_registry)) Directory.Delete(_registry, true);
        if (File.Exists(_registry)) File.Delete(_registry);
    }

    private static Button[] ListedHosts(OnlineController lobby)
    {
        // Each child of the server list panel is one host button, in list order.
        var list = lobby.PanelNetworkServerList.transform;
        return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<Button>()).ToArray();
    }

    [Fact]
    public void AHostedGameIsListedInTheOtherLobbyAndJoined()
    {
        Table.NewDevice("Bert");
        using (var anna = new Peer(3, "Anna", "SCHAFKOPF_MASTERSERVER=" + _registry))
        {
            // The peer hosts with Geier on and one remote seat. This device then hosts as well, so
            // two entries appear in the list.
            anna.Type("toggle toggleGeier on", "click StartServer 1");
            Table.Load(3, freshPrefs: false);
            var lobby = UnityEngine.Object.FindObjectOfType<OnlineController>();
            Table.Do("click StartServer 1");
            Assert.True(Peer.Until(() => ListedHosts(lobby).Length == 2));

            // The device's own entry is listed but cannot be clicked.
            var own = ListedHosts(lobby).Single(b => b.GetComponentInChildren<Text>().text.Contains("Bert"));
            Assert.False(own.interactable);
            var annas = ListedHosts(lobby).Single(b => b != own);
            // The entry shows the host name and player count through the localized pattern,
            // followed by the play types, here Farbwenz and the Geier switched on above.
            Assert.Equal(string.Format(language.GetString(language.Languageid.OnlinePlayer), "Anna", "1") + " ,Farbwenz ,Geier",
                annas.GetComponentInChildren<Text>().text);
            Assert.True(annas.interactable);

            annas.onClick.Invoke();
            // Joining copies the host's Geier option into this device's online prefs.
            Assert.Equal(1, PlayerPrefs.GetInt("Online_UseGeier"));
            Assert.True(Peer.Until(() => Table.Game != null && Table.Game.Players.Count == 4));
            Assert.Equal("Anna", Table.Game.Players.Single(p => p.Position == eTablePosition.top).Name);
            // After the game starts, no host entry is left under the registry's Schafkopf folder.
            Assert.Empty(Directory.GetFiles(Path.Combine(_registry, "Schafkopf")));
        }
    }

    [Fact]
    public void AClientThatLeftTheLobbyNoLongerCountsTowardsTheStart()
    {
        Table.NewDevice("Anna");
        Table.Load(3, freshPrefs: false);
        var lobby = UnityEngine.Object.FindObjectOfType<OnlineController>();
        Table.Do("click StartServer 2");
        var addClient = typeof(OnlineController).GetMethod("RPC_AddClient", BindingFlags.NonPublic | BindingFlags.Instance);
        try
        {
            // A client is added, then disconnected, then a different client is added. Only the
            // last one counts, so with a count of 2 the lobby stays on scene 3.
            addClient.Invoke(lobby, new object[] { "b", "Bert", new NetworkMessageInfo() });
            lobby.OnPlayerDisconnected(new NetworkPlayer());
            addClient.Invoke(lobby, new object[] { "c", "Cora", new NetworkMessageInfo() });
            Engine.Run(0.2f);
            Assert.Equal(3, Engine.LoadedScene);
            Assert.Equal("Cora", GameUserInfo.NetworkPlayers.Single().Value.Name);
        }
        finally
        {
            Network.Disconnect();
            MasterServer.UnregisterHost();
        }
    }

    [Fact]
    public void TheLobbySkipsMalformedHostsAndShowsAFailedQuery()
    {
        Table.Load(3);
        var lobby = UnityEngine.Object.FindObjectOfType<OnlineController>();
        // After the 1.1 s refresh, entries in this form are not listed.
        MasterServer.RegisterHost("Schafkopf", "someone|Cora", "someone|Cora");
        Engine.Run(1.1f);
        Assert.Empty(ListedHosts(lobby));

        // Replacing the registry folder with a plain file makes the next query fail. Within 5 s
        // the lobby shows and activates the failure text.
        Directory.Delete(_registry, true);
        File.WriteAllText(_registry, "not a registry");
        Engine.Run(5f);
        Assert.Equal("OnQueryMasterServerFailed!", lobby.textNetworkInfo.text);
        Assert.True(lobby.textNetworkInfo.gameObject.activeSelf);
        MasterServer.UnregisterHost();
    }
}
