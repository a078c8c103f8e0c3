/*
 * Runs an internet lobby backed by a PHP master server: a host starts a Unity legacy-network
 * server on a random port and registers it under a '|'-separated game name carrying its user id,
 * name, needed player count and four rule flags. A repeating refresh queries the master server and
 * rebuilds one button per listed host from that name. Clicking a button copies that host's rules
 * into PlayerPrefs and connects. Clients announce themselves through RPC_AddClient, and when the
 * host's client count reaches its target every peer loads the game scene.
 */
using System.Collections.Generic;
using Assets.BL;
using UnityEngine;
using UnityEngine.UI;

public class OnlineController : MonoBehaviour {
    public GameObject PanelNetworkServerList;
    public GameObject ServerItem;

    public Button[] btnCreate;

    public Toggle toggleFarbwenz;
    public Toggle toggleGeier;
    public Toggle toggleFarbgeier;
    public Toggle toggleKlopfen;

    public Text textNetworkInfo;
    string PlayersName;

    /// <summary>
    /// Host-side record of clients that announced themselves, keyed by their user id; the host is
    /// not in it.
    /// </summary>
    public readonly Dictionary<string, playeridname> networkPlayers = new Dictionary<string, playeridname>();
    
    /// <summary>
    /// Set only on the host by StartServer and compared in RPC_AddClient.
    /// </summary>
    int AnzahlNeededClients;

    public struct playeridname {
        public NetworkPlayer networkId;
        public string id;
        public string name;
    }

    void Start() {
        // Without a stored name this is the empty string, which RPC_AddClient still compares
        // against client names.
        PlayersName = PlayerPrefs.GetString("PlayerName");

        toggleFarbwenz.isOn = PlayerPrefs.GetInt("Online_UseFarbwenz", 1) == 1;
        toggleGeier.isOn = PlayerPrefs.GetInt("Online_UseGeier", 0) == 1;
        // Farbgeier and Klopfen load as on only when Geier is on.
        toggleFarbgeier.isOn = toggleGeier.isOn && PlayerPrefs.GetInt("Online_UseFarbgeier", 0) == 1;
        toggleKlopfen.isOn = toggleGeier.isOn && PlayerPrefs.GetInt("Online_UseKnocking", 0) == 1;

        networkPlayers.Clear();
        GameUserInfo.NetworkPlayers.Clear();

        // First refresh after one second, then every five, until OnButtonClick_JoinServer cancels
        // it.
        InvokeRepeating("RefreshHostList", 1f, 5f);
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            SwitchBack();
        }
    }

    public void SwitchToGameScene() {
        // Unregistering takes a started game out of other players' server lists.
        if (Network.isServer) MasterServer.UnregisterHost();

        Application.LoadLevel(1);
    }

    public void SwitchBack() {
        if (Network.isServer) MasterServer.UnregisterHost();

        Network.Disconnect();

        Application.LoadLevel(0);
    }

    public void StartServer(int anzahl) {
        AnzahlNeededClients = anzahl;
        foreach (var t in btnCreate) {
            t.interactable = false;
        }

        PlayerPrefs.SetInt("Online_UseFarbwenz", toggleFarbwenz.isOn ? 1 : 0);
        PlayerPrefs.SetInt("Online_UseGeier", toggleGeier.isOn ? 1 : 0);
        PlayerPrefs.SetInt("Online_UseFarbgeier", toggleFarbgeier.isOn ? 1 : 0);
        PlayerPrefs.SetInt("Online_UseKnocking", toggleKlopfen.isOn ? 1 : 0);

        SecurePlayerPrefs.SetString("Online_Money", "0", SecurePlayerPrefs.password);

        if (Network.isServer) MasterServer.UnregisterHost();

        // Random.Range with ints excludes the upper bound, so the port lies in 25001 to 25499;
        // joining clients take it from the master server's HostData rather than a fixed value.
        Network.InitializeServer(4, Random.Range(25001, 25500), !Network.HavePublicAddress());
    }

    void OnQueryMasterServerFailed() {
        Debug.Log("OnQueryMasterServerFailed!\r\n");
        textNetworkInfo.text = "OnQueryMasterServerFailed!";
        textNetworkInfo.gameObject.SetActive(true);
    }

    void OnDisconnectedFromServer(NetworkDisconnection dis) {
        Debug.Log("OnDisconnectedFromServer: " + dis + "\r\n");
        textNetworkInfo.text = "OnDisconnectedFromServer: " + dis;
        textNetworkInfo.gameObject.SetActive(true);
    }

    void OnServerInitialized() {
        Debug.Log("Server Initializied\r\n");
        // BuildServerItems and OnButtonClick_JoinServer rely on this field order: id, name, needed
        // count, then Farbwenz, Geier, Farbgeier and Klopfen as bool.ToString, e.g.
        // u1|Host|3|True|False|False|False.
        string gameName = GetUserId() + "|" + PlayersName + "|" + AnzahlNeededClients +
            "|" + toggleFarbwenz.isOn + "|" + toggleGeier.isOn + "|" + toggleFarbgeier.isOn + "|" + toggleKlopfen.isOn;
        PHPMasterServerConnect srvcon = GetComponent<PHPMasterServerConnect>();
        // The same string is handed to the PHPMasterServerConnect component and registered as both
        // game name and comment.
        srvcon.gameName = gameName;
        MasterServer.RegisterHost(srvcon.gameType, gameName, gameName);
    }

    string GetUserId() {
        return SecurePlayerPrefs.GetString("InternalUserId", SystemInfo.deviceUniqueIdentifier, SecurePlayerPrefs.password);
    }

    public void OnPlayerDisconnected(NetworkPlayer player) {
        Debug.Log("Clean up after player " + player);

        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
        // The departed player no longer counts towards the start, and may join again.
        foreach (var p in new List<playeridname>(networkPlayers.Values)) {
            if (p.networkId == player) {
                networkPlayers.Remove(p.id);
                GameUserInfo.NetworkPlayers.Remove(p.id);
            }
        }

        textNetworkInfo.text = "OnPlayerDisconnected: " + player;
        textNetworkInfo.gameObject.SetActive(true);
    }

    void OnConnectedToServer() {
        Debug.Log("Server Joined\r\n");

        // Runs on the client once connected; the host's RPC_AddClient receives the id, the name
        // and the sender.
        GetComponent<NetworkView>().RPC("RPC_AddClient", RPCMode.Server, GetUserId(), PlayersName);
    }
   
    void OnPlayerConnected(NetworkPlayer player) {
        Debug.Log("Player  connected from " + player.ipAddress + ":" + player.port + "\r\n");
    }

    [RPC]
    void RPC_StartNetworkGame() {
        SwitchToGameScene();
    }

    void RefreshHostList() {
        PHPMasterServerConnect srvcon = GetComponent<PHPMasterServerConnect>();
        // The query is only started here; BuildServerItems runs straight away, so the buttons show
        // whatever PollHostList holds at that moment, possibly an earlier query's result.
        StartCoroutine(srvcon.QueryPHPMasterServer(srvcon.gameType));
        BuildServerItems();
    }

    void BuildServerItems() {
        for (int i = 0; i < PanelNetworkServerList.transform.childCount; i++) {
            // Destroy takes effect only at the end of the frame, so DetachChildren is needed as
            // well to empty the panel before new items are added.
            Destroy(PanelNetworkServerList.transform.GetChild(i).gameObject);
        }

        PanelNetworkServerList.transform.DetachChildren();

        PHPMasterServerConnect srvcon = GetComponent<PHPMasterServerConnect>();
        HostData[] data = srvcon.PollHostList();

        if (data != null) {
            for (int i = 0; i < data.Length; i++) {
                string hostcomment = data[i].comment;
                string gameName = data[i].gameName;
                // Entries with no name or fewer than seven fields are skipped; i still advances,
                // so a skipped entry leaves an empty 75-unit slot.
                if (string.IsNullOrEmpty(gameName)) continue;
                string[] words = gameName.Split('|');
                if (words.Length < 7) continue;

                var serverObj = (GameObject)Instantiate(ServerItem);
                serverObj.gameObject.SetActive(true);
                Text txt = serverObj.GetComponentInChildren<Text>();
                // Fields 1 and 2, the host name and needed count, fill the localized line; each
                // rule flag equal to "True" appends its name.
                txt.text = string.Format(language.GetString(language.Languageid.OnlinePlayer), words[1], words[2]);
                if (words[3] == bool.TrueString) txt.text += " ,Farbwenz";
                if (words[4] == bool.TrueString) txt.text += " ,Geier";
                if (words[5] == bool.TrueString) txt.text += " ,Farbgeier";
                if (words[6] == bool.TrueString) txt.text += " ,Klopfen";

                serverObj.transform.SetParent(PanelNetworkServerList.transform);
                // Rows stack downward from y 300, so index 0 sits at 300 and index 2 at 150.
                serverObj.transform.localPosition = new Vector3(0, 300 - i * 75);
                serverObj.transform.localScale = new Vector3(1, 1);

                //Do not join the room you are in
                if (words[0] == GetUserId()) {
                    serverObj.GetComponent<Button>().interactable = false;
                }

                Button button = serverObj.GetComponent<Button>();
                // These locals are declared inside the loop, so each listener captures its own
                // button, guid, name and comment.
                string hostGuid = data[i].guid;
                button.onClick.AddListener(
                   () => { OnButtonClick_JoinServer(button, hostGuid, gameName, hostcomment); });
            }
        }

    }

    void OnButtonClick_JoinServer(Button button, string host, string gameName, string servertext) {
        //Connect to the Host
        button.interactable = false;

        // Refreshing stops so the list is not rebuilt, destroying this button, while the
        // connection is made.
        CancelInvoke("RefreshHostList");

        // A device that was hosting withdraws its listing and closes its server before joining
        // another.
        if (Network.isServer) MasterServer.UnregisterHost();

        Network.Disconnect();

        textNetworkInfo.gameObject.SetActive(false);

        PHPMasterServerConnect srvcon = GetComponent<PHPMasterServerConnect>();
        // The guid is looked up in the current host list to get the HostData that Network.Connect
        // needs; if it is no longer listed, no connection is attempted and refreshing stays
        // cancelled.
        HostData[] data = srvcon.PollHostList();
        if (data != null) {
            foreach (var hostData in data) {
                if (hostData.guid.Equals(host)) {
                    string[] words = gameName.Split('|');
                    // The client adopts the host's rule flags, so both sides play with the same
                    // settings once the game scene loads.
                    PlayerPrefs.SetInt("Online_UseFarbwenz", words[3] == bool.TrueString ? 1 : 0);
                    PlayerPrefs.SetInt("Online_UseGeier", words[4] == bool.TrueString ? 1 : 0);
                    PlayerPrefs.SetInt("Online_UseFarbgeier", words[5] == bool.TrueString ? 1 : 0);
                    PlayerPrefs.SetInt("Online_UseKnocking", words[6] == bool.TrueString ? 1 : 0);

                    SecurePlayerPrefs.SetString("Online_Money", "0", SecurePlayerPrefs.password);

                    var status = Network.Connect(hostData);
                    if (status != NetworkConnectionError.NoError) {
                        textNetworkInfo.text = status.ToString();
                        textNetworkInfo.gameObject.SetActive(true);
                    }
                    break;
                }
            }
        }
    }

    [RPC]
    void RPC_AddClient(string clientPlayersId, string clientPlayersName, NetworkMessageInfo info) {
        Debug.Log("client wants to add: id=" + clientPlayersId + " name=" + clientPlayersName + "\r\n");

        bool finded = false;
        foreach (var networkplayer in networkPlayers.Values) {
            if (networkplayer.id.Equals(clientPlayersId)) {
                finded = true;
                break;
            }
        }

        if (!finded && !PlayersName.Equals(clientPlayersName)) {
            playeridname p;
            p.networkId = info.sender;
            p.id = clientPlayersId;
            p.name = clientPlayersName;
            networkPlayers.Add(clientPlayersId, p);
            GameUserInfo.NetworkPlayers.Add(clientPlayersId, new GameUserInfo.Playeridname { NetworkId = info.sender, Id = clientPlayersId, Name = clientPlayersName });
        }

        // With AnzahlNeededClients 3, the third distinct client triggers the start; RPCMode.All
        // runs RPC_StartNetworkGame on the host too, where SwitchToGameScene unregisters the
        // listing.
        if (Network.isServer && GameUserInfo.NetworkPlayers.Count == AnzahlNeededClients) {
            GetComponent<NetworkView>().RPC("RPC_StartNetworkGame", RPCMode.All);
        }
    }

}
