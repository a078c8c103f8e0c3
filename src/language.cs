/*
 * Localizes UI text for a Unity app in three variants: German, Bavarian German and English. Each
 * instance sits on a GameObject that has a UI Text. It keeps that Text's authored content as the
 * German version and swaps in its bay or en strings. The chosen language is static state shared by
 * all instances. The first Start to run resolves it from the system language and stored
 * preferences, and SwitchLanguage cycles it and raises a static event that makes every live
 * instance refresh its label. Static GetString serves code-side strings keyed by Languageid from
 * one switch table per language.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

public class language : MonoBehaviour
{
	/// <summary>
	/// Public, so Unity serializes it per instance; shown whenever the current language is English.
	/// </summary>
	public string en;
	/// <summary>
	/// Shown when the language is German and the stored bayerisch flag equals 1.
	/// </summary>
	public string bay;
	/// <summary>
	/// German text captured from the Text component in Start; writing it back is how German is
	/// shown again after a switch away from it.
	/// </summary>
	private string _de;
    /// <summary>
    /// Keys for GetString; each of the three tables below has a case for every defined member.
    /// </summary>
    public enum Languageid
    {
        Won, Lost, RuleCount, Level, LevelBeginner, LevelIntermediate, LevelPro, OnlinePlayer, FirstPlayer, Play, Stock, Contra, Double, MoneyInfo, MoneyCent, MoneyEuro,
        Close, Player, NonPlayer, With, Without, Schneider, Schwarz, NewMoney, YouWon, YouLost, NoMOney, Points, NetworkError0, NetworkError1, NetworkError2, Fluchen, InvalidDemoUserId, InvalidDemoCreateionDate
    }

    /// <summary>
    /// Unknown until the first label's Start reads the system language and the stored setting.
    /// </summary>
    static SystemLanguage _currentLanguage = SystemLanguage.Unknown;

    /// <summary>
    /// Static, so one SwitchLanguage call reaches every instance; each instance subscribes in Start
    /// and unsubscribes in OnDestroy.
    /// </summary>
    static event EventHandler LanguageSwitched;

    /// <summary>
    /// Bavarian is German plus a stored int flag; PlayerPrefs.GetInt yields 0 for a missing key, so
    /// a fresh install reads as plain German.
    /// </summary>
    public static bool IsBavarian()
    {
        return _currentLanguage == SystemLanguage.German && PlayerPrefs.GetInt("bayerisch") == 1;
    }

    /// <summary>
    /// Also true while Bavarian is active, since Bavarian is not a separate language value.
    /// </summary>
    public static bool IsGerman()
    {
        return _currentLanguage == SystemLanguage.German;
    }

    public static bool IsEnglish()
    {
        return _currentLanguage == SystemLanguage.English;
    }

    private void Start()
    {
       // Only the first instance to start resolves the language; later instances reuse the static
       // value, so a switch made before they start is kept.
       if (_currentLanguage == SystemLanguage.Unknown) {
            _currentLanguage = Application.systemLanguage;
            // A stored de or en overrides the system language; the default or any other stored
            // value leaves the system language in place, which may be neither German nor English.
            string lang = PlayerPrefs.GetString("language", "undefine");
            if (lang.Equals("de"))
            {
                _currentLanguage = SystemLanguage.German;
            }
            if (lang.Equals("en"))
            {
                _currentLanguage = SystemLanguage.English;
            }
        }
        // Must run before RefreshLanguage, which overwrites the Text; reading it afterwards would
        // store the bay or en string as the German one. Needs a Text component on the same
        // GameObject.
        _de = GetComponent<Text>().text;
        LanguageSwitched += new EventHandler(language_LanguageSwitched);
        RefreshLanguage();
    }

    void RefreshLanguage()
    {
        // A language other than German or English matches no case, so the label keeps whatever
        // text it has.
        switch (_currentLanguage)
        {
            case SystemLanguage.German:
                GetComponent<Text>().text = IsBavarian() ? bay : _de;
                break;
            case SystemLanguage.English:
                GetComponent<Text>().text = en;
                break;
        }
    }

    void language_LanguageSwitched(object sender, EventArgs e)
    {
        RefreshLanguage();
    }

    public static string GetString(Languageid id)
    {
        // The enum name is the result for any other language, e.g. Languageid.Close gives Close.
        string res = id.ToString();
        switch (_currentLanguage)
        {
            case SystemLanguage.German:
                if (IsBavarian())
                {
                    res = GetStringBAY(id);
                }
                else
                {
                    res = GetStringDE(id);
                }
                break;
            case SystemLanguage.English:
                res = GetStringEN(id);
                break;
        }
        return res;
    }

    static string GetStringDE(Languageid id)
    {
        // Fallback is the id name plus DE, e.g. WonDE, reached only for a value that has no case
        // below.
        string res = id + "DE";
        switch (id)
        {
            case Languageid.Won:
                res = "Gewinn: ";
                break;
            case Languageid.Lost:
                res = "Verlust: ";
                break;
            case Languageid.RuleCount:
                // Returned as a format string with three placeholders, so the caller has to fill
                // {0} to {2} before showing it.
                res = "Anzahl Regeln: A={0}; F={1}; P={2}";
                break;
            case Languageid.Level: res = "Schwierigkeit: "; break;
            case Languageid.LevelBeginner: res = "Anfänger"; break;
            case Languageid.LevelIntermediate: res = "Fortgeschritten"; break;
            case Languageid.LevelPro: res = "Profi"; break;
            case Languageid.OnlinePlayer: res = "Spieler: {0} benötigte Spieler: {1}"; break;
            case Languageid.FirstPlayer: res = "Ausspieler"; break;
            case Languageid.Play: res = "spielen"; break;
            case Languageid.Stock: res = "Stock"; break;
            case Languageid.Contra: res = "Kontra"; break;
            case Languageid.Double: res = "Klopft!"; break;
            // The two placeholders take euros and cents separately, so the caller splits the
            // amount first.
            case Languageid.MoneyInfo: res = "{0} € {1} ct"; break;
            case Languageid.MoneyCent: res = "{0} ct"; break;
            case Languageid.MoneyEuro: res = "{0} €"; break;
            case Languageid.Close: res = "schließen"; break;
            case Languageid.Player: res = "Spieler"; break;
            case Languageid.NonPlayer: res = "Gegner"; break;
            case Languageid.With: res = "mit"; break;
            case Languageid.Without: res = "ohne"; break;
            case Languageid.Schneider: res = "Schneider"; break;
            case Languageid.Schwarz: res = "schwarz"; break;
            case Languageid.NewMoney: res = "Neuer Kontostand"; break;
            case Languageid.YouWon: res = "Du gewinnst"; break;
            case Languageid.YouLost: res = "Du verlierst"; break;
            case Languageid.NoMOney: res = "Spiel zählt nicht"; break;
            case Languageid.Points: res = "Augen"; break;
            case Languageid.NetworkError0: res = "Verbindung zum Server verloren!"; break;
            case Languageid.NetworkError1: res = "Ein Spieler hat das Spiel verlassen"; break;
            case Languageid.NetworkError2: res = "Spieler: {0} hat das Spiel verlassen"; break;
            // A new pick is made on every call, so repeated lookups of this id can give different
            // phrases.
            case Languageid.Fluchen: res = GetRandom(new string[] { "", "So ein Mist", "Ach ne", "Pech" }); break;
            case Languageid.InvalidDemoUserId: res = "User-ID: "; break;
            case Languageid.InvalidDemoCreateionDate: res = "Erstinstallation: "; break;
        }
        return res;
    }

    static string GetStringBAY(language.Languageid id)
    {
        // Same fallback scheme as the German table, with the suffix BAY.
        string res = id + "BAY";
        switch (id)
        {
            case Languageid.Won:
                res = "Gwonna: ";
                break;
            case Languageid.Lost:
                res = "Valoan: ";
                break;
            case Languageid.RuleCount:
                res = "Anzahl Regeln: A={0}; F={1}; P={2}";
                break;
            case Languageid.Level: res = "Schwierigkeit: "; break;
            case Languageid.LevelBeginner: res = "Anfänger"; break;
            case Languageid.LevelIntermediate: res = "Fortgeschritten"; break;
            case Languageid.LevelPro: res = "Profi"; break;
            // Only some entries differ from the German table; the rest repeat the German text.
            case Languageid.OnlinePlayer: res = "Spuia: {0} benötigt no: {1}"; break;
            case Languageid.FirstPlayer: res = "Ausspuia"; break;
            case Languageid.Play: res = "mog spuin"; break;
            case Languageid.Stock: res = "Stock"; break;
            case Languageid.Contra: res = "Kontra"; break;
            case Languageid.Double: res = "Legn!"; break;
            case Languageid.MoneyInfo: res = "{0} € {1} ct"; break;
            case Languageid.MoneyCent: res = "{0} ct"; break;
            case Languageid.MoneyEuro: res = "{0} €"; break;
            case Languageid.Close: res = "schließen"; break;
            case Languageid.Player: res = "Spieler"; break;
            case Languageid.NonPlayer: res = "Gegner"; break;
            case Languageid.With: res = "mit"; break;
            case Languageid.Without: res = "ohne"; break;
            case Languageid.Schneider: res = "Schneider"; break;
            case Languageid.Schwarz: res = "schwarz"; break;
            case Languageid.NewMoney: res = "Neuer Kontostand"; break;
            case Languageid.YouWon: res = "Du gewinnst"; break;
            case Languageid.YouLost: res = "Du verlierst"; break;
            case Languageid.NoMOney: res = "Spiel zählt nicht"; break;
            case Languageid.Points: res = "Augen"; break;
            case Languageid.NetworkError0: res = "Verbindung zum Server verloren!"; break;
            case Languageid.NetworkError1: res = "Ein Spieler hat das Spiel verlassen"; break;
            case Languageid.NetworkError2: res = "Spieler: {0} hat das Spiel verlassen"; break;
            case Languageid.Fluchen: res = GetRandom(new string[] { "", "So a Dreck", "Zefix", "Geh weida" }); break;
            case Languageid.InvalidDemoUserId: res = "User-ID: "; break;
            case Languageid.InvalidDemoCreateionDate: res = "Erstinstallation: "; break;
        }
        return res;
    }

    static string GetStringEN(language.Languageid id)
    {
        // Same fallback scheme, with the suffix EN.
        string res = id + "EN";
        switch (id)
        {
            case Languageid.Won:
                res = "Profit: ";
                break;
            case Languageid.Lost:
                res = "Loss: ";
                break;
            case Languageid.RuleCount:
                res = "Rules: A={0}; F={1}; P={2}";
                break;
            case Languageid.Level: res = "Players level: "; break;
            case Languageid.LevelBeginner: res = "Beginner"; break;
            case Languageid.LevelIntermediate: res = "Intermediate"; break;
            case Languageid.LevelPro: res = "Professional"; break;
            case Languageid.OnlinePlayer: res = "Player: {0} needs others: {1}"; break;
            case Languageid.FirstPlayer: res = "First player"; break;
            case Languageid.Play: res = "play"; break;
            case Languageid.Stock: res = "Stock"; break;
            case Languageid.Contra: res = "Contra"; break;
            case Languageid.Double: res = "Knocking!"; break;
            // English swaps the euro sign for a dollar sign but keeps the placeholder layout, so
            // callers pass the same arguments in every language.
            case Languageid.MoneyInfo: res = "{0} $ {1} ct"; break;
            case Languageid.MoneyCent: res = "{0} ct"; break;
            case Languageid.MoneyEuro: res = "{0} $"; break;
            case Languageid.Close: res = "close"; break;
            case Languageid.Player: res = "Player"; break;
            case Languageid.NonPlayer: res = "Others"; break;
            case Languageid.With: res = "with"; break;
            case Languageid.Without: res = "without"; break;
            case Languageid.Schneider: res = "Schneider"; break;
            case Languageid.Schwarz: res = "schwarz"; break;
            case Languageid.NewMoney: res = "new score"; break;
            case Languageid.YouWon: res = "you win"; break;
            case Languageid.YouLost: res = "you lost"; break;
            case Languageid.NoMOney: res = "no money for this play"; break;
            case Languageid.Points: res = "Points"; break;
            case Languageid.NetworkError0: res = "connection to server lost"; break;
            case Languageid.NetworkError1: res = "a player disconnected from server"; break;
            case Languageid.NetworkError2: res = "player: {0} left the game"; break;
            case Languageid.Fluchen: res = GetRandom(new string[] { "", "Damn", "Shit", "F*ck" }); break;
            case Languageid.InvalidDemoUserId: res = "User-ID: "; break;
            case Languageid.InvalidDemoCreateionDate: res = "First installation: "; break;
        }
        return res;
    }
    /// <summary>
    /// Cycles German to Bavarian to English and back to German by writing both preference keys and
    /// the static language. Example: plain German sets bayerisch to 1; Bavarian resets it to 0,
    /// stores en and switches to English; English stores de, which gives plain German because the
    /// flag was cleared on the way.
    /// </summary>
    internal static void SwitchLanguage()
    {
        // Any other language matches no case, so nothing changes, but the event below still fires.
        switch (_currentLanguage) {
        case SystemLanguage.German:
            if (IsBavarian()) {
                PlayerPrefs.SetInt("bayerisch", 0);
                PlayerPrefs.SetString("language", "en");
                _currentLanguage = SystemLanguage.English;
            } else {
                PlayerPrefs.SetInt("bayerisch", 1);
            }
            break;
        case SystemLanguage.English:
            PlayerPrefs.SetString("language", "de");
            _currentLanguage = SystemLanguage.German;
            break;
        }
        // The null check covers the case where no instance has subscribed; the sender is null
        // because this method is static.
        if (LanguageSwitched != null)
            LanguageSwitched(null, new EventArgs());
    }

    void OnDestroy()
    {
        // A freshly built delegate removes the one added in Start because delegates compare equal
        // by target and method. Without this, the static event would keep the destroyed component
        // referenced and call it on the next switch.
        LanguageSwitched -= new EventHandler(language_LanguageSwitched);
    }

    /// <summary>
    /// Indexes the array with the helper's random value for the range from 0 to the array length;
    /// with the four-entry arrays above, that is one of four phrases.
    /// </summary>
    static string GetRandom(params string[] texte)
    {
        return texte[Assets.scripts.bl.core.UnitTestHelper.GetRandom(0, texte.Length)];
    }
}
