/*
 * Places bids through the bidding buttons and checks the play type chosen and the money paid, and
 * also which play advisors a computer player gets. Each bidding test starts a fixed deal, waits
 * for the human's turn, opens the play choice and then picks a family and a colour. The advisor
 * test uses a small subclass to read the levels of the advisors a player holds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The play families, the Deutscher-Wenz button and the play-advisor cache.</summary>
public class PlayFamilies
{
    [Fact]
    public void RufspielIsScoredAtTheRufspielTariff()
    {
        Table.Start(fixedDeal: true);
        Table.WaitForBet();
        Table.Do("click OnBetPlay");
        Table.WaitForBet();
        Table.Do("click OnBetPlayRufspiel");
        // In a Rufspiel, colour 1 gives the Schellen call asserted below.
        Table.Do("click OnBetPlayFarbe 1");
        Assert.Equal(ePlayTyp.MitDerSchellen, Table.Play.PlayTyp);

        Table.PlayOut();

        var table = Object.FindObjectOfType<GameController>();
        var info = table.textPlayEndWinOrLoseMoreInfo.text;
        var extras = (info.Contains("Schneider") ? 1 : 0) + (info.Contains("schwarz") ? 1 : 0);
        // A Rufspiel counts 2 and carries no Laufende, since the text has no "mit ". Schneider and
        // schwarz add 1 each, so Schneider with a Kontra multiplier of 2 gives (2+1)*2 = 6.
        var value = (2 + extras) * Table.Play.PlayOptions.GetKontraMultiplier();
        Assert.DoesNotContain("mit ", info);
        Assert.Equal(value, System.Math.Abs(Table.Money()));
    }

    [Fact]
    public void DeutscherWenzButtonKeepsTheWenzWithDu()
    {
        Table.Start(fixedDeal: true);
        Table.WaitForBet();
        Table.Do("click OnBetPlay");
        Table.WaitForBet();
        Table.Do("click OnBetPlayWenz");
        // Du is switched on and Wenz pressed again to get WenzDu. The Deutscher Wenz button must
        // then keep the Du part.
        Table.Do("toggle toggleDu on");
        Table.Do("click OnBetPlayWenz");
        Assert.Equal(ePlayTyp.WenzDu, Table.Play.PlayOptions.GetPlayersBet(Table.Human));

        Table.Do("click OnBetPlayDeutscherWenz");

        Assert.Equal(ePlayTyp.DeutscherWenzDu, Table.Play.PlayOptions.GetPlayersBet(Table.Human));
    }

    [Fact]
    public void ASecondPressOnAColourAfterTheGameIsNamedChangesNothing()
    {
        Table.Start(fixedDeal: true);
        Table.WaitForBet();
        Table.Do("click OnBetPlay");
        Table.WaitForBet();
        Table.Do("click OnBetPlaySolo");
        Table.Do("click OnBetPlayFarbe 2");
        Assert.Equal(ePlayTyp.HerzSolo, Table.Play.PlayOptions.GetPlayersBet(Table.Human));

        // A second press on the same colour after the game is named must leave the bet unchanged
        // and move no money.
        Table.Do("click OnBetPlayFarbe 2");

        Assert.Equal(ePlayTyp.HerzSolo, Table.Play.PlayOptions.GetPlayersBet(Table.Human));
        Assert.Equal(0, Table.Money());
    }

    /// <summary>
    /// The subclass only exposes the levels of the inherited PlayAdvisor list for the assertions.
    /// </summary>
    private class Seen : PlayerComputer
    {
        public Seen(ePlayerLevel level) : base(level) { }
        public IEnumerable<ePlayerLevel> AdvisorLevels { get { return PlayAdvisor.Select(a => a.PlayerLevel); } }
    }

    [Fact]
    public void AComputerPlayerGetsThePlayAdvisorsOfItsOwnLevel()
    {
        // Beginner is only checked for a nonzero advisor count.
        Assert.True(new PlayerComputer(ePlayerLevel.Beginner).AmountPlayAdviser > 0);

        foreach (var level in new[] { ePlayerLevel.Profi, ePlayerLevel.Intermediate })
        {
            var player = new Seen(level);
            Assert.NotEmpty(player.AdvisorLevels);
            Assert.All(player.AdvisorLevels, l => Assert.Equal(level, l));
        }
    }
}
