/*
 * Options scene: Start loads every setting from PlayerPrefs into the toggles, fields and level
 * text, OnButtonLevel cycles the level, and OnButtonBack, reached by the back button or Escape,
 * writes everything back and returns to scene 0. Nothing is stored until then, so leaving another
 * way keeps the old values.
 */
using System.Globalization;
using Assets.BL;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Options scene: shows the table's settings from PlayerPrefs, with the same defaults that
/// GameController reads, and writes them back when the player leaves by the back button or Escape.
/// </summary>
public class OptionsController : MonoBehaviour
{
    public Toggle toggleSound;
    public Toggle toggleAnimation;
    public Toggle toggleKnocking;
    public Toggle toggleGeier;
    public Toggle toggleFarbgeier;
    public Toggle toggleFarbwenz;
    public Toggle toggleShowCards;
    public Toggle togglePlayerPicture;
    public Toggle togglePlaceholder;

    public Text textLevel;

    public InputField waitTimeMultiplier;

    /// <summary>The quick-chat texts Online_Button1 to Online_Button12.</summary>
    public InputField[] quickChatTexts;

    /// <summary>
    /// The level being edited; it is shown through ShowLevel and stored only in OnButtonBack.
    /// </summary>
    private ePlayerLevel _level;

    void Start()
    {
        // The value is written with the invariant culture, so OnButtonBack's invariant parse reads
        // it back unchanged, e.g. "1.5".
        waitTimeMultiplier.text = PlayerPrefs.GetFloat("waitTimeMultiplier", 1f).ToString(CultureInfo.InvariantCulture);
        toggleSound.isOn = PlayerPrefs.GetInt("UseSound", 1) == 1;
        toggleAnimation.isOn = PlayerPrefs.GetInt("UseAnimation", 1) == 1;
        toggleKnocking.isOn = PlayerPrefs.GetInt("UseKnocking", 0) == 1;
        toggleGeier.isOn = PlayerPrefs.GetInt("UseGeier", 0) == 1;
        toggleFarbgeier.isOn = PlayerPrefs.GetInt("UseFarbgeier", 0) == 1;
        toggleFarbwenz.isOn = PlayerPrefs.GetInt("UseFarbwenz", 1) == 1;
        // With no stored value, ShowCards reads as 0, so the box starts unchecked.
        toggleShowCards.isOn = PlayerPrefs.GetInt("ShowCards") == 1;
        togglePlayerPicture.isOn = PlayerPrefs.GetInt("UsePlayerPicture", 1) == 1;
        togglePlaceholder.isOn = PlayerPrefs.GetInt("UsePlaceholder", 1) == 1;

        _level = (ePlayerLevel)PlayerPrefs.GetInt("Level", (int)ePlayerLevel.Beginner);
        ShowLevel();

        for (int i = 0; i < quickChatTexts.Length; i++)
        {
            string id = "Online_Button" + (i + 1);
            // The stored text uses the button id plus "a" as its key; when none is stored,
            // GameUserInfo supplies the default.
            quickChatTexts[i].text = PlayerPrefs.GetString(id + "a", GameUserInfo.GetDefaultText(id));
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            OnButtonBack();
    }

    /// <summary>
    /// Steps through the levels Beginner, Intermediate, Profi and back to Beginner.
    /// </summary>
    public void OnButtonLevel()
    {
        // _level + 1 steps to the next value of the enum, so the order of the enum's values sets
        // the cycle.
        _level = _level == ePlayerLevel.Profi ? ePlayerLevel.Beginner : _level + 1;
        ShowLevel();
    }

    private void ShowLevel()
    {
        language.Languageid levelText = language.Languageid.LevelBeginner;
        if (_level == ePlayerLevel.Intermediate)
            levelText = language.Languageid.LevelIntermediate;
        if (_level == ePlayerLevel.Profi)
            levelText = language.Languageid.LevelPro;

        // The level label and the level name come from the language table and are joined with no
        // separator.
        textLevel.text = language.GetString(language.Languageid.Level) + language.GetString(levelText);
    }

    /// <summary>
    /// Stores the settings and goes back to the start menu.
    /// </summary>
    public void OnButtonBack()
    {
        float multiplier;
        // Text that does not parse leaves the stored multiplier as it was.
        if (float.TryParse(waitTimeMultiplier.text, NumberStyles.Float, CultureInfo.InvariantCulture, out multiplier))
            PlayerPrefs.SetFloat("waitTimeMultiplier", multiplier);

        PlayerPrefs.SetInt("UseSound", toggleSound.isOn ? 1 : 0);
        PlayerPrefs.SetInt("UseAnimation", toggleAnimation.isOn ? 1 : 0);
        PlayerPrefs.SetInt("UseKnocking", toggleKnocking.isOn ? 1 : 0);
        PlayerPrefs.SetInt("UseGeier", toggleGeier.isOn ? 1 : 0);
        PlayerPrefs.SetInt("UseFarbgeier", toggleFarbgeier.isOn ? 1 : 0);
        PlayerPrefs.SetInt("UseFarbwenz", toggleFarbwenz.isOn ? 1 : 0);
        PlayerPrefs.SetInt("ShowCards", toggleShowCards.isOn ? 1 : 0);
        PlayerPrefs.SetInt("UsePlayerPicture", togglePlayerPicture.isOn ? 1 : 0);
        PlayerPrefs.SetInt("UsePlaceholder", togglePlaceholder.isOn ? 1 : 0);
        PlayerPrefs.SetInt("Level", (int)_level);

        for (int i = 0; i < quickChatTexts.Length; i++)
            PlayerPrefs.SetString("Online_Button" + (i + 1) + "a", quickChatTexts[i].text);

        // Scene 0 is the start menu.
        Application.LoadLevel(0);
    }
}
