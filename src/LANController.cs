/*
 * Runs a local-network lobby: one device hosts a Unity legacy-network server, and others join by
 * typing the last part of the host's IPv4 address. Each joining client announces itself to the
 * host through RPC_AddClient, which records every distinct player both here and in
 * GameUserInfo.NetworkPlayers. When that count reaches the number given to StartServer, the host
 * tells every peer to load the game scene.
 */
using System.Collections.Generic;
using Assets.BL;
using UnityEngine;
using UnityEngine.UI;

public class LANController : MonoBehaviour {
    public Text ipText;
    public Text ipTextHost;
    public InputField HostIpInputField;

    public Button[] btnCreate;

    public Toggle toggleFarbwenz;
    public Toggle toggleGeier;
    public Toggle toggleFarbgeier;
    public Toggle toggleKlopfen;

    public Text textNetworkInfo;
    string PlayersName;

    /// <summary>
    /// Host-side record of announced clients, keyed by the id each client sends; the host itself is
    /// never added, so its count covers clients only.
    /// </summary>
    readonly Dictionary<string, Playeridname> _networkPlayers = new Dictionary<string, Playeridname>();
    /// <summary>
    /// Set only on the host by StartServer; RPC_AddClient compares the client count against it.
    /// </summary>
    int AnzahlNeededClients;

    struct Playeridname {
        public NetworkPlayer NetworkId;
        public string Id;
        public string Name;
    }

    void Start() {
        PlayersName = PlayerPrefs.GetString("PlayerName", "Kevin");
        ipText.text = "eigene IP: " + Network.player.ipAddress;

        string[] parts = Network.player.ipAddress.Split('.');
        string ipBasic = parts[0] + '.' + parts[1] + '.' + parts[2] + '.';
        ipTextHost.text = ipBasic;

        toggleFarbwenz.isOn = PlayerPrefs.GetInt("Online_UseFarbwenz", 1) == 1;
        toggleGeier.isOn = PlayerPrefs.GetInt("Online_UseGeier", 0) == 1;
        // Farbgeier and Klopfen load as on only when Geier is on, whatever was stored.
        toggleFarbgeier.isOn = toggleGeier.isOn && PlayerPrefs.GetInt("Online_UseFarbgeier", 0) == 1;
        toggleKlopfen.isOn = toggleGeier.isOn && PlayerPrefs.GetInt("Online_UseKnocking", 0) == 1;

        // Both player lists start empty each time the lobby loads, so entries from an earlier
        // session cannot count towards the start.
        _networkPlayers.Clear();
        GameUserInfo.NetworkPlayers.Clear();
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            SwitchBack();
        }
    }

    public void SwitchToGameScene() {
        Application.LoadLevel(1);
    }

    public void SwitchBack() {
        Network.Disconnect();

        Application.LoadLevel(0);
    }

    public void StartServer(int anzahl) {
        AnzahlNeededClients = anzahl;
        // Locks the create buttons so no further create press reaches StartServer.
        foreach (var t in btnCreate) {
            t.interactable = false;
        }

        PlayerPrefs.SetInt("Online_UseFarbwenz", toggleFarbwenz.isOn ? 1 : 0);
        PlayerPrefs.SetInt("Online_UseGeier", toggleGeier.isOn ? 1 : 0);
        PlayerPrefs.SetInt("Online_UseFarbgeier", toggleFarbgeier.isOn ? 1 : 0);
        PlayerPrefs.SetInt("Online_UseKnocking", toggleKlopfen.isOn ? 1 : 0);

        SecurePlayerPrefs.SetString("Online_Money", "0", SecurePlayerPrefs.password);
        // Allows up to four connections on fixed port 25001, the port OnButtonConnect dials; NAT
        // punchthrough is requested only without a public address.
        Network.InitializeServer(4, 25001, !Network.HavePublicAddress());
    }

    void OnDisconnectedFromServer(NetworkDisconnection dis) {
        Debug.Log("OnDisconnectedFromServer: " + dis + "\r\n");
        textNetworkInfo.text = "Verbindung zum Server unterbrochen: " + dis;
    }

    void OnServerInitialized() {
        Debug.Log("Server Initializied\r\n");
        textNetworkInfo.text = "Server erfolgreich gestartet. Warte auf Mitspieler.";
    }

    string GetUserId() {
        return SecurePlayerPrefs.GetString("InternalUserId", SystemInfo.deviceUniqueIdentifier, SecurePlayerPrefs.password);
    }

    public void OnPlayerDisconnected(NetworkPlayer player) {
        Debug.Log("Clean up after player " + player);

        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
        // The departed player no longer counts towards the start, and may join again.
        foreach (var p in new List<Playeridname>(_networkPlayers.Values)) {
            if (p.NetworkId == player) {
                _networkPlayers.Remove(p.Id);
                GameUserInfo.NetworkPlayers.Remove(p.Id);
            }
        }

        textNetworkInfo.text = "Folgender Spiele hat das Spiel verlassen: " + player;
    }

    void OnConnectedToServer() {
        Debug.Log("Server Joined\r\n");

        textNetworkInfo.text = "Erfolgreich am Server angemeldet";
        // Runs on the client; the host's RPC_AddClient receives the user id, the name and the
        // sender's NetworkPlayer.
        GetComponent<NetworkView>().RPC("RPC_AddClient", RPCMode.Server, GetUserId(), PlayersName);
    }

    void OnFailedToConnect(NetworkConnectionError error) {
        Debug.Log("Could not connect to server: " + error + "\r\n");

        textNetworkInfo.text = "Die Anmeldung am Server war nicht erfolgreich: " + error;
    }

    void OnPlayerConnected(NetworkPlayer player) {
        Debug.Log("Player  connected from " + player.ipAddress + ":" + player.port + "\r\n");
    }

    [RPC]
    void RPC_StartNetworkGame() {
        SwitchToGameScene();
    }

    public void OnButtonConnect() {
        string[] parts = Network.player.ipAddress.Split('.');

        string ip = parts[0] + '.' + parts[1] + '.' + parts[2] + '.' + HostIpInputField.text;
        textNetworkInfo.text = string.Empty;
        // NoError only means the attempt started; the outcome arrives later through
        // OnConnectedToServer or OnFailedToConnect.
        var status = Network.Connect(ip, 25001);
        if (status != NetworkConnectionError.NoError) {
            textNetworkInfo.text = "Fehler beim Connect zum Server: " + status;
        }
    }

    [RPC]
    void RPC_AddClient(string clientPlayersId, string clientPlayersName, NetworkMessageInfo info) {
        Debug.Log("client wants to add: id=" + clientPlayersId + " name=" + clientPlayersName + "\r\n");

        bool finded = false;
        foreach (var networkplayer in _networkPlayers.Values) {
            if (networkplayer.Id.Equals(clientPlayersId)) {
                finded = true;
                break;
            }
        }

        if (!finded && !PlayersName.Equals(clientPlayersName)) {
            Playeridname p;
            p.NetworkId = info.sender;
            p.Id = clientPlayersId;
            p.Name = clientPlayersName;
            _networkPlayers.Add(clientPlayersId, p);
            GameUserInfo.NetworkPlayers.Add(clientPlayersId, new GameUserInfo.Playeridname { NetworkId = info.sender, Id = clientPlayersId, Name = clientPlayersName });

            string text = "Verbundene Spieler:";
            foreach (var item in _networkPlayers) {
                text += " ";
                text += item.Value.Name;
                text += ",";
            }
            // Drops the trailing comma, so clients A and B give "Verbundene Spieler: A, B".
            textNetworkInfo.text = text.TrimEnd(',');
        }

        // Checked on every announcement, even a rejected one. With StartServer(2), the second
        // distinct client makes the count 2, and RPCMode.All runs the start on every peer, host
        // included.
        if (Network.isServer && GameUserInfo.NetworkPlayers.Count == AnzahlNeededClients) {
            GetComponent<NetworkView>().RPC("RPC_StartNetworkGame", RPCMode.All);
        }
    }
}
