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
        Table.Do("click OnBetPlayFarbe 1");
        Assert.Equal(ePlayTyp.MitDerSchellen, Table.Play.PlayTyp);

        Table.PlayOut();

        var table = Object.FindObjectOfType<GameController>();
        var info = table.textPlayEndWinOrLoseMoreInfo.text;
        var extras = (info.Contains("Schneider") ? 1 : 0) + (info.Contains("schwarz") ? 1 : 0);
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

        Table.Do("click OnBetPlayFarbe 2");

        Assert.Equal(ePlayTyp.HerzSolo, Table.Play.PlayOptions.GetPlayersBet(Table.Human));
        Assert.Equal(0, Table.Money());
    }

    [Fact]
    public void AComputerPlayerGetsThePlayAdvisorsOfItsOwnLevel()
    {
        var beginner = new PlayerComputer(ePlayerLevel.Beginner);
        Assert.True(beginner.AmountPlayAdviser > 0);

        Assert.True(new PlayerComputer(ePlayerLevel.Profi).AmountPlayAdviser > 0);
        Assert.True(new PlayerComputer(ePlayerLevel.Intermediate).AmountPlayAdviser > 0);
    }
}
