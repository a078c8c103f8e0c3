/*
 * Drives the game's Bluetooth lobby controller, BTController, through Table commands and Engine
 * frames. The first test hosts a game here while a Peer process joins over a local port. It then
 * checks that the same controller object lasts into the table scene, that the guest sits at the
 * top with the hand the host dealt, and that the guest's leaving shows at the table. The second
 * test feeds protocol lines straight into OnBTRead, with no second device.
 */
using System;
using System.Linq;
using Assets.BL;
using UnityEngine;
using Xunit;

/// <summary>Bluetooth play: this process is the device Anna, a host program the device Bert.</summary>
public class Bluetooth
{
    [Fact]
    public void TwoDevicesPairAndPlayTheSameDeal()
    {
        Environment.SetEnvironmentVariable("SCHAFKOPF_BT_NAME", "Anna-Phone");
        Environment.SetEnvironmentVariable("SCHAFKOPF_BT_PORT", "47011");
        Table.NewDevice("Anna");
        Table.Load(4, freshPrefs: false);
        var lobby = UnityEngine.Object.FindObjectOfType<BTController>();
        try
        {
            Table.Do("click OnButtonStartBT");
            Engine.Frame();
            Assert.Equal("Dein Gerät: Anna-Phone", lobby.errortext.text);
            Table.Do("toggle toggleGeier on");
            Table.Do("click OnButtonStartBTServer 1");

            // Bert's device list pairs Anna-Phone with port 47011, the port this process was given
            // above, so Bert can reach this host.
            using (var bert = new Peer(4, "Bert", "SCHAFKOPF_BT_NAME=Bert-Phone", "SCHAFKOPF_BT_DEVICES=Anna-Phone=47011"))
            {
                bert.Type("click OnButtonStartBT", "wait 0.5", "click OnButtonBTGetBondedDevices", "show");
                Assert.Equal("Anna-Phone", bert.Line("  ButtonJoinServerText: "));
                bert.Type("click OnButtonClick_JoinServer");

                Assert.True(Peer.Until(() => Engine.LoadedScene == 1 && Table.Game != null && Table.Play != null));
                Assert.Same(lobby, UnityEngine.Object.FindObjectOfType<BTController>());
                Assert.Equal("Bert", GameUserInfo.NetworkPlayers.Single().Value.Name);
                var bertAtTable = Table.Game.Players.Single(p => p.Position == eTablePosition.top);
                Assert.Equal("Bert", bertAtTable.Name);
                // Geier was switched on before Bert joined. The expected line has the prefs file's
                // layout (type i, then key, then value), so Bert stored the host's rule as 1.
                Assert.Contains("i\tOnline_UseGeier\t1", bert.Prefs);

                bert.Type("wait 8", "show");
                var dealt = Table.Play.GetHandForPlayer(bertAtTable).GetCards().Select(Table.Name);
                // Both sides are sorted, since the order Bert prints need not match the order of
                // the dealt cards.
                Assert.Equal(dealt.OrderBy(c => c), bert.Line("  your hand: ").Split(' ').OrderBy(c => c));
            }

            // Bert has left: the lost link shows at the table.
            var table = UnityEngine.Object.FindObjectOfType<GameController>();
            Assert.True(Peer.Until(() => table.NetworkArea.activeSelf));
            Assert.Equal("connection lost", table.NetworkAreaInfoText.text);

            // Leaving the table ends the Bluetooth role, so the next table is a game of its own.
            Table.Do("click OnEndGame");
            Assert.False(GameUserInfo.isBTServer);
        }
        finally
        {
            // This runs even when an assertion fails. It leaves the lobby and clears the two
            // settings, so later tests do not start with them.
            lobby.OnButtonBack();
            Environment.SetEnvironmentVariable("SCHAFKOPF_BT_NAME", null);
            Environment.SetEnvironmentVariable("SCHAFKOPF_BT_PORT", null);
        }
    }

    [Fact]
    public void TheHostsRulesAreStoredAndTheStartLoadsTheTable()
    {
        Table.Load(4);
        var lobby = UnityEngine.Object.FindObjectOfType<BTController>();

        lobby.OnBTRead("playinfo|True|False|True|True");
        // The four flags map in order onto these rule keys, with True stored as 1 and False as 0.
        Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { "Farbwenz", "Geier", "Farbgeier", "Knocking" }.Select(r => PlayerPrefs.GetInt("Online_Use" + r)));
        Assert.True(lobby.toggleFarbwenz.isOn);
        Assert.False(lobby.toggleFarbgeier.isOn);

        lobby.OnBTRead("StartNetworkGame");
        Engine.Frame();
        Assert.Equal(1, Engine.LoadedScene);
        Assert.Same(lobby, UnityEngine.Object.FindObjectOfType<BTController>());

        // Back to the menu and into Bluetooth again: only the new scene's controller runs.
        Table.Do("click OnEndGame");
        Engine.Frame();
        Engine.LoadScene(4);
        Engine.Frame();
        // Single also shows that only one controller is found after the new load.
        Assert.NotSame(lobby, UnityEngine.Object.FindObjectsOfType<BTController>().Single());
    }
}
