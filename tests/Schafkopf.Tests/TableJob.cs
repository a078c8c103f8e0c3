/*
 * Drives whole deals against three computer players with the same commands a user gives: passing,
 * playing out, replaying and starting a new deal. Money and stock are checked after each step, and
 * no engine errors may be logged. A second test drags the sidebar with simulated mouse input.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The card table against three computer players, as a user plays it.</summary>
public class TableJob
{
    [Fact]
    public void DealsArePlayedToThePlayEndTheBalanceIsStoredAndAReplayCountsNothing()
    {
        Table.NewDevice("Anna");
        Table.Start(fixedDeal: true, freshPrefs: false);
        var table = Object.FindObjectOfType<GameController>();
        Assert.Equal("Anna", table.textPlayerBottom.text);
        // The three computer seats show pictures whose sprite names start with "heads".
        Assert.All(new[] { table.ImageLeft, table.ImageTop, table.ImageRight }, i => Assert.StartsWith("heads", i.sprite.name));

        // Nobody plays the fixed deal: the stock grows, the pass costs 2 and the next deal starts.
        Table.WaitForBet();
        var firstPlay = Table.Play;
        Table.Do("click OnBetSkip");
        // The loop steps half a second at a time, for at most 50 s, until a new play replaces the
        // one that was passed.
        for (var i = 0; i < 100 && Table.Play == firstPlay; i++) Engine.Run(0.5f);
        Assert.Equal(8, Table.Game.Stock);
        Assert.Equal(-2, Table.Money());

        Table.PlayOut();
        Assert.Equal(32, Table.Play.GetAllPlayedCards().Count);
        // The money text after ": " must match the formatted balance.
        Assert.Equal(UserInfo.GetMoneyInfo(Table.Money()), table.textPlayEndWinOrLoseMoney.text.Split(": ")[1]);
        Assert.NotEqual(-2, Table.Money());

        var ended = Table.Play;
        var balance = Table.Money();
        Table.Do("click OnButtonReplay");
        // A replay gives each player only cards they held in the ended play, and its result leaves
        // the balance unchanged with the no-money text shown.
        Assert.All(Table.Game.Players, p => Assert.All(Table.Play.GetHandForPlayer(p).GetCards(),
            c => Assert.True(ended.GetHandForPlayer(p).HadCard(c.Cardtype, c.Color))));
        Table.PlayOut();
        Assert.Equal(balance, Table.Money());
        Assert.Equal(language.GetString(language.Languageid.NoMOney), table.textPlayEndWinOrLose.text);

        Table.Do("click OnButtonCreatePlay");
        Assert.False(table.PlayEndArea.activeSelf);
        Assert.NotEqual(ended, Table.Play);
        // A new deal hides the play-end area and gives the human 8 cards.
        Assert.Equal(8, Table.Play.GetHandForPlayer(Table.Human).CurrentCards);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheSidebarFollowsTheDragDownAndSnapsBackWhenLetGoHigh()
    {
        Table.Start(fixedDeal: false);
        var panel = Object.FindObjectOfType<GameController>().sidebarPanel;
        Table.Do("click OnButtonSidebarButton");
        // The press starts at the panel's own position, and dragging to y 1 moves the panel to y
        // 1. Letting go at y 2 snaps it to y 3.
        Input.mousePosition = panel.transform.position;
        panel.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(6f, 1f);
        Engine.Frame();
        Assert.Equal(1f, panel.transform.position.y, 3);
        Input.mousePosition = new Vector3(6f, 2f);
        panel.SendMessage("OnMouseUp");
        Assert.Equal(3f, panel.transform.position.y, 3);
    }
}
