/*
 * Drives the Bluetooth lobby on Android by calling methods on the current Unity activity by name,
 * and turns string callbacks into UI changes and shared state in GameUserInfo. A host starts a
 * server with OnButtonStartBTServer. A client steps through bonded devices with the left and right
 * buttons and joins with OnButtonClick_JoinServer. On connection the host sends its rule options
 * and the client sends its player name, both as '|'-separated text that OnBTRead splits and
 * dispatches. Once the host has heard from the required number of clients it writes
 * StartNetworkGame, which makes receivers load scene 1; after that, unrecognised messages go to
 * the GameController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.BL;
using UnityEngine;
using UnityEngine.UI;

public class BTController : MonoBehaviour
{
    /// <summary>
    /// Both fields are filled with the name received in a playersname message, which is also the
    /// dictionary key.
    /// </summary>
    struct Playeridname
    {
        public string Id;
        public string Name;
    }

    /// <summary>
    /// Java class whose static currentActivity field every Android call below goes through.
    /// </summary>
    private const string UnityPlayerClass = "com.unity3d.player.UnityPlayer";
    public Text errortext;
    public Button ButtonLefft;
    public Button ButtonRight;
    public Button ButtonJoinServer;
    /// <summary>
    /// Made interactable by Update on the first frame only if the adapter is on, and set by
    /// OnBTEnabled after that.
    /// </summary>
    public Button[] BlueToothButtons;
    public Toggle toggleFarbwenz;
    public Toggle toggleGeier;
    public Toggle toggleFarbgeier;
    public Toggle toggleKlopfen;
    public Text textNetworkInfo;

    /// <summary>
    /// Makes the Android setup in Update run once, on the first frame.
    /// </summary>
    private bool _btInitialized;
    /// <summary>
    /// Number of clients the host waits for before starting; replaced by OnButtonStartBTServer.
    /// </summary>
    private int AnzahlNeededClients = 1;
    /// <summary>
    /// Entries from BTGetBondedDevices, each split on '=' into a label and the value passed to
    /// BTJoinServer. It is null until OnButtonBTGetBondedDevices succeeds, and the device buttons
    /// index into it.
    /// </summary>
    private List<string> devices;
    /// <summary>
    /// Index into devices, kept in range by enabling the left and right buttons only when a step
    /// stays inside the list.
    /// </summary>
    private int _currentDevice;
    private readonly Dictionary<string, Playeridname> _networkPlayers = new Dictionary<string, Playeridname>();

    // Use this for initialization
    void Start()
    {
        // Kept across scene loads so Bluetooth callbacks still reach this object after the game
        // scene is loaded. One kept from an earlier visit has lost its scene's controls, so this
        // one takes its place.
        foreach (BTController other in FindObjectsOfType<BTController>())
            if (other != this)
                Destroy(other.gameObject);
        DontDestroyOnLoad(this);
        InitializeUiControls();
        // Both player tables start empty so a new lobby counts only newly announced players toward
        // AnzahlNeededClients.
        _networkPlayers.Clear();
        GameUserInfo.NetworkPlayers.Clear();
    }

    private void InitializeUiControls()
    {
        // Defaults are Farbwenz on and all others off. Farbgeier and Klopfen are forced off
        // whenever Geier is off, whatever was saved for them.
        toggleFarbwenz.isOn = PlayerPrefs.GetInt("Online_UseFarbwenz", 1) == 1;
        toggleGeier.isOn = PlayerPrefs.GetInt("Online_UseGeier", 0) == 1;
        toggleFarbgeier.isOn = toggleGeier.isOn && PlayerPrefs.GetInt("Online_UseFarbgeier", 0) == 1;
        toggleKlopfen.isOn = toggleGeier.isOn && PlayerPrefs.GetInt("Online_UseKnocking", 0) == 1;
    }

    // Update is called once per frame
    public void Update()
    {
        if (_btInitialized == false)
        {
            // Set before the call so an exception is reported once instead of being retried every
            // frame.
            _btInitialized = true;

            try
            {
                using (AndroidJavaClass ajc = new AndroidJavaClass(UnityPlayerClass))
                using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("BTInitialize", "BTController");

                    // When the adapter is off the buttons are left as they are; OnBTEnabled can
                    // turn them on later.
                    if (jo.Call<bool>("BTIsAdapterEnabled") == true)
                    {
                        foreach (Button button in BlueToothButtons)
                            button.interactable = true;
                    }
                }
            }
            catch (Exception ex)
            {
                OnBTFailure(ex.Message);
            }
        }

        // Escape, which Unity also raises for the Android back key, leaves the lobby the same way
        // as the back button.
        if (Input.GetKeyDown(KeyCode.Escape))
            OnButtonBack();
    }

    public void OnBTEnabled(string btEnabled)
    {
        // Only the exact text "1" counts as enabled; any other value disables the buttons.
        foreach (Button button in BlueToothButtons)
            button.interactable = btEnabled.Equals("1");

        if (btEnabled.Equals("1"))
        {
            string name;

            using (AndroidJavaClass ajc = new AndroidJavaClass(UnityPlayerClass))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                name = jo.Call<string>("BTGetName");
            }

            OnBTInformation("Dein Gerät: " + name);
        }
    }

    public void OnButtonStartBT()
    {
        try
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass(UnityPlayerClass))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BTStart");
            }
        }
        catch (Exception ex)
        {
            OnBTFailure(ex.Message);
        }
    }

    public void OnBTFailure(string error)
    {
        Debug.Log(error);

        // Unity treats a destroyed Text as equal to null, so after the game scene replaces the
        // lobby the message goes to the GameController found in that scene.
        if (errortext != null)
        {
            errortext.gameObject.SetActive(true);
            errortext.text = error;
        }
        else
            FindObjectOfType<GameController>().OnBTFailure(error);
    }

    public void OnBTInformation(string information)
    {
        Debug.Log(information);

        if (errortext != null)
        {
            errortext.gameObject.SetActive(true);
            errortext.text = information;
        }
        else
            FindObjectOfType<GameController>().OnBTInformation(information);
    }

    public void OnBTRead(string info)
    {
        // Each message puts its kind in the first field and its values at fixed positions after
        // it.
        var arr = info.Split('|');

        if (arr[0].Equals("playinfo"))
        {
            // The sender builds these fields by string concatenation of bools, giving "True" or
            // "False", so comparing with true.ToString() ("True") recovers them; e.g.
            // "playinfo|True|False|False|False" stores Farbwenz on and the rest off.
            PlayerPrefs.SetInt("Online_UseFarbwenz", arr[1] == true.ToString() ? 1 : 0);
            PlayerPrefs.SetInt("Online_UseGeier", arr[2] == true.ToString() ? 1 : 0);
            PlayerPrefs.SetInt("Online_UseFarbgeier", arr[3] == true.ToString() ? 1 : 0);
            PlayerPrefs.SetInt("Online_UseKnocking", arr[4] == true.ToString() ? 1 : 0);
            // The client's online money is reset to "0" by the same call the host makes when it
            // starts its server.
            SecurePlayerPrefs.SetString("Online_Money", "0", SecurePlayerPrefs.password);
            // Refreshes the toggles from the values just saved, which also applies the Geier
            // dependency.
            InitializeUiControls();
        }
        else if (arr[0].Equals("playersname"))
        {
            // Because the name is the key, a second announcement of the same name throws from
            // Dictionary.Add before the shared table is touched.
            _networkPlayers.Add(arr[1], new Playeridname { Id = arr[1], Name = arr[1] });
            GameUserInfo.NetworkPlayers.Add(arr[1], new GameUserInfo.Playeridname { Id = arr[1], Name = arr[1] });

            // Only the host starts the game, and only when the count equals AnzahlNeededClients
            // exactly, the number of clients that its server was started for.
            if (GameUserInfo.isBTServer && GameUserInfo.NetworkPlayers.Count == AnzahlNeededClients)
                BtWrite("StartNetworkGame");
        }
        else if (arr[0].Equals("StartNetworkGame"))
        {
            SwitchToGameScene();
        }
        else if (arr[0].Equals("ClientSwitches"))
        {
            // Handled the same as StartNetworkGame.
            SwitchToGameScene();
        }
        else
        {
            // Anything else is game traffic, possibly several messages joined by '§'. Each piece
            // goes to the GameController separately, in order.
            var all = info.Split('§');
            foreach (var l in all)
                FindObjectOfType<GameController>().GameControllerOnBTRead(l);
        }
    }

    private static void SwitchToGameScene()
    {
        // Build index 1 is the game scene; this object survives the load because of Start.
        Application.LoadLevel(1);
    }

    public void OnButtonBack()
    {
        try
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass(UnityPlayerClass))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Bluetooth is stopped before the flags are cleared and scene 0 loads. A failure
                // is reported but does not stop the exit.
                jo.Call("BTStop");
            }
        }
        catch (Exception ex)
        {
            OnBTFailure(ex.Message);
        }

        GameUserInfo.isBTClient = false;
        GameUserInfo.isBTServer = false;
        Application.LoadLevel(0);
    }

    public void OnButtonLeft()
    {
        _currentDevice--;
        OnOtherDeviceSwitched();
    }

    private void OnOtherDeviceSwitched()
    {
        // Example: with three devices and index 2, left stays on and right turns off.
        ButtonLefft.interactable = _currentDevice > 0;
        ButtonRight.interactable = _currentDevice < devices.Count - 1;
        // The text before '=' becomes the join button's label.
        string[] bArr = devices[_currentDevice].Split('=');
        ButtonJoinServer.interactable = true;
        ButtonJoinServer.GetComponentInChildren<Text>().text = bArr[0];
    }

    public void OnButtonRight()
    {
        _currentDevice++;
        OnOtherDeviceSwitched();
    }

    /// <summary>
    /// anzahlSpieler, the number of clients that start the game, is passed on as text; the rule
    /// toggles are saved so the host's own game uses the same options it sends to clients.
    /// </summary>
    public void OnButtonStartBTServer(int anzahlSpieler)
    {
        AnzahlNeededClients = anzahlSpieler;
        try
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass(UnityPlayerClass))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BTStartServer", anzahlSpieler.ToString());
            }

            // The options are saved only after BTStartServer returned without throwing.
            PlayerPrefs.SetInt("Online_UseFarbwenz", toggleFarbwenz.isOn ? 1 : 0);
            PlayerPrefs.SetInt("Online_UseGeier", toggleGeier.isOn ? 1 : 0);
            PlayerPrefs.SetInt("Online_UseFarbgeier", toggleFarbgeier.isOn ? 1 : 0);
            PlayerPrefs.SetInt("Online_UseKnocking", toggleKlopfen.isOn ? 1 : 0);
            SecurePlayerPrefs.SetString("Online_Money", "0", SecurePlayerPrefs.password);
        }
        catch (Exception ex)
        {
            OnBTFailure(ex.Message);
        }

        // These flags are set outside the try, so the role becomes host even when starting the
        // server threw.
        GameUserInfo.isBTClient = false;
        GameUserInfo.isBTServer = true;
    }

    public void OnButtonBTGetBondedDevices()
    {
        try
        {
            string list;
            using (AndroidJavaClass ajc = new AndroidJavaClass(UnityPlayerClass))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                list = jo.Call<string>("BTGetBondedDevices");
            }

            // Empty pieces are dropped, so a trailing '|' or an empty reply adds no entry; e.g.
            // "A=1|B=2|" yields two devices.
            devices = list.Split('|').Where(s => !string.IsNullOrEmpty(s)).ToList();
            _currentDevice = 0;

            ButtonLefft.interactable = false;
            // OnOtherDeviceSwitched overwrites this when the list is not empty, so with a single
            // device the right button ends up disabled.
            ButtonRight.interactable = devices.Count > 0;
            ButtonJoinServer.interactable = true;
            if (devices.Count == 0)
            {
                ButtonJoinServer.interactable = false;
                ButtonJoinServer.GetComponentInChildren<Text>().text = string.Empty;
            }
            else
            {
                OnOtherDeviceSwitched();
            }
        }
        catch (Exception ex)
        {
            OnBTFailure(ex.Message);
        }
    }

    /// <summary>
    /// Returns true when BTWrite returned without throwing, and false after reporting the
    /// exception; the calls in this class ignore the result.
    /// </summary>
    public bool BtWrite(string text)
    {
        try
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass(UnityPlayerClass))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BTWrite", text);
            }

            return true;
        }
        catch (Exception ex)
        {
            OnBTFailure(ex.Message);
            return false;
        }
    }

    public void OnBTConnected(string connectionInfo)
    {
        // Only the first '|' field is shown.
        string[] bArr = connectionInfo.Split('|');
        OnBTInformation("connected by: " + bArr[0]);

        // The host sends its rule toggles, which the playinfo branch of OnBTRead stores on the
        // client. The client sends its name, which the playersname branch handles on the host.
        if (GameUserInfo.isBTServer)
        {
            string infoText = "playinfo|" + toggleFarbwenz.isOn + "|" + toggleGeier.isOn + "|" + toggleFarbgeier.isOn +
                              "|" + toggleKlopfen.isOn;
            BtWrite(infoText);
        }
        else
        {
            string name = PlayerPrefs.GetString("PlayerName");
            BtWrite("playersname|" + name);
        }
    }

    public void OnButtonClick_JoinServer()
    {
        textNetworkInfo.gameObject.SetActive(false);

        // The text after '=' in the selected entry is what BTJoinServer receives.
        string[] arr = devices[_currentDevice].Split('=');

        try
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass(UnityPlayerClass))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BTJoinServer", arr[1]);
            }
        }
        catch (Exception ex)
        {
            OnBTFailure(ex.Message);
        }

        // The client role is set even if joining threw.
        GameUserInfo.isBTClient = true;
        GameUserInfo.isBTServer = false;
    }
}
