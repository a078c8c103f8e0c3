/*
 * Plays one fixed deal with knocking turned on and checks that a knock and a Kontra each double
 * their own multiplier, and that the payout uses both. The steps must run in this order: knock
 * before the bidding, skip the bid, give Kontra, then play out. The expected value is then rebuilt
 * from the play-end text.
 */
using UnityEngine;
using Xunit;

/// <summary>Kontra and knocking at the table double what a play is worth.</summary>
public class Doubling
{
    [Fact]
    public void KnockingAndKontraEachDoubleThePlay()
    {
        // A null file path keeps prefs in memory, and freshPrefs false makes the start keep the
        // knocking setting stored here.
        PlayerPrefs.FilePath = null;
        PlayerPrefs.SetInt("UseKnocking", 1);
        Table.Start(fixedDeal: true, freshPrefs: false, strongSeat: 0);
        var table = Object.FindObjectOfType<GameController>();
        Assert.True(Peer.Until(() => table.buttonKnocking.IsActive(), 5));
        var knocked = Table.Game.PlayMultiplier;
        Table.Do("click OnButtonKnocking");
        Assert.True(table.gameObjectDoubledBotton.activeSelf);
        Assert.Equal(2 * knocked, Table.Game.PlayMultiplier);
        // The knock button shows once a deal: it stays away until the bidding starts.
        Assert.True(Peer.Until(() => table.buttonKnocking.IsActive() || table.BetArea.activeInHierarchy, 30));
        // Once the bidding area has shown, the knock button must be gone.
        Assert.False(table.buttonKnocking.IsActive());

        Table.WaitForBet();
        Table.Do("click OnBetSkip");
        Assert.True(Peer.Until(() => table.buttonKontra.activeSelf, 30));
        var kontra = Table.Play.PlayOptions.GetKontraMultiplier();
        Table.Do("click OnButtonKontra");
        Assert.Equal(2 * kontra, Table.Play.PlayOptions.GetKontraMultiplier());
        Assert.EndsWith(": " + language.GetString(language.Languageid.Contra), table.textPlayerBottom.text);

        var multiplier = Table.Game.PlayMultiplier;
        Table.PlayOut();
        var info = table.textPlayEndWinOrLoseMoreInfo.text;
        // Laufende are read from the number after "mit " up to the next comma, so "mit 3,
        // Schneider" gives 3; without "mit " they count 0.
        var laufende = info.Contains("mit ") ? int.Parse(info.Split("mit ")[1].Split(',')[0]) : 0;
        // The base is 2 for a Rufspiel and 5 otherwise, plus Laufende, Schneider and schwarz; e.g.
        // a Rufspiel with 3 Laufende and Schneider, Kontra 2 and knock 2 gives (2+3+1)*2*2 = 24.
        var value = ((Table.Play.IsRufspiel() ? 2 : 5) + laufende + (info.Contains("Schneider") ? 1 : 0) + (info.Contains("schwarz") ? 1 : 0))
            * Table.Play.PlayOptions.GetKontraMultiplier() * multiplier;
        Assert.StartsWith(multiplier + " x", info.Trim());
        Assert.Contains(language.GetString(language.Languageid.Contra), info);
        Assert.Equal(value, System.Math.Abs(Table.Money()));
        // After the payout the play multiplier is back at 1.
        Assert.Equal(1, Table.Game.PlayMultiplier);
    }
}
