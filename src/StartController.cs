/*
 * Drives the start menu. On the first visit in a run it locks the tagged buttons and posts player
 * data to a score server. The reply either unlocks the buttons or shows a panel that quits the app
 * after a pause. It also restores the saved name, shows the money result, shows how many play
 * rules each computer level has, and loads a saved profile picture into the picture button. Each
 * start-game button saves the typed name before loading a scene by build index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.scripts.bl.core;
using UnityEngine;
using UnityEngine.UI;

public class StartController : MonoBehaviour
{
	#region Public Fields
    public GameObject textDemo;

    public InputField PlayerName;

    public Text highscore;

    public Text textSupportedRules;

    public GameObject panelDemoVersionInvalid;

    public Text textInvalid;

    public Text textInvalidConnect;

    public Text textInvalidCreatedate;

    public Text textInvalidInternalId;

    public Button buttonPicture;
	#endregion Public Fields

	#region Fields
    /// <summary>
    /// The field is static, so it survives scene reloads. Start clears it after the first visit, so
    /// returning to this menu neither locks the buttons nor contacts the server again.
    /// </summary>
    private static bool _sendStart = true;
	#endregion Fields

	#region Methods
    // Use this for initialization
    void Start()
    {
        // The buttons stay disabled until CheckDemoVersionValid unlocks them. A failed request or
        // a reply not starting with Registered leaves them disabled.
        if (_sendStart)
            EnableButtons(false);

        textDemo.SetActive(true);
        if (_sendStart)
            StartCoroutine(SendStartToServer());

        _sendStart = false;

        StartCoroutine(LoadPictureButton());

        PlayerName.text = PlayerPrefs.GetString("PlayerName");

        int money = SecurePlayerPrefs.GetInt("money", SecurePlayerPrefs.password);
        // A positive money value is shown with the Won text; zero or negative is shown with Lost.
        highscore.text = (money > 0 ? language.GetString(language.Languageid.Won) : language.GetString(language.Languageid.Lost)) + UserInfo.GetMoneyInfo(money, true);

        DisplayCurrentAmountOfRules();
    }

    private static void EnableButtons(bool enable)
    {
        // Only the enabled flag of each Button component changes. Tagged objects without a Button
        // are skipped.
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("Buttons");
        foreach (GameObject b in buttons)
        {
            Button button = b.GetComponent<Button>();
            if (button != null)
            {
                button.enabled = enable;
            }
        }
    }

    void DisplayCurrentAmountOfRules()
    {
        // These computer players are built only to read their adviser counts. The three counts
        // fill the RuleCount text in beginner, intermediate, profi order.
        PlayerComputer play = new PlayerComputer(ePlayerLevel.Beginner);
        int beginner = play.AmountPlayCardAdviser;

        play = new PlayerComputer(ePlayerLevel.Intermediate);
        int inter = play.AmountPlayCardAdviser;

        play = new PlayerComputer(ePlayerLevel.Profi);
        int profi = play.AmountPlayCardAdviser;

        textSupportedRules.text = string.Format(language.GetString(language.Languageid.RuleCount), beginner, inter, profi);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape quits through the same path as the end button.
        if (Input.GetKeyDown(KeyCode.Escape))
            OnButtonEndGame();
    }

    /// <summary>
    /// start game
    /// </summary>
    public void OnButtonStartGame()
    {
        // The name is saved before the scene changes, so Start and SendStartToServer can read it
        // back later.
        PlayerPrefs.SetString("PlayerName", PlayerName.text);        
        Application.LoadLevel(1);
    }

    /// <summary>
    /// start game
    /// </summary>
    public void OnButtonStartGameOnline()
    {
        PlayerPrefs.SetString("PlayerName", PlayerName.text);        
        Application.LoadLevel(3);
    }

    /// <summary>
    /// start game
    /// </summary>
    public void OnButtonStartGameLocal()
    {
        PlayerPrefs.SetString("PlayerName", PlayerName.text);        
        Application.LoadLevel(5);
    }

    /// <summary>
    /// start game
    /// </summary>
    public void OnButtonStartGameBT()
    {
        PlayerPrefs.SetString("PlayerName", PlayerName.text);        
        Application.LoadLevel(4);
    }

    /// <summary>
    /// end game
    /// </summary>
    public void OnButtonEndGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// open options
    /// </summary>
    public void OnButtonOptions()
    {
        PlayerPrefs.SetString("PlayerName", PlayerName.text);        
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Loads the picture button.
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadPictureButton()
    {
        // A missing or empty path leaves the button unchanged.
        string path = PlayerPrefs.GetString("playerpicture");
        if (!string.IsNullOrEmpty(path))
        {
            // A stored path without a scheme becomes a local file URL; off mobile the slashes are
            // turned into the platform's path separator first.
            if (!path.StartsWith("file://"))
            {
                if(!Application.isMobilePlatform)
                    path = path.Replace('/', System.IO.Path.DirectorySeparatorChar);

                path = "file://" + path ;
            }

            WWW wwwProfilePic = new WWW(path);

            yield return wwwProfilePic;
            // On a load error the coroutine stops and the button keeps its text label.
            if (!string.IsNullOrEmpty(wwwProfilePic.error)) yield break;
            // The sprite covers the whole texture, with its pivot at the bottom-left and 100
            // pixels per unit. The label is then cleared so only the picture shows.
            Sprite sprite = Sprite.Create(wwwProfilePic.texture, new Rect(0, 0, wwwProfilePic.texture.width, wwwProfilePic.texture.height), new Vector2(0, 0), 100.0f);
            buttonPicture.gameObject.GetComponentInChildren<Text>().text = string.Empty;
            buttonPicture.image.sprite = sprite;
        }
    }

    private IEnumerator SendStartToServer()
    {
        // create post data
        WWWForm form = new WWWForm();
        // The device id, stored internal id, name, games played and money are sent. Lost is always
        // sent as "0".
        form.AddField("DeviceId", SystemInfo.deviceUniqueIdentifier);
        form.AddField("UserId", SecurePlayerPrefs.GetString("InternalUserId", SecurePlayerPrefs.password));
        form.AddField("Name", PlayerPrefs.GetString("PlayerName"));
        form.AddField("Played", PlayerPrefs.GetString("GamesPlayed", "0"));
        form.AddField("Money", SecurePlayerPrefs.GetInt("money", SecurePlayerPrefs.password));
        form.AddField("Lost", "0");
        // send data to server
        WWW w = new WWW("http://www.scoreserver.example/schafkopf/start.php", form);
        // waitfor answere
        yield return w;
        // check for errors
        if (w.error != null)
        {
            Debug.Log(w.error + "\r\n");
            // CreationDate defaults to today's short date, which parses to midnight. That normally
            // lies before the current time, so a failed request usually shows the no-connection
            // panel, which quits the app.
            string creationDateTime = SecurePlayerPrefs.GetString("CreationDate", DateTime.Now.ToShortDateString(), SecurePlayerPrefs.password);
            DateTime creationDate;
            if (string.IsNullOrEmpty(creationDateTime) || !DateTime.TryParse(creationDateTime, out creationDate))
                creationDate = DateTime.Now;
            if (creationDate < DateTime.Now)
                StartCoroutine(ShowNoValidConnection());
        }
        else
        {
            // The expected reply is Registered|id|creationDate, with an optional fourth field for
            // the server's current date. An empty or unparsable date falls back to now. Both dates
            // are stored as short date strings.
            if (w.text.StartsWith("Registered"))
            {
                string[] info = w.text.Split('|');
                SecurePlayerPrefs.SetString("InternalUserId", info[1], SecurePlayerPrefs.password);

                DateTime creationDateTime;
                if (string.IsNullOrEmpty(info[2]) || !DateTime.TryParse(info[2], out creationDateTime))
                    creationDateTime = DateTime.Now;
                SecurePlayerPrefs.SetString("CreationDate", creationDateTime.ToShortDateString(), SecurePlayerPrefs.password);

                DateTime currentDateTime = DateTime.Now;

                if (info.Length > 3)
                {
                    if (string.IsNullOrEmpty(info[3]) || !DateTime.TryParse(info[3], out currentDateTime))
                        currentDateTime = DateTime.Now;
                }
                SecurePlayerPrefs.SetString("CurrentDate", currentDateTime.ToShortDateString(), SecurePlayerPrefs.password);

                // This must run after the SetString calls, because it reads back the dates just
                // stored.
                CheckDemoVersionValid();
            }
                
            w.Dispose();
        }
    }

    private void CheckDemoVersionValid()
    {        
        textDemo.SetActive(true);

        string creationDateTime = SecurePlayerPrefs.GetString("CreationDate", DateTime.Now.ToShortDateString(), SecurePlayerPrefs.password);
        string currentDateTime = SecurePlayerPrefs.GetString("CurrentDate", DateTime.Now.ToShortDateString(), SecurePlayerPrefs.password);

        DateTime today;
        // The server's stored date is used rather than the device clock; only an unparsable value
        // falls back to today.
        if(!DateTime.TryParse(currentDateTime, out today))
            today = DateTime.Today;

        DateTime creationDate;
        if (DateTime.TryParse(creationDateTime, out creationDate))
        {
            TimeSpan ts = today - creationDate;
            // A creation date 31 days before the current date gives TotalDays 31 and shows the
            // expiry panel. Exactly 30 days still unlocks the buttons.
            if (ts.TotalDays > 30)
                StartCoroutine(ShowDemoVersionInvalid(creationDate));
            else
                EnableButtons(true);
        }
        else
            StartCoroutine(ShowNoValidConnection());
    }

    IEnumerator ShowDemoVersionInvalid(DateTime creationTime)
    {
        // Shows the expiry message with the creation date and internal id, then quits after six
        // seconds. The buttons stay disabled meanwhile.
        panelDemoVersionInvalid.SetActive(true);
        textInvalid.gameObject.SetActive(true);
        textInvalidConnect.gameObject.SetActive(false);
        textInvalidCreatedate.text = language.GetString(language.Languageid.InvalidDemoCreateionDate) + creationTime.Date.ToLongDateString();
        textInvalidInternalId.text = language.GetString(language.Languageid.InvalidDemoUserId) + SecurePlayerPrefs.GetString("InternalUserId", SecurePlayerPrefs.password);
        yield return new WaitForSeconds(6f);

        Application.Quit();
    }

    IEnumerator ShowNoValidConnection()
    {
        // Shows only the connection message, hiding the date and id lines, then quits after eight
        // seconds.
        panelDemoVersionInvalid.SetActive(true);
        textInvalid.gameObject.SetActive(false);
        textInvalidConnect.gameObject.SetActive(true);
        textInvalidCreatedate.gameObject.SetActive(false);
        textInvalidInternalId.gameObject.SetActive(false);
        yield return new WaitForSeconds(8f);

        Application.Quit();
    }

    /// <summary>
    /// Opens the image.
    /// </summary>
    /// <param name="file">The file.</param>
    public void OpenImage(string file)
    {
        Debug.Log(file);
        // The path is stored exactly as passed; LoadPictureButton adds the file scheme and fixes
        // separators when it reloads the picture.
        PlayerPrefs.SetString("playerpicture", file);
        StartCoroutine(LoadPictureButton());
    }

    /// <summary>
    /// Called when [button image].
    /// </summary>
    public void OnButtonPicture()
    {
        // Calls openGallery on the current activity through Unity's Android Java bridge.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");                    
        jo.Call("openGallery");         
    }

    /// <summary>
    /// Called when [button switch language].
    /// </summary>
    public void OnButtonSwitchLanguage()
    {
        language.SwitchLanguage();        
    }
	#endregion Methods
}
