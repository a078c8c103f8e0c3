/*
 * Covers the start menu: the first-load check against the score server, options carried to the
 * next table, the stored and the system language, the three-step language switch, and a picture
 * taken from the gallery. Tests set private static fields by reflection to act like a new program
 * start. Input goes through Table.Do commands that name the button handlers. The picture test
 * passes its file path through an environment variable and deletes the file afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start menu, the options, the language switch and the player picture.</summary>
public class Menu
{
    /// <summary>
    /// Finds the object by name and returns the first Text on it or under it, which is the button's
    /// caption.
    /// </summary>
    private static Text Caption(string handler)
    {
        return GameObject.Find(handler).GetComponentInChildren<Text>();
    }

    [Fact]
    public void TheMenuKeepsItsButtonsDisabledAndQuitsWhenTheScoreServerCannotBeReached()
    {
        // A new start of the program: the check runs on the first menu load only.
        typeof(StartController).GetField("_sendStart", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        Table.Load(0);
        var menu = UnityEngine.Object.FindObjectOfType<StartController>();
        var sceneButtons = GameObject.FindGameObjectsWithTag("Buttons").Select(b => b.GetComponent<Button>()).ToList();
        // All five tagged scene buttons stay disabled while the check is pending.
        Assert.Equal(5, sceneButtons.Count);
        Assert.All(sceneButtons, b => Assert.False(b.enabled));
        // With no money, the highscore line shows the Lost caption followed by the money text for
        // 0.
        Assert.Equal(language.GetString(language.Languageid.Lost) + UserInfo.GetMoneyInfo(0, true), menu.highscore.text);
        // The rule count text is filled with each level's advisor count, in Beginner,
        // Intermediate, Profi order.
        var rules = new[] { ePlayerLevel.Beginner, ePlayerLevel.Intermediate, ePlayerLevel.Profi }
            .Select(l => (object)new PlayerComputer(l).AmountPlayCardAdviser).ToArray();
        Assert.Equal(string.Format(language.GetString(language.Languageid.RuleCount), rules), menu.textSupportedRules.text);

        Table.Do("click OnButtonStartGame");
        // The start button is disabled, so the click loads nothing and scene 0 stays.
        Assert.Equal(0, Engine.LoadedScene);

        var clock = Stopwatch.StartNew();
        while (!menu.panelDemoVersionInvalid.activeSelf && clock.Elapsed.TotalSeconds < 60) Engine.Frame();
        Assert.True(menu.textInvalidConnect.gameObject.activeInHierarchy);
        Assert.False(menu.textInvalid.gameObject.activeSelf);
        // Quit is requested between 7.9 and 8.1 s after the panel appears, and the buttons stay
        // disabled until then.
        Engine.Run(7.9f);
        Assert.False(Engine.QuitRequested);
        Engine.Run(0.2f);
        Assert.True(Engine.QuitRequested);
        Assert.All(sceneButtons, b => Assert.False(b.enabled));
    }

    [Fact]
    public void OptionsReachTheNextTable()
    {
        Table.Load(2);
        // Geier is switched on and the level button pressed twice, which leads to Profi as checked
        // below. The back button then returns to scene 0.
        Table.Do("toggle toggleGeier on");
        Table.Do("click OnButtonLevel");
        Table.Do("click OnButtonLevel");
        Table.Do("click OnButtonBack");
        Assert.Equal(0, Engine.LoadedScene);

        // With freshPrefs false, the next table reads these options for its computer players and
        // allowed play types.
        Table.Start(fixedDeal: true, freshPrefs: false);
        Assert.All(Table.Game.Players.Where(p => !p.RealPlayer), p => Assert.Equal(ePlayerLevel.Profi, p.Level));
        Assert.Contains(ePlayTyp.Geier, Table.Game.AllowedPlayTyps);
    }

    [Fact]
    public void TheStoredLanguageIsReadAtStartAndTheSwitchGoesFromEnglishToGermanToBavarianAndBack()
    {
        // A new start of the program on an English system opens the menu in English.
        using (var anna = new Peer(0, "Anna", "LC_ALL=en_US.UTF-8"))
        {
            anna.Type("show");
            Assert.Equal("Start game", anna.Line("  OnButtonStartGameText: "));
        }

        // And so with English stored.
        typeof(language).GetField("_currentLanguage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, SystemLanguage.Unknown);
        // Resetting the cached language above makes the load read it again, here from in-memory
        // prefs holding only "en".
        PlayerPrefs.FilePath = null;
        PlayerPrefs.SetString("language", "en");
        Table.Load(0, freshPrefs: false);
        var caption = Caption("OnButtonStartGame");
        Assert.Equal("Start game", caption.text);
        Assert.Equal("Profit: ", language.GetString(language.Languageid.Won));

        // The switch runs English, German, Bavarian, English. German stores "de", Bavarian sets
        // "bayerisch" to 1 and changes the captions and money words, and the last step stores "en"
        // again.
        Table.Do("click OnButtonSwitchLanguage");
        Assert.Equal("Spiel starten", caption.text);
        Assert.Equal("de", PlayerPrefs.GetString("language"));

        Table.Do("click OnButtonSwitchLanguage");
        Assert.Equal("Spuin", caption.text);
        Assert.Equal("Gwonna: ", language.GetString(language.Languageid.Won));
        Assert.Equal(1, PlayerPrefs.GetInt("bayerisch"));

        Table.Do("click OnButtonSwitchLanguage");
        Assert.Equal("Start game", caption.text);
        Assert.Equal("en", PlayerPrefs.GetString("language"));
    }

    [Fact]
    public void ThePictureFromTheGalleryShowsOnTheMenuAndAtTheTable()
    {
        // A 3×2 texture is written as JPG under a .png name. Its width of 3 and height of 2
        // identify it later on the menu and at the table.
        var file = Path.Combine(Path.GetTempPath(), "schafkopf-test-picture.png");
        var picture = new Texture2D(3, 2);
        File.WriteAllBytes(file, picture.EncodeToJPG());
        // The picture button takes the file path from this variable, as the stored playerpicture
        // below shows.
        Environment.SetEnvironmentVariable("SCHAFKOPF_GALLERY_IMAGE", file);
        try
        {
            Table.Load(0);
            var menu = UnityEngine.Object.FindObjectOfType<StartController>();
            Table.Do("click OnButtonPicture");
            // One frame lets the loaded picture reach the button.
            Engine.Frame();
            Assert.Equal(file, PlayerPrefs.GetString("playerpicture"));
            Assert.Equal(3, menu.buttonPicture.image.sprite.texture.width);
            // Once a picture is set, the button caption is empty.
            Assert.Equal(string.Empty, Caption("buttonPicture").text);

            Table.Start(fixedDeal: false, freshPrefs: false);
            var table = UnityEngine.Object.FindObjectOfType<GameController>();
            Assert.Equal(2, table.ImagePlayer.sprite.texture.height);
        }
        finally
        {
            Environment.SetEnvironmentVariable("SCHAFKOPF_GALLERY_IMAGE", null);
            File.Delete(file);
        }
    }
}
