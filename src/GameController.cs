using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.BL;
using Assets.scripts.bl.core;
using Assets.scripts.bl.core.game;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// A single MonoBehaviour for the whole table scene. Its public fields are references assigned in
/// the scene, and most handlers below assume all of them are set. Seat-specific fields come in
/// groups of left, top, right and bottom (the local human).
/// </summary>
public class GameController : MonoBehaviour
{
    #region Fields
    // Sprites
    public SpriteRenderer background;
    /// <summary>
    /// Start always assigns element 2 as the table background, so this array needs at least three
    /// sprites.
    /// </summary>
    public Sprite[] backgroundSprites;
    public Sprite[] playEndAreaSprites;
    /// <summary>
    /// Indexed by PlayerComputer.Image in SetHeadPicturesForComputerPlayer, so every image index a
    /// computer player can hold must exist here.
    /// </summary>
    public Sprite[] heads;
    /// <summary>
    /// The knocking countdown in ShowNewHands steps the knock button through elements 0, 1 and 2,
    /// so exactly these three indices are used.
    /// </summary>
    public Sprite[] buttonsDouble;

    // Texts
    public Text sidebarPanelPoints;
    // Texts
    public Text textStockInformation;
    /// <summary>
    /// Shown for two scaled seconds by ShowEndOfRoundInformation when every player passed with
    /// Weiter and the cards are dealt again.
    /// </summary>
    public Text textEndOfRound;

    /// <summary>
    /// Seat name labels. Game_OnPlayerSwitched colours the active seat cyan, DoContra appends the
    /// Contra text, and ResetPlayersNameDisplay rewrites the plain names from the seating.
    /// </summary>
    public Text textPlayerTop;
    public Text textPlayerBottom;
    public Text textPlayerLeft;
    public Text textPlayerRight;

    // LetteringGameObjects
    public GameObject letteringLeft;
    /// <summary>
    /// ShowLettering uses each lettering object's activeSelf as a busy flag for its seat, so a
    /// second message for the same seat waits until the first is hidden.
    /// </summary>
    public GameObject letteringTop;
    public GameObject letteringRight;
    public GameObject letteringBottom;

    // Letteringtexts
    public Text letteringTextLeft;
    /// <summary>
    /// Text children of the lettering objects. ShowLettering switches them on and off together with
    /// their parent.
    /// </summary>
    public Text letteringTextTop;
    public Text letteringTextRight;
    public Text letteringTextBottom;


    /// <summary>
    /// Per-seat markers shown by DoKnocking when that seat doubles. ClearDoubles hides all four and
    /// resets the multiplier at the same time.
    /// </summary>
    public GameObject gameObjectDoubledLeft;
    public GameObject gameObjectDoubledTop;
    public GameObject gameObjectDoubledRight;
    public GameObject gameObjectDoubledBotton;
    
    /// <summary>
    /// Bidding panel. Shown when it is the human's turn to bid, and hidden again once a bet is
    /// placed or the play starts.
    /// </summary>
    public GameObject BetArea;
    public Text BetAreaPlay;
    public Text BetFirstPlayer;
    public Text BetHighestBetter;
    
    /// <summary>
    /// Bidding buttons. BetNextPlayer, OnBetPlay and the OnBetPlay* handlers switch subsets of them
    /// on and off depending on the human's earlier bet and the current highest bet.
    /// </summary>
    public GameObject ButtonSkip;
    public GameObject ButtonPasse;
    public GameObject ButtonRufspiel;
    public GameObject ButtonEichel;
    public GameObject ButtonGrün;
    public GameObject ButtonSchelln;
    public GameObject ButtonHerz;
    public GameObject ButtonWenz;
    public GameObject ButtonSolo;
    public GameObject ButtonWeiter;
    public GameObject ButtonGeier;

    /// <summary>
    /// Kept as a Button because OnBetPlay turns off its interactable flag and
    /// InitializeUIForNewPlay turns it back on for the next deal.
    /// </summary>
    public Button ButtonPlay;

    /// <summary>
    /// This single button is shared by the Deutscher Wenz and Deutscher Geier choices.
    /// OnBetPlayWenz and OnBetPlayGeier relabel it through TextButtonDeutscherWenz, and
    /// OnBetPlayDeutscherWenz decides which one to bet from the current play type.
    /// </summary>
    public Button ButtonDeutscherWenz;
    public Text TextButtonDeutscherWenz;
    /// <summary>
    /// When on, the colour and category choices pick the Du variant of a play type. BetNextPlayer
    /// can force it on and lock it by disabling the Toggle component, and HideBetButtons enables
    /// the component again.
    /// </summary>
    public Toggle toggleDu;

    /// <summary>
    /// Result panel. ShowPlayResult tints the first Image found among its children green or red
    /// depending on the outcome.
    /// </summary>
    public GameObject PlayEndArea;
    public Text textPlayEndWinOrLose;
    public Text textPlayEndWinOrLoseMoreInfo;
    public Text textPlayEndWinOrLoseMoney;
    public Text textPlayEndPlayer;
    public Text textPlayEndComponent;
    public Text textPlayEndStock;
    /// <summary>
    /// On clients Start replaces this label with the localized Close text, because a client cannot
    /// start a new deal and OnButtonCreatePlay only hides the panel there.
    /// </summary>
    public Text buttonPlayAgain;
    public GameObject buttonReplay;

    /// <summary>
    /// TableSlots and TableSlotsStich are indexed by seat: 0 left, 1 top, 2 right, 3 bottom.
    /// sideBarLastRoundSlots is paired index for index with TableSlots in EmptyTableSlots, so it
    /// must be at least as long.
    /// </summary>
    public GameObject[] TableSlots;
    public GameObject TableSlotsMiddle;
    public GameObject[] sideBarLastRoundSlots;
    public GameObject[] TableSlotsStich;

    /// <summary>
    /// Hand slot layouts per seat, chosen by GetHandSlotsForPlayer. With knocking enabled
    /// ShowNewHands addresses slots 0 to 7, so each layout needs eight slots in that mode.
    /// </summary>
    public PlayerHandCreator HandSlotsTop;
    public PlayerHandCreator HandSlotsLeft;
    public PlayerHandCreator HandSlotsRight;
    public PlayerHandCreator HandSlotsBottom;

    /// <summary>
    /// Shown by StartPlay only when the human is not on the playing side. It is hidden again on a
    /// contra or as soon as the human plays a card.
    /// </summary>
    public GameObject buttonKontra;
    public Button buttonKnocking;


    public AudioSource audioLaugh;
    public AudioSource audioPlayBet;
    public AudioSource audioKnocking;
    public AudioSource audioClapping;

    /// <summary>
    /// One source per opponent seat. PlayAudio plays received voice clips through them, and the
    /// bottom source holds the local recording.
    /// </summary>
    public AudioSource audioMicrophoneTop;
    public AudioSource audioMicrophoneLeft;
    public AudioSource audioMicrophoneRight;
    public AudioSource audioMicrophonePlayer;

    public Button buttonTip;
    public GameObject sidebarPanel;

    public GameObject buttonShowPanelLeft;
    public GameObject sidebarPanelLeft;
    /// <summary>
    /// Labels of the quick-message buttons for online play, filled from PlayerPrefs by
    /// InitializeOnlineButtons.
    /// </summary>
    public Text[] buttonsOnline;
    public Button buttonMicrophone2s;
    public Button buttonMicrophone4s;
    public Button buttonMoney;


    /// <summary>
    /// Hint panel filled by OnButtonTipArea. tipCard holds a cloned card object that is destroyed
    /// and rebuilt each time the panel opens.
    /// </summary>
    public GameObject tipArea;
    public Text tipText;
    public Text tipTextRuleName;
    public GameObject tipCard;

    /// <summary>
    /// Overlay for connection errors and Bluetooth status texts.
    /// </summary>
    public GameObject NetworkArea;
    public Text NetworkAreaInfoText;
    public Text textInformationPlayerName;
    public Text textInformation;

    /// <summary>
    /// Seat images, also called placeholders. ShowPlayedWithNoneRule briefly hides them, and the
    /// picture RPCs replace their sprites.
    /// </summary>
    public Image ImageTop;
    public Image ImageLeft;
    public Image ImageRight;
    public Image ImagePlayer;
    public Image ImagePlayerShowMaximized;

    /// <summary>
    /// Rule and display options. Start reads them once from PlayerPrefs; online games override
    /// several with Online_ keys, and CreateNewGame uses the rule flags to build the allowed play
    /// types.
    /// </summary>
    private bool _useSound;
    private bool _useAnimation;
    private bool _useKnocking;
    /// <summary>
    /// The local human. CreateNewGame adds it first, so it is Game.Players[0], which RPC_AddPlayers
    /// relies on when rotating the seat order.
    /// </summary>
    private PlayerHuman _humanPlayer;
    private bool _useGeier;
    private bool _useFarbgeier;
    private bool _useFarbWenz;
    private bool _showCards;
    private bool _usePlayerPictures;
    private bool _usePlaceholder;
    /// <summary>
    /// Only meaningful on clients. RPC_NetworkPlayStarted sets it, RPC_OnNewPlay clears it, and
    /// IsPlayStarted returns it for clients.
    /// </summary>
    private bool _networkPlayStarted;
    /// <summary>
    /// Set by CardPlayed so IsHumanPlayerActive refuses a second card from the human in the same
    /// turn. SwitchNextUser and RPC_CardPlayed clear it again.
    /// </summary>
    private bool _humanPlayerPlayedCard;

    /// <summary>
    /// Scale factor for most animation and pause delays. For example, 0.5 halves the two-second
    /// pause before a new deal.
    /// </summary>
    private float _waitTimeMultiplier = 1.0f;
    #endregion

    #region Properties
    /// <summary>
    /// Created once per scene in CreateNewGame and published through the static
    /// GameBase.CreatedGame.
    /// </summary>
    private GameBase Game { get; set; }
    /// <summary>
    /// The current play. Its events are bound in RegisterPlayEvents and must be unbound by
    /// DeregisterPlayEvents before it is replaced, otherwise handlers of an old play would still
    /// fire.
    /// </summary>
    private IPlay Play { get; set; }
    /// <summary>
    /// Every card object tagged "Card" in the scene, collected in Start. GetCard and the network
    /// handlers search this list to turn model cards into scene objects.
    /// </summary>
    private readonly List<CardController> _cards = new List<CardController>();
    private readonly List<CardAnimator> _cardAnimators = new List<CardAnimator>();
    /// <summary>
    /// Zero means the microphone sample rate has not been worked out yet. GetSampleRate fills it on
    /// first use and caches it.
    /// </summary>
    private int _sampleRate = 0;
    private const string UnityPlayerClass = "com.unity3d.player.UnityPlayer";
    #endregion



    #region Startups

    /// <summary>
    /// Unity entry point. Reads the settings, applies online overrides, loads the player picture
    /// and collects the card objects before Update creates the game.
    /// </summary>
    private void Start()
    {
        // Each setting is stored as an int where 1 means on. The second argument is the default
        // used when the key has never been written.
        _waitTimeMultiplier = PlayerPrefs.GetFloat("waitTimeMultiplier", 1f);
        _useSound = (PlayerPrefs.GetInt("UseSound", 1) == 1);
        _useAnimation = (PlayerPrefs.GetInt("UseAnimation", 1) == 1);
        _useKnocking = (PlayerPrefs.GetInt("UseKnocking", 0) == 1);
        _useGeier = (PlayerPrefs.GetInt("UseGeier", 0) == 1);
        _useFarbgeier = (PlayerPrefs.GetInt("UseFarbgeier", 0) == 1);
        _useFarbWenz = (PlayerPrefs.GetInt("UseFarbwenz", 1) == 1);
        _showCards = (PlayerPrefs.GetInt("ShowCards") == 1);

        _usePlayerPictures = (PlayerPrefs.GetInt("UsePlayerPicture", 1) == 1);
        _usePlaceholder = (PlayerPrefs.GetInt("UsePlaceholder", 1) == 1);

        // Network games always show seat placeholders, because received pictures are drawn into
        // them.
        if (IsClient() || IsServer())
        {
            _usePlaceholder = true;
        }

        background.sprite = backgroundSprites[2];

        // The picture loads in a coroutine, so the bottom image may switch on a few frames after
        // the scene starts.
        if (_usePlayerPictures)
        {
            StartCoroutine(LoadPictureButton());
        }

        // Without placeholders all four seat images are hidden. LoadPictureButton may still show
        // the human's own image after this.
        if (!_usePlaceholder)
        {
            ImageLeft.gameObject.SetActive(false);
            ImageRight.gameObject.SetActive(false);
            ImageTop.gameObject.SetActive(false);
            ImagePlayer.gameObject.SetActive(false);
        }

        if (IsClient())
        {
            buttonPlayAgain.text = language.GetString(language.Languageid.Close);
        }

        // Online games ignore the local rule settings and read Online_-prefixed keys instead. They
        // also hide Replay and force computer hands to stay hidden.
        if (IsClient() || IsServer())
        {
            buttonReplay.SetActive(false);
            _showCards = false;
            InitializeOnlineButtons();

            buttonShowPanelLeft.SetActive(true);
            _useGeier = (PlayerPrefs.GetInt("Online_UseGeier", 0) == 1);
            _useFarbWenz = (PlayerPrefs.GetInt("Online_UseFarbwenz", 1) == 1);
            _useFarbgeier = (PlayerPrefs.GetInt("Online_UseFarbgeier", 0) == 1);
            _useKnocking = (PlayerPrefs.GetInt("Online_UseKnocking", 0) == 1);
        }

        // _cards and _cardAnimators are filled in the same order, but the lookups search them
        // separately. Cards created later are not in these lists.
        foreach (var cardObject in GameObject.FindGameObjectsWithTag("Card"))
        {
            _cards.Add(cardObject.GetComponent<CardController>());
            _cardAnimators.Add(cardObject.GetComponent<CardAnimator>());
        }
    }

    /// <summary>
    /// Clearing the static game makes Update in the next table scene build a fresh game instead of
    /// reusing this one.
    /// </summary>
    public void OnDestroy()
    {
        GameBase.CreatedGame = null;
    }

    /// <summary>
    /// Reads each label from the key "Online_Button" + (i + 1) + "a"; for example, index 0 reads
    /// "Online_Button1a". OnButtonMultiplayerText reads the same key to send the text.
    /// </summary>
    private void InitializeOnlineButtons()
    {
        for (var i = 0; i < buttonsOnline.Length; i++)
        {
            var id = "Online_Button" + (i + 1);
            var key = id + "a";
            var defaultText = GameUserInfo.GetDefaultText(id);
            buttonsOnline[i].text = PlayerPrefs.GetString(key, defaultText);
        }
    }

    /// <summary>
    /// When the play's options change, the host passes the dealer to Game.SetNextPlayer. Clients
    /// receive turn changes only through RPC_PlayerSwitched.
    /// </summary>
    private void Play_OptionChanged(object sender, PlayOptionsChangeEventArgs e)
    {
        if (!IsClient())
        {
            Game.SetNextPlayer(Game.Dealer);
        }
    }

    // Update is called once per frame
    public void Update()
    {
        // GameBase.CreatedGame is static and is null only before the first frame or after
        // OnDestroy, so CreateNewGame runs once per scene.
        if (GameBase.CreatedGame == null)
        {
            CreateNewGame();
            // Voice recording is turned off for Bluetooth games, and a Bluetooth client announces
            // itself with the ClientSwitches message.
            if (GameUserInfo.isBTClient || GameUserInfo.isBTServer)
            {
                buttonMicrophone2s.enabled = false;
                buttonMicrophone4s.enabled = false;
            }
            if (GameUserInfo.isBTClient)
            {
                BtWrite(false, "ClientSwitches");
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnEndGame();
        }
    }


    // creates a new game
    private void CreateNewGame()
    {
        // Builds the game object for the current role: server, client or local game. Then it adds
        // the allowed play types, subscribes to game events, seats all players, and for a host
        // starts the first play.
        Debug.Log("GameController -> CreateNewGame()()\r\n");

        if (IsServer())
        {
            Game = new GameLanServer(true);
        }
        else if (IsClient())
        {
            Game = new GameLanClient(true);
        }
        else
        {
            Game = new GameSingle(true);
        }

        // Published before any player is added, so that Update cannot start a second creation in a
        // later frame.
        GameBase.CreatedGame = Game;

        // These base types are always allowed. The Farbwenz and Geier groups below are added only
        // when their rule flags are on.
        Game.AllowedPlayTyps.Add(ePlayTyp.Rufspiel);
        Game.AllowedPlayTyps.Add(ePlayTyp.MitDerAlten);
        Game.AllowedPlayTyps.Add(ePlayTyp.MitDerBlauen);
        Game.AllowedPlayTyps.Add(ePlayTyp.MitDerSchellen);
        Game.AllowedPlayTyps.Add(ePlayTyp.Solo);
        Game.AllowedPlayTyps.Add(ePlayTyp.EichelSolo);
        Game.AllowedPlayTyps.Add(ePlayTyp.HerzSolo);
        Game.AllowedPlayTyps.Add(ePlayTyp.GrünSolo);
        Game.AllowedPlayTyps.Add(ePlayTyp.SchellenSolo);
        Game.AllowedPlayTyps.Add(ePlayTyp.EichelSoloDu);
        Game.AllowedPlayTyps.Add(ePlayTyp.HerzSoloDu);
        Game.AllowedPlayTyps.Add(ePlayTyp.GrünSoloDu);
        Game.AllowedPlayTyps.Add(ePlayTyp.SchellenSoloDu);
        Game.AllowedPlayTyps.Add(ePlayTyp.Wenz);
        Game.AllowedPlayTyps.Add(ePlayTyp.DeutscherWenz);
  
        if (_useFarbWenz)
        {
            Game.AllowedPlayTyps.Add(ePlayTyp.EichelWenz);
            Game.AllowedPlayTyps.Add(ePlayTyp.HerzWenz);
            Game.AllowedPlayTyps.Add(ePlayTyp.GrünWenz);
            Game.AllowedPlayTyps.Add(ePlayTyp.SchellenWenz);
            Game.AllowedPlayTyps.Add(ePlayTyp.EichelWenzDu);
            Game.AllowedPlayTyps.Add(ePlayTyp.HerzWenzDu);
            Game.AllowedPlayTyps.Add(ePlayTyp.GrünWenzDu);
            Game.AllowedPlayTyps.Add(ePlayTyp.SchellenWenzDu);
        }

        // Farbgeier types are added only inside the Geier branch, so the Farbgeier option has no
        // effect while Geier is off.
        if (_useGeier)
        {
            Game.AllowedPlayTyps.Add(ePlayTyp.Geier);
            Game.AllowedPlayTyps.Add(ePlayTyp.GeierDu);
            Game.AllowedPlayTyps.Add(ePlayTyp.DeutscherGeier);
            Game.AllowedPlayTyps.Add(ePlayTyp.DeutscherGeierDu);
            if (_useFarbgeier)
            {
                Game.AllowedPlayTyps.Add(ePlayTyp.EichelGeier);
                Game.AllowedPlayTyps.Add(ePlayTyp.HerzGeier);
                Game.AllowedPlayTyps.Add(ePlayTyp.GrünGeier);
                Game.AllowedPlayTyps.Add(ePlayTyp.SchellenGeier);
                Game.AllowedPlayTyps.Add(ePlayTyp.EichelGeierDu);
                Game.AllowedPlayTyps.Add(ePlayTyp.HerzGeierDu);
                Game.AllowedPlayTyps.Add(ePlayTyp.GrünGeierDu);
                Game.AllowedPlayTyps.Add(ePlayTyp.SchellenGeierDu);
            }
        }

        // The handlers are subscribed before AddPlayer runs, so Game_OnPlayerAdded can label each
        // seat as players join.
        Game.OnNewPlay += Game_OnNewPlay;
        Game.OnPlayerSwitched += Game_OnPlayerSwitched;
        Game.OnPlayerAdded += Game_OnPlayerAdded;

        // Read players new name and level
        var playerName = PlayerPrefs.GetString("PlayerName");

        // When no name was saved, the human gets a fixed default name.
        if (string.IsNullOrEmpty(playerName))
        {
            playerName = "Kevin";
        }

        // The saved level (default Beginner) is also passed to the computer players created below.
        var profilevel = (ePlayerLevel)PlayerPrefs.GetInt("Level", (int)ePlayerLevel.Beginner);

        // The human always takes the bottom seat, which the seat switches below map to the bottom
        // UI elements.
        _humanPlayer = new PlayerHuman(playerName, profilevel) { Position = eTablePosition.player };
        Game.AddPlayer(_humanPlayer);

        // Create the other players
        Game.CreateOtherPlayers(profilevel);

        // The server adds the connected network players to the game.
        if (IsServer())
        {
            // Connected players take seats in enumeration order: top, then left, then right. After
            // three players the next position is none.
            var tableposition = eTablePosition.top;
            foreach (var networkPlayer in GameUserInfo.NetworkPlayers)
            {
                PlayerNetwork player = new PlayerNetwork(Game, networkPlayer.Value.Name, networkPlayer.Value.Id)
                {
                    Position = tableposition
                };
                Game.AddPlayer(player);

                switch (tableposition)
                {
                    case eTablePosition.top:
                        tableposition = eTablePosition.left;
                        break;

                    case eTablePosition.left:
                        tableposition = eTablePosition.right;
                        break;

                    case eTablePosition.right:
                        tableposition = eTablePosition.none;
                        break;
                }
            }

            // One network player leaves the cursor at left, so computers fill left and right. Each
            // loop creates a new computer player and repeats until Game.AddPlayer accepts it.
            if (tableposition == eTablePosition.left)
            {
                // Create a computer player for the left position
                while (!Game.AddPlayer(new PlayerComputer(profilevel)
                {
                    Position = eTablePosition.left
                }))
                {
                }
                // Create a computer player for the right position
                while (!Game.AddPlayer(new PlayerComputer(profilevel)
                {
                    Position = eTablePosition.right
                }))
                {
                }
            }

            // Two network players leave the cursor at right, so only the right seat is filled by a
            // computer.
            if (tableposition == eTablePosition.right)
            {
                while (!Game.AddPlayer(new PlayerComputer(profilevel)
                {
                    Position = eTablePosition.right
                }))
                {
                }
            }

            // Builds the player list as names joined by '|', for example "A|B|C|D". RPC_AddPlayers
            // splits on the same character, so a player name containing '|' would shift the
            // seating on clients.
            string names = string.Empty;
            foreach (var player in Game.Players)
            {
                names += player.Name;
                names += "|";
            }
            names = names.TrimEnd('|');

            SendToClient("RPC_AddPlayers", RPCMode.Others, names);
        }

        // Head pictures can be set only now, because the computer players and their seats are
        // known at this point.
        SetHeadPicturesForComputerPlayer();
        CreateMyPlay(false);
    }

    // sets next player and starts a play
    private void CreateMyPlay(bool replay)
    {
        // Only the host deals. Clients build their play when RPC_OnNewPlay arrives.
        if (!IsClient())
        {
            StartCoroutine(CreatePlay(false, replay));
        }
    }

    // starts a play
    private IEnumerator CreatePlay(bool wait, bool replay)
    {
        // Order matters: the old play's handlers are removed, the UI is reset, the new play is
        // created and bound, and only then does the game start and bidding begin. If wait is true,
        // a deal first pauses two scaled seconds.
        Debug.Log("GameController -> CreatePlay()\r\n");
        if (wait)
        {
            yield return new WaitForSeconds(2f * _waitTimeMultiplier);
        }

        if (Play != null)
        {
            DeregisterPlayEvents();
        }

        InitializeUIForNewPlay();

        Play = Game.CreatePlay(replay);
        RegisterPlayEvents();

        StartMyPlay();
        StartBetting();
    }

    /// <summary>
    /// Must remove exactly the handlers that RegisterPlayEvents added. It also sets Play to null,
    /// so Play must not be used again before the next assignment.
    /// </summary>
    private void DeregisterPlayEvents()
    {
        Play.CardPlayed -= Play_CardPlayed;
        Play.NewRound -= Play_NewRound;
        Play.PlayEnded -= Play_PlayEnded;
        Play.PlayOptions.OptionBetSet -= PlayOptions_OptionBetSet;
        Play.OptionChanged -= Play_OptionChanged;

        Play = null;
    }

    private void RegisterPlayEvents()
    {
        Play.CardPlayed += Play_CardPlayed;
        Play.NewRound += Play_NewRound;
        Play.PlayEnded += Play_PlayEnded;
        Play.PlayOptions.OptionBetSet += PlayOptions_OptionBetSet;
        Play.OptionChanged += Play_OptionChanged;
    }

    /// <summary>
    /// Returns the bidding UI to its starting state. On clients the result panel stays open until
    /// the user closes it with OnButtonCreatePlay.
    /// </summary>
    private void InitializeUIForNewPlay()
    {
        Debug.Log("GameController -> InitializeUIForNewPlay()\r\n");

        if (!IsClient())
        {
            PlayEndArea.SetActive(false);
        }

        BetArea.SetActive(false);
        ButtonWeiter.SetActive(true);
        ButtonWeiter.GetComponent<Button>().interactable = true;
        ButtonPlay.interactable = true;
        ButtonPlay.gameObject.SetActive(true);
        ButtonPasse.SetActive(false);
        ButtonSkip.SetActive(true);
        ButtonPlay.gameObject.SetActive(true);

        HideBetButtons();

        BetFirstPlayer.text = string.Empty;
        BetFirstPlayer.gameObject.SetActive(true);
        BetHighestBetter.text = string.Empty;
        BetHighestBetter.gameObject.SetActive(true);
        // The bid caption starts as the Spielen description, and StartBetting later replaces it
        // with the localized Play text.
        BetAreaPlay.text = PlayTypeHelper.GetDesc(ePlayTyp.Spielen);

        ResetPlayersNameDisplay();
    }

    /// <summary>
    /// Rewrites all four seat labels from the seating, which also removes any Contra suffix added
    /// by DoContra.
    /// </summary>
    private void ResetPlayersNameDisplay()
    {
        textPlayerLeft.text = GetPlayersName(eTablePosition.left);
        textPlayerTop.text = GetPlayersName(eTablePosition.top);
        textPlayerRight.text = GetPlayersName(eTablePosition.right);
        textPlayerBottom.text = GetPlayersName(eTablePosition.player);
    }

    /// <summary>
    /// Marks whose turn it is. The server forwards the switch so clients can call SetCurPlayer with
    /// the same player.
    /// </summary>
    private void Game_OnPlayerSwitched(object sender, PlayerChangedEventArgs e)
    {
        Debug.Log($"GameController -> Game_OnPlayerSwitched(name={e.Player.Name},)\r\n");

        if (IsServer())
        {
            SendToClient("RPC_PlayerSwitched", RPCMode.Others, e.Player.Name);
        }

        // All labels go back to white first, so exactly one seat is cyan afterwards, or none for a
        // player without a seat.
        textPlayerLeft.color = Color.white;
        textPlayerTop.color = Color.white;
        textPlayerRight.color = Color.white;
        textPlayerBottom.color = Color.white;

        var cyan = Color.cyan;
        switch (e.Player.Position)
        {
            case eTablePosition.none:
                break;

            case eTablePosition.left:
                textPlayerLeft.color = cyan;
                break;

            case eTablePosition.top:
                textPlayerTop.color = cyan;
                break;

            case eTablePosition.right:
                textPlayerRight.color = cyan;
                break;

            case eTablePosition.player:
                textPlayerBottom.color = cyan;
                break;
        }
    }

    /// <summary>
    /// Writes a newly seated player's name into the label for that seat. Players with position none
    /// get no label.
    /// </summary>
    private void Game_OnPlayerAdded(object sender, PlayerChangedEventArgs e)
    {
        switch (e.Player.Position)
        {
            case eTablePosition.none:
                break;

            case eTablePosition.left:
                textPlayerLeft.text = e.Player.Name;
                break;

            case eTablePosition.top:
                textPlayerTop.text = e.Player.Name;
                break;

            case eTablePosition.right:
                textPlayerRight.text = e.Player.Name;
                break;

            case eTablePosition.player:
                textPlayerBottom.text = e.Player.Name;
                break;
        }
    }

    /// <summary>
    /// Settles a finished play. It lists both sides with their points, builds the value from play
    /// type, series, Schneider and Schwarz, applies contra, solo and knock multipliers, moves the
    /// stock in a Rufspiel, and adds the result to or subtracts it from the stored balance unless
    /// the play is a replay.
    /// </summary>
    private void Play_PlayEnded(object sender, PlayEndEventArgs e)
    {
        // sync server and client
        if (IsServer())
        {
            // Clients set their started flag to false, so IsPlayStarted stays false on clients
            // until the next play starts.
            SendToClient("RPC_NetworkPlayStarted", RPCMode.Others, "0");
        }

        UpdatePoints();
        PlayEndArea.SetActive(true);
        buttonTip.interactable = false;

        // The first list is shown under the Player caption with PlayersPoints(true), the second
        // under NonPlayer. humanIsPlayer is true when the human is in the first list.
        List<IPlayer> winners = Play.GetPlayer(true, false);
        List<IPlayer> losers = Play.GetPlayer(false, false);

        bool humanIsPlayer = winners.Contains(_humanPlayer);

        // The human needs 61 points on the first side and 60 on the other. For example, 61 of the
        // points wins for the first side, while 60 is enough for the human on the second side.
        int requiredPoints = (humanIsPlayer) ? 61 : 60;

        bool hasPlayerWonOneRound = false;
        bool hasPlayerLoosedOneRound = false;

        // Records whether the first side won at least one trick and whether it lost at least one.
        // The loop stops as soon as both are true, because nothing more can change.
        foreach (IRound round in Play.Rounds)
        {
            if (winners.Contains(round.CurrentWinner))
            {
                hasPlayerWonOneRound = true;
            }
            else
            {
                hasPlayerLoosedOneRound = true;
            }

            if (hasPlayerWonOneRound && hasPlayerLoosedOneRound)
            {
                break;
            }
        }

        UpdatePoints();
        textPlayEndStock.gameObject.SetActive(false);

        textPlayEndPlayer.text = language.GetString(language.Languageid.Player) + ": ";
        foreach (var winner in winners)
        {
            textPlayEndPlayer.text += winner.Name + ", ";
        }

        textPlayEndPlayer.text = textPlayEndPlayer.text.TrimEnd(' ');
        textPlayEndPlayer.text = textPlayEndPlayer.text.TrimEnd(',');
        textPlayEndPlayer.text += ": ";
        textPlayEndPlayer.text += e.PlayersPoints(true);

        textPlayEndComponent.text = language.GetString(language.Languageid.NonPlayer) + ": ";
        foreach (var loser in losers)
        {
            textPlayEndComponent.text += loser.Name + ", ";
        }

        textPlayEndComponent.text = textPlayEndComponent.text.TrimEnd(' ');
        textPlayEndComponent.text = textPlayEndComponent.text.TrimEnd(',');
        textPlayEndComponent.text += ": ";
        textPlayEndComponent.text += e.PlayersPoints(false);

        textPlayEndWinOrLoseMoreInfo.text = string.Empty;
        textPlayEndWinOrLoseMoney.text = string.Empty;


        // Base value: 2 for a Rufspiel and 5 for Solo, Wenz or Geier. The checks run in sequence,
        // so the last one that matches decides.
        int nPlayValue = 0;

        int serieWinners = e.GetSerie(true);
        int serieLosers = e.GetSerie(false);

        if (Play.IsRufspiel())
        {
            nPlayValue = 2;
        }

        if (Play.IsSolo())
        {
            nPlayValue = 5;
        }

        if (Play.IsWenz())
        {
            nPlayValue = 5;
        }
        if (Play.IsGeier())
        {
            nPlayValue = 5;
        }

        // The text starts with the knock multiplier only when at least one knock doubled it, for
        // example "2 x", followed by the main play type.
        if (Game.PlayMultiplier > 1)
        {
            textPlayEndWinOrLoseMoreInfo.text = Game.PlayMultiplier + " x";
        }

        textPlayEndWinOrLoseMoreInfo.text += " " + PlayTypeHelper.GetDesc(
            PlayTypeHelper.GetMainLevel(Play.PlayTyp));

        // A series of three or more adds its length. For example, a Rufspiel with a series of 3
        // rises from 2 to 5.
        if (serieWinners >= 3)
        {
            textPlayEndWinOrLoseMoreInfo.text += ", " + language.GetString(
                language.Languageid.With) + " " + serieWinners;

            nPlayValue += 1 * serieWinners;
        }

        if (serieLosers >= 3)
        {
            textPlayEndWinOrLoseMoreInfo.text += ", " + language.GetString(
                language.Languageid.Without) + " " + serieLosers;

            nPlayValue += 1 * serieLosers;
        }


        // The balance is stored as a string under a key for the current mode. A missing or empty
        // value counts as 0, and Int32.Parse throws if the stored text is not a whole number.
        string money = SecurePlayerPrefs.GetString(GetMoneyKey(), SecurePlayerPrefs.password);

        if (String.IsNullOrEmpty(money))
        {
            money = "0";
        }

        int newpoints = Int32.Parse(money);
        int oldpoints = newpoints;

        // Du plays skip Schneider and Schwarz and double the value first. Example: Solo 5 becomes
        // 10, stays 10 with no contra, becomes 30 when the human plays alone, and 60 after one
        // knock.
        if (IsCurrentPlayDu())
        {
            nPlayValue *= 2;
            nPlayValue *= Play.PlayOptions.GetKontraMultiplier();

            // triple when the human plays alone
            if (humanIsPlayer && winners.Count == 1)
            {
                // Tripled only when the human is the sole member of the first side, as in a solo.
                nPlayValue *= 3;
            }

            nPlayValue *= Game.PlayMultiplier;

            // In a Du play no points are counted. The human on the first side wins only if that
            // side lost no trick; on the other side the human wins if the first side lost at least
            // one trick.
            newpoints = ShowPlayResult(humanIsPlayer && !hasPlayerLoosedOneRound || !humanIsPlayer && hasPlayerLoosedOneRound, newpoints, nPlayValue);
        }
        else
        {
            //Schneider
            if (e.PlayersPoints(true) > 90 || e.PlayersPoints(false) >= 90)
            {
                // One extra unit when the first side has more than 90 points or the second side
                // has 90 or more.
                textPlayEndWinOrLoseMoreInfo.text += ", " + language.GetString(language.Languageid.Schneider);
                nPlayValue += 1;
            }

            //Schwarz
            if (!hasPlayerWonOneRound || !hasPlayerLoosedOneRound)
            {
                // One extra unit when either side took no trick at all.
                textPlayEndWinOrLoseMoreInfo.text += ", " + language.GetString(language.Languageid.Schwarz);
                nPlayValue += 1;
            }

            // Same multiplier order as the Du branch, without the doubling: contra, then the solo
            // triple, then the knock multiplier.
            nPlayValue *= Play.PlayOptions.GetKontraMultiplier();

            // triple when the human plays alone
            if (humanIsPlayer && winners.Count == 1)
            {
                nPlayValue *= 3;
            }

            nPlayValue *= Game.PlayMultiplier;

            // The win depends only on the points of the human's own side compared with
            // requiredPoints.
            bool playerwon = e.PlayersPoints(humanIsPlayer) >= requiredPoints;

            // A Rufspiel settles half the stock, capped at 32. Integer division gives a share of
            // 20 from 40, 32 from 100, and 0 from 1.
            if (Play.IsRufspiel() && Game.Stock > 0)
            {
                var stock = Game.Stock / 2;
                if (stock > 32)
                {
                    stock = 32;
                }

                if (humanIsPlayer)
                {
                    textPlayEndStock.text = " " + language.GetString(language.Languageid.Stock) + ": " +
                                            UserInfo.GetMoneyInfo(stock, true);
                    textPlayEndStock.gameObject.SetActive(true);
                }

                // When the playing side wins, the stock drops by twice the share; when it loses,
                // the stock grows by twice the share. A replay never changes the stock.
                if (!Play.Replay)
                {
                    if (playerwon && humanIsPlayer || !playerwon && !humanIsPlayer)
                    {
                        Game.Stock -= stock * 2;
                    }
                    else
                    {
                        Game.Stock += stock * 2;
                    }
                }

                if (humanIsPlayer)
                {
                    // Only a human on the playing side has the share added to the value won or
                    // lost.
                    nPlayValue += stock;
                }
                ShowStockInformation();
            }
            else
            {
                textPlayEndStock.gameObject.SetActive(false);
            }

            newpoints = ShowPlayResult(playerwon, newpoints, nPlayValue);
        }

        // The Contra note is added after the result text, whatever branch ran.
        if (Play.PlayOptions.GetKontraMultiplier() > 1)
        {
            textPlayEndWinOrLoseMoreInfo.text += ", " + language.GetString(language.Languageid.Contra);
        }

        // The knock multiplier has been applied at this point, so it goes back to 1 for the next
        // deal.
        ClearDoubles();

        // A replay never writes the balance, and the displayed new balance falls back to the
        // balance before the play.
        if (!Play.Replay)
        {
            SecurePlayerPrefs.SetString(GetMoneyKey(), newpoints.ToString(), SecurePlayerPrefs.password);
        }
        else
        {
            newpoints = oldpoints;
        }

        textPlayEndWinOrLoseMoney.text = language.GetString(language.Languageid.NewMoney) + ": " + UserInfo.GetMoneyInfo(newpoints);
    }

    /// <summary>
    /// Resets knock doubling: the multiplier returns to 1 and all seat markers are hidden.
    /// StartBetting and Play_PlayEnded both call it.
    /// </summary>
    private void ClearDoubles()
    {
        Game.PlayMultiplier = 1;

        gameObjectDoubledLeft.SetActive(false);
        gameObjectDoubledTop.SetActive(false);
        gameObjectDoubledRight.SetActive(false);
        gameObjectDoubledBotton.SetActive(false);
    }

    /// <summary>
    /// Adds the value to the balance or subtracts it, colours the result panel, sets the win or
    /// loss text and plays applause or laughter. It returns the new total, and the caller decides
    /// whether to store it.
    /// </summary>
    private int ShowPlayResult(bool won, int newpoints, int nPlayValue)
    {
        if (won)
        {
            newpoints += nPlayValue;
        }
        else
        {
            newpoints -= nPlayValue;
        }

        if (won)
        {
            PlayEndArea.GetComponentInChildren<Image>().color = Color.green;
            textPlayEndWinOrLose.text = language.GetString(language.Languageid.YouWon) + ":    " +
                                        UserInfo.GetMoneyInfo(nPlayValue, true);
        }
        else
        {
            PlayEndArea.GetComponentInChildren<Image>().color = Color.red;
            textPlayEndWinOrLose.text = language.GetString(language.Languageid.YouLost) + ":    " +
                                        UserInfo.GetMoneyInfo(nPlayValue, true);
        }

        // A replay replaces the amount with the NoMOney text, although the caller still receives
        // the changed total.
        if (Play.Replay)
        {
            textPlayEndWinOrLose.text = language.GetString(language.Languageid.NoMOney);
        }

        if (_useSound && won)
        {
            audioClapping.Play();
        }

        if (_useSound && !won)
        {
            audioLaugh.Play();
        }

        return newpoints;
    }




    /// <summary>
    /// Online and local balances are stored separately, so money won in one mode never appears in
    /// the other.
    /// </summary>
    private string GetMoneyKey()
    {
        return ((IsServer() || IsClient()) ? "Online_Money" : "money");
    }


    /// <summary>
    /// Depends on the order of ePlayTyp. Each Du group must be a contiguous block from its first to
    /// its last member, so a new enum member placed inside a block would be counted as Du.
    /// </summary>
    private bool IsCurrentPlayDu()
    {
        return (Play.PlayTyp >= ePlayTyp.SoloDu && Play.PlayTyp <= ePlayTyp.SchellenSoloDu) ||
               (Play.PlayTyp >= ePlayTyp.WenzDu && Play.PlayTyp <= ePlayTyp.SchellenWenzDu) ||
               (Play.PlayTyp >= ePlayTyp.GeierDu && Play.PlayTyp <= ePlayTyp.SchellenGeierDu);
    }

    /// <summary>
    /// Called when a trick is complete. It shows possible computer reactions for the finished
    /// trick, clears the table, updates the score, and for the host makes the trick winner the
    /// current player, who then leads.
    /// </summary>
    private void Play_NewRound(object sender, NewRoundEventArgs e)
    {
        Debug.Log("GameController -> Play_NewRound()\r\n");

        GiveComputerPlayerFeedback(e.RoundOld);
        EmptyTableSlots(e.RoundOld);
        UpdatePoints();

        if (!IsClient())
        {
            var player = Play.GetWinnerOfLastRound();
            if (player != null)
            {
                Game.SetCurPlayer(player);
            }
        }

        // Clients do not ask a player to play here; they wait for the host's RPC_CardPlayed.
        if (!IsClient() || IsServer())
        {
            Game.CurPlayer.PlayCard();
        }
    }

    /// <summary>
    /// Shows a cussing text above a computer player after certain tricks. It does nothing for the
    /// first call (no previous round) or when the language has no text for it.
    /// </summary>
    private void GiveComputerPlayerFeedback(IRound round)
    {
        if (round == null)
        {
            return;
        }

        var cussingText = language.GetString(language.Languageid.Fluchen);
        if (string.IsNullOrEmpty(cussingText))
        {
            return;
        }

        var player = Play.PlayOptions.HighestBetPlayer;

        // Rufspiel case: the trick was led in the called colour, the called Ass fell in it, and a
        // trump won. If the winner is not the highest bettor and that bettor is a computer, the
        // bettor's seat shows the text.
        if (Play.IsRufspiel() && round.FirstCard.Color.Equals(Play.RufColor))
        {
            var rufAssPlayed = round.PlayedCards.Any(c => c.Cardtype == eCardType.Ass && c.Color == Play.RufColor);
            if (rufAssPlayed && Play.IsCardTrump(round.HighestCard))
            {
                if (round.CurrentWinner != Play.PlayOptions.HighestBetPlayer && player.RealPlayer == false)
                {
                    StartCoroutine(ShowLettering(player, cussingText));
                }
            }
        }

        if (Play.IsWenz())
        {
            // Wenz case: the highest bettor led a card with TrumpValue 11 and all four Unter fell
            // in the trick. The first computer opponent in play order reacts, and First requires
            // at least one such player in the trick.
            if (round.FirstCard.TrumpValue == 11 && round.PlayedPlayers[0] == Play.PlayOptions.HighestBetPlayer)
            {
                if (round.PlayedCards.Count(c => c.Cardtype == eCardType.Unter) == 4)
                {
                    StartCoroutine(ShowLettering(
                        round.PlayedPlayers.First(p => p != Play.PlayOptions.HighestBetPlayer && p.RealPlayer == false),
                        cussingText));
                }
            }
        }

        if (Play.IsGeier())
        {
            // Geier case: the same pattern as Wenz, but counting four Ober in the trick.
            if (round.FirstCard.TrumpValue == 11 && round.PlayedPlayers[0] == Play.PlayOptions.HighestBetPlayer)
            {
                if (round.PlayedCards.Count(c => c.Cardtype == eCardType.Ober) == 4)
                {
                    StartCoroutine(ShowLettering(
                        round.PlayedPlayers.First(p => p != Play.PlayOptions.HighestBetPlayer && p.RealPlayer == false),
                        cussingText));
                }
            }
        }
    }
    /// <summary>
    /// Writes the sidebar score as own side / other side. Profi players see only question marks,
    /// and with no current play the text is cleared.
    /// </summary>
    private void UpdatePoints()
    {
        if (Play != null)
        {
            if (_humanPlayer.Level == ePlayerLevel.Profi)
            {
                sidebarPanelPoints.text = language.GetString(language.Languageid.Points) + ": ? / ?";
            }
            else
            {
                int points1 = 0;
                int points2 = 0;

                Dictionary<IPlayer, int> result = new Dictionary<IPlayer, int>();

                // init
                foreach (IPlayer player in Game.Players)
                {
                    // Every player starts at 0, so the dictionary lookups below find a key for
                    // anyone who won a trick.
                    result.Add(player, 0);
                }

                // sum stich
                foreach (IRound round in Play.Rounds.FindAll(r => r.CardPlayed == 4))
                {
                    // Only complete tricks of four cards count. For example, two tricks of 21 and
                    // 10 won by the same player give that player 31.
                    result[round.CurrentWinner] += round.CardValues;
                }

                // Outside a Rufspiel the sides are the highest bettor against everyone else, and
                // the human's own side is always printed first.
                if (!Play.IsRufspiel())
                {
                    foreach (KeyValuePair<IPlayer, int> valuePair in result)
                    {
                        if (Play.PlayOptions.HighestBetPlayer == valuePair.Key)
                        {
                            points1 += valuePair.Value;
                        }
                        else
                        {
                            points2 += valuePair.Value;
                        }
                    }

                    if (Play.IsPlayer(_humanPlayer))
                    {
                        sidebarPanelPoints.text = language.GetString(language.Languageid.Points) + ": " + points1 + " / " + points2;
                    }
                    else
                    {
                        sidebarPanelPoints.text = language.GetString(language.Languageid.Points) + ": " + points2 + " / " + points1;
                    }
                }
                else
                {
                    // In a Rufspiel the partner may still be hidden. Full sides are shown only
                    // once the call has been resolved or when the human holds the called Ass and
                    // so knows the partner.
                    if (Play.IsRufSearched() || Play.GetHandForPlayer(_humanPlayer).HasCard(eCardType.Ass, Play.RufColor))
                    {
                        foreach (KeyValuePair<IPlayer, int> valuePair in result)
                        {
                            if (Play.IsPlayer(valuePair.Key))
                            {
                                points1 += valuePair.Value;
                            }
                            else
                            {
                                points2 += valuePair.Value;
                            }
                        }

                        if (Play.IsPlayer(_humanPlayer))
                        {
                            sidebarPanelPoints.text = language.GetString(language.Languageid.Points) + ": " + points1 + " / " + points2;
                        }
                        else
                        {
                            sidebarPanelPoints.text = language.GetString(language.Languageid.Points) + ": " + points2 + " / " + points1;
                        }
                    }
                    else
                    {
                        // With the partner unknown only partial sums are shown: "25+? / ?" when
                        // the human is the bettor, otherwise for example "25+? / 30+?" with the
                        // bettor's own points second.
                        if (Play.PlayOptions.HighestBetPlayer == _humanPlayer)
                        {
                            sidebarPanelPoints.text = language.GetString(language.Languageid.Points) + ": " +
                                                      result[_humanPlayer] + "+? / ?";
                        }
                        else
                        {
                            sidebarPanelPoints.text = language.GetString(language.Languageid.Points) + ": " +
                                                      result[_humanPlayer] + "+? / " +
                                                      result[Play.PlayOptions.HighestBetPlayer] + "+?";
                        }
                    }
                }
            }
        }
        else
        {
            sidebarPanelPoints.text = string.Empty;
        }
    }
    // empties table slots and moves away last cards to left sidebar stich
    private void EmptyTableSlots(IRound oldRound)
    {
        // Takes the finished trick off the table. Each card leaves a shrunken clone in the
        // last-trick sidebar, and the original goes face down to the winner's trick pile. Slot 0
        // is the fallback when there is no winner.
        Debug.Log("GameController -> EmptyTableSlots()\r\n");

        int sequence = 0;
        // Removes the previous trick's clones first, so the sidebar only ever shows the latest
        // trick.
        ClearSideBarRoundSlots();
        GameObject roundSlot = TableSlotsStich[0];

        if (oldRound != null && oldRound.CurrentWinner != null)
        {
            switch (oldRound.CurrentWinner.Position)
            {
                case eTablePosition.left:
                    roundSlot = TableSlotsStich[0];
                    break;

                case eTablePosition.top:
                    roundSlot = TableSlotsStich[1];
                    break;

                case eTablePosition.right:
                    roundSlot = TableSlotsStich[2];
                    break;

                case eTablePosition.player:
                    roundSlot = TableSlotsStich[3];
                    break;
            }
        }

        // sequence pairs TableSlots[i] with sideBarLastRoundSlots[i], and after the increment it
        // also sets the clone's sorting order: the first slot's clone gets 51.
        foreach (GameObject slot in TableSlots)
        {
            var sideBarSlot = sideBarLastRoundSlots[sequence];
            sequence++;

            // Clone the child item in order to keep the latest card
            var removedGameObjects = new List<GameObject>();

            // The children are collected before DetachChildren because detaching changes
            // childCount and the child indices.
            for (var i = 0; i < slot.transform.childCount; i++)
            {
                removedGameObjects.Add(slot.transform.GetChild(i).gameObject);
            }

            slot.transform.DetachChildren();

            foreach (var sgo in removedGameObjects)
            {
#pragma warning disable RECS0165
                // The clone is made while the original still shows its face, so the sidebar copy
                // shows the face even after the original is turned over on the next line.
                var go = Instantiate(sgo) as GameObject;
#pragma warning restore RECS0165
                var cardController = sgo.GetComponent<CardController>();
                cardController.ShowCardFace(false);

                sgo.transform.parent = null;

                var cardAnimator = sgo.GetComponent<CardAnimator>();

                // The original card object moves to the trick pile, while the clone stays behind
                // for display only.
                StartCoroutine(MoveTableCardsToPlayerStich(cardController, cardAnimator, roundSlot));

                // If Instantiate does not return a GameObject, only the sidebar copy is skipped;
                // the original has already been sent to the pile.
                if (go == null)
                {
                    continue;
                }

                go.transform.parent = sideBarSlot.transform;
                go.transform.position = sideBarSlot.transform.position;
                // Clones lie rotated by 90 degrees and shrunk inside the narrow sidebar slot.
                go.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);

                go.GetComponent<CardController>().ShrinkCard();

                go.GetComponent<SpriteRenderer>().sortingOrder = 50 + sequence;
            }
        }
    }

    /// <summary>
    /// Empties every sidebar slot. Each child is unparented before Destroy because Unity destroys
    /// objects only at the end of the frame, so without unparenting childCount would never drop and
    /// the while loop would not end.
    /// </summary>
    private void ClearSideBarRoundSlots()
    {
        foreach (var sideBarSlot in sideBarLastRoundSlots)
        {
            while (sideBarSlot.transform.childCount > 0)
            {
                var removecard = sideBarSlot.transform.GetChild(0).gameObject;
                removecard.transform.parent = null;
                removecard.SetActive(false);

                Destroy(removecard);
            }
        }
    }

    /// <summary>
    /// Shows a played card. It relays the card over the network, moves it from the hand to the
    /// player's table slot, updates bet information after the human's card, and schedules the next
    /// turn with SwitchNextUser.
    /// </summary>
    private void Play_CardPlayed(object sender, PlayCardEventArgs e)
    {
        Debug.Log($"GameController -> Play_CardPlayed(name={e.Player.Name},cardtype={e.Card.Cardtype},color={e.Card.Color})\r\n");

        // The server forwards every card to all others. A client sends only its own human's card,
        // and only to the server, which then rebroadcasts it.
        if (IsServer())
        {
            SendToClient("RPC_CardPlayed", RPCMode.Others, e.Player.Name, e.Card.Cardtype.ToString(), e.Card.Color.ToString());
        }

        if (e.Player.RealPlayer && IsClient())
        {
            SendToClient("RPC_CardPlayed", RPCMode.Server, e.Player.Name, e.Card.Cardtype.ToString(), e.Card.Color.ToString());
        }

        GameObject slot = null;

        // Seat to table slot: left 0, top 1, right 2, bottom 3. A false UsedRule briefly flashes
        // that seat's image.
        switch (e.Player.Position)
        {
            case eTablePosition.none:
                break;

            case eTablePosition.left:
                slot = TableSlots[0];
                if (e.UsedRule == false)
                {
                    StartCoroutine(ShowPlayedWithNoneRule(ImageLeft));
                }
                break;

            case eTablePosition.top:
                slot = TableSlots[1];
                if (e.UsedRule == false)
                {
                    StartCoroutine(ShowPlayedWithNoneRule(ImageTop));
                }
                break;

            case eTablePosition.right:
                slot = TableSlots[2];
                if (e.UsedRule == false)
                {
                    StartCoroutine(ShowPlayedWithNoneRule(ImageRight));
                }
                break;

            case eTablePosition.player:
                slot = TableSlots[3];
                // The human's tip panel closes once the human has played.
                HideTipArea();
                if (e.UsedRule == false)
                {
                    StartCoroutine(ShowPlayedWithNoneRule(ImagePlayer));
                }
                break;
        }

        if (slot != null)
        {
            var card = GetCard(e.Card);
            card.gameObject.SetActive(true);
            card.ShowCardFace(true);
            // The card's sorting order follows its position within the current trick, so later
            // cards lie on top of earlier ones.
            card.SetSorting(Play.CurRound.CardPlayed, 2);
            StartCoroutine(MovePlayerCardsToTableSlot(card.gameObject, slot, e.Player.Position));

            // Remove players bet info in community
            if (e.Player.RealPlayer && Play.GetHandForPlayer(e.Player).CurrentCards < Game.AmountOfCardsPerPlayers)
            {
                // The human has played at least one card here, so the seat labels are reset and
                // the Kontra button hides for good. Beginners also see the highest bet shown
                // again.
                ResetPlayersNameDisplay();

                if (e.Player.Level == ePlayerLevel.Beginner)
                {
                    DisplayHighestBetInformation();
                }

                buttonKontra.SetActive(false);
            }

            // No pause when the current player is on the right seat and the trick is not yet full;
            // otherwise the next turn waits two scaled seconds.
            if (Play.CurrentPlayer.Position == eTablePosition.right && Play.CurRound.CardPlayed != Game.Players.Count)
            {
                StartCoroutine(SwitchNextUser(0f));
            }
            else
            {
                StartCoroutine(SwitchNextUser(2f));
            }
        }
    }

    /// <summary>
    /// Moves one card onto a winner's trick pile. It is reparented first so it follows the pile,
    /// and its sorting is set behind other cards. With animations on, the animators handle the
    /// motion; without them the card snaps into place.
    /// </summary>
    private IEnumerator MoveTableCardsToPlayerStich(CardController card, CardAnimator cardAnimator, GameObject tableSlotStich)
    {
        card.transform.parent = tableSlotStich.transform;
        card.SetSorting(-2, 0);

        if (_useAnimation)
        {
            cardAnimator.SetAnimation(tableSlotStich.transform);
            card.SetAnimation(tableSlotStich.transform);

            yield return new WaitForSeconds(0.1f);
        }
        else
        {
            card.transform.position = tableSlotStich.transform.position;
            card.transform.rotation = tableSlotStich.transform.rotation;
        }
    }

    /// <summary>
    /// Lays out every hand from the model. All cards are hidden first, then each hand's cards are
    /// shown in slot order, so played cards stay hidden. Computer cards show their face only when
    /// ShowCards is on.
    /// </summary>
    private void MovePlayerCardsToHandSlots(IPlay play)
    {
        Debug.Log("MovePlayerCardsToHandSlots\r\n");
        //hide all cards of players
        foreach (CardController controller in _cards)
        {
            controller.gameObject.SetActive(false);
        }

        foreach (IPlayer player in play.GetPlayers())
        {
            var handSlots = GetHandSlotsForPlayer(player);
            var hand = play.GetHandForPlayer(player);

            for (int i = 0; i < hand.CurrentCards; i++)
            {
                var ocard = hand.GetCard(i);
                var cardController = GetCard(ocard);

                cardController.ShowCardFace(_showCards);
                if (player.RealPlayer)
                {
                    cardController.ShowCardFace(true);
                }
                cardController.SetSorting(i, 0);

                cardController.transform.parent = handSlots.slots[i].transform;
                cardController.transform.position = handSlots.slots[i].transform.position;
                cardController.transform.rotation = handSlots.slots[i].transform.rotation;
            }
        }

        // Hand contents have changed, so the human's card colliders are resized to match the new
        // gaps.
        SetColiderSizeInPlayersHand();
    }

    // moves played cards to table slot
    private IEnumerator MovePlayerCardsToTableSlot(GameObject card, GameObject tableSlot, eTablePosition tablePlayPosition)
    {
        // Reparenting happens before the collider update, so the human's emptied hand slot already
        // counts as free.
        card.transform.parent = tableSlot.transform;

        if (tablePlayPosition == eTablePosition.player)
        {
            SetColiderSizeInPlayersHand();
        }

        if (_useAnimation)
        {
            var cardController = card.GetComponent<CardController>();
            cardController.SetAnimation(tableSlot.transform);

            var cardAnimator = card.GetComponent<CardAnimator>();
            cardAnimator.SetAnimation(tableSlot.transform);

            yield return new WaitForSeconds(0.5f * _waitTimeMultiplier);
        }
        else
        {
            card.transform.position = tableSlot.transform.position;
            card.transform.rotation = tableSlot.transform.rotation;
        }

        var cardControllerShowFacce = card.GetComponent<CardController>();
        // After the move the card goes back to the default sorting layer.
        cardControllerShowFacce.spriteRenderer.sortingLayerID = 0;
    }

    /// <summary>
    /// Signals that a seat played without a rule. In the editor it plays a sound, and with
    /// placeholders on it hides the seat image for one scaled second.
    /// </summary>
    private IEnumerator ShowPlayedWithNoneRule(Image image)
    {
        if (Application.isEditor)
        {
            audioPlayBet.Play();
        }

        if (_usePlaceholder)
        {
            image.gameObject.SetActive(false);
            yield return new WaitForSeconds(1f * _waitTimeMultiplier);
            image.gameObject.SetActive(true);
        }
    }

    // Sets the collider size of the cards in the human players hand
    private void SetColiderSizeInPlayersHand()
    {
        // get the position slot of the player
        var handSlots = GetHandSlotsForPlayer(_humanPlayer);

        // Walks the human's hand slots from right to left. lastCards holds the index of the
        // previous card found to the right, starting at 20 so the rightmost card always gets the
        // Big collider. A gap of more than 2 slots gives Big, 2 gives Medium, and 1 gives Small.
        var lastCards = 20;

        for (int i = handSlots.slots.Count - 1; i >= 0; i--)
        {
            var child = handSlots.slots[i].transform.childCount > 0 ? handSlots.slots[i].transform.GetChild(0) : null;
            if (child != null)
            {
                var card = child.gameObject;
                var cardController = card.GetComponent<CardController>();
                if (cardController != null)
                {
                    if (lastCards - i > 2)
                    {
                        cardController.SetColliderSize(CardController.ColliderSize.Big);
                    }

                    if (lastCards - i == 2)
                    {
                        cardController.SetColliderSize(CardController.ColliderSize.Medium);
                    }

                    if (lastCards - i == 1)
                    {
                        cardController.SetColliderSize(CardController.ColliderSize.Small);
                    }
                }

                // Example: cards in slots 0, 1, 2 and 5 give slot 5 Big (20 − 5), slot 2 Big (5 −
                // 2 = 3), and slots 1 and 0 Small (gap 1). Empty slots are skipped and do not
                // change lastCards.
                lastCards = i;
            }
        }
    }

    #endregion Spiel logik (kommuniziert mit Play im BL)

    // returns card of the model card
    private CardController GetCard(ICard icard)
    {
        // Returns the first scene card whose model card equals the given card, or null. Most
        // callers use the result directly, so every model card must have a tagged scene object.
        return _cards.FirstOrDefault(card => card.Card.Equals(icard));
    }

    // returns card of the model card
    private CardAnimator GetCardAnimator(ICard icard)
    {
        // Same lookup for the animator. It gets the CardController component of every entry, so
        // the cost grows with the number of cards.
        return _cardAnimators.FirstOrDefault(card => card.gameObject.GetComponent<CardController>().Card.Equals(icard));
    }

    /// <summary>
    /// Runs when the game starts a new play. It resets doubling, takes over the new play, enables
    /// the tip button, and on the server sends the dealer and all hands to the clients.
    /// </summary>
    private void Game_OnNewPlay(object sender, NewPlayEventArgs e)
    {
        Game.PlayMultiplier = 1;
        Play = e.Play;
        buttonTip.interactable = true;

        // networksd players
        if (IsServer())
        {
            SendRPCOnNewPlay(e);
        }

        if (PlayEndArea.activeSelf)
        {
            PlayEndArea.SetActive(false);
        }
    }

    private void SendRPCOnNewPlay(NewPlayEventArgs e)
    {
        // Message order: dealer first, then one hand per player, then the start of bidding.
        // Clients rely on this order: RPC_OnNewPlay creates the play that RPC_OnNewPlay_Card
        // fills.
        SendToClient("RPC_OnNewPlay", RPCMode.Others, Game.Dealer.Name);

        foreach (var player in Game.Players)
        {
            var hand = e.Play.GetHandForPlayer(player);
            // Each hand is sent as "Name|Type|Color|Type|Color|...|" with a trailing '|'.
            // RPC_OnNewPlay_Card reads the pairs at indices 2i+1 and 2i+2, so the trailing empty
            // field is never read.
            var networkcards = player.Name + "|";
            foreach (var card in hand.GetCards())
            {
                networkcards += card.Cardtype.ToString();
                networkcards += "|";
                networkcards += card.Color.ToString();
                networkcards += "|";
            }
            SendToClient("RPC_OnNewPlay_Card", RPCMode.Others, networkcards);
        }
        SendToClient("RPC_StartBet", RPCMode.Others, Game.Dealer.Name);
    }

    // Knocking on the table as a hint of better hands
    public void OnButtonKnocking()
    {
        // The knock button is single-use: it hides before the doubling is applied.
        buttonKnocking.gameObject.SetActive(false);
        DoKnocking(_humanPlayer);
    }

    /// <summary>
    /// Deals the hands on screen, in up to four phases. First all cards gather face down in the
    /// middle; with knocking, four cards go out, knocks are collected, then the rest follow;
    /// without knocking, each hand is dealt whole. Finally the sorting order is fixed. When wait is
    /// false only this last phase runs, and bidding is not started.
    /// </summary>
    private IEnumerator ShowNewHands(IPlay play, bool wait = true)
    {
        //wait for cards gathering
        if (wait && _useAnimation)
        {
            // Each card's face is turned down before it animates to the middle, so no hand can be
            // read during the gathering.
            foreach (var card in Game.Cards)
            {
                var cardController = GetCard(card);

                cardController.ShowCardFace(false);
                cardController.gameObject.SetActive(true);
                cardController.SetAnimation(TableSlotsMiddle.transform);
                var cardanimator = GetCardAnimator(card);
                cardanimator.SetAnimation(TableSlotsMiddle.transform);
            }
            yield return new WaitForSeconds(2f * _waitTimeMultiplier);
        }

        // Knocking deal: each player first sees four cards. The other cards are set aside in
        // removedCards player by player, so player k's set-aside cards end up at indices 4k to
        // 4k+3.
        if (wait && _useKnocking)
        {
            var removedCards = new List<ICard>();

            foreach (var player in play.GetPlayers())
            {
                var hand = play.GetHandForPlayer(player);
                var handSlots = GetHandSlotsForPlayer(player);

                // keep 4 cards
                var newCards = hand.GetCards().ToList();

                // Random cards are removed until four remain; for an eight-card hand, four random
                // cards are set aside.
                while (newCards.Count > 4)
                {
                    // remove the random cards
                    var rnd = UnitTestHelper.GetRandom(0, newCards.Count);
                    var cardController = GetCard(newCards[rnd]);

                    cardController.gameObject.SetActive(false);
                    removedCards.Add(newCards[rnd]);

                    newCards.RemoveAt(rnd);
                }

                // Add the new 4 cards stack
                for (var i = 0; i < 4; i++)
                {
                    // The four kept cards start at the table middle and are parented to hand slots
                    // 0 to 3. The animated branch then sends them to slots 2 to 5, the middle of
                    // the hand.
                    var cardController = GetCard(newCards[i]);

                    if (_useAnimation == false)
                    {
                        cardController.ShowCardFace(player.RealPlayer);
                    }
                    cardController.SetSorting(-5 + i, 0);

                    cardController.transform.parent = handSlots.slots[i].transform;
                    cardController.transform.position = TableSlotsMiddle.transform.position;
                    cardController.transform.rotation = TableSlotsMiddle.transform.rotation;
                }

                // Gather the cards by animation
                if (_useAnimation)
                {
                    for (var i = 0; i < 4; i++)
                    {
                        var cardController = this.GetCard(newCards[i]);
                        cardController.ShowCardFace(player.RealPlayer);
                        cardController.SetAnimation(handSlots.slots[2 + i].transform);
                        var cardanimator = GetCardAnimator(newCards[i]);
                        cardanimator.SetAnimation(handSlots.slots[2 + i].transform);
                    }

                    yield return new WaitForSeconds(0.6f * _waitTimeMultiplier);
                }

                // After animation set all cards in place
                for (var i = 0; i < 4; i++)
                {
                    // After the animation the four kept cards are placed exactly in slots 2 to 5
                    // and shown.
                    var cardController = GetCard(newCards[i]);

                    cardController.transform.parent = handSlots.slots[2 + i].transform;
                    cardController.transform.position = handSlots.slots[2 + i].transform.position;
                    cardController.transform.rotation = handSlots.slots[2 + i].transform.rotation;
                    cardController.gameObject.SetActive(true);
                }
            }

            // The knock window opens: the button shows the first countdown sprite.
            buttonKnocking.GetComponent<Image>().sprite = buttonsDouble[0];
            buttonKnocking.gameObject.SetActive(true);

            // Each computer player that wants to knock does so, 0.5 s apart. The following wait
            // subtracts that time, so the first stage lasts about one second with one or two
            // knocks.
            var waited = 0.0f;
            foreach (var player in play.GetPlayers())
            {
                if (player.WantToKnock())
                {
                    DoKnocking(player);
                    yield return new WaitForSeconds(0.5f);
                    waited += 0.5f;
                }
            }

            yield return new WaitForSeconds(1f - waited);

            // wait for decission next round
            if (buttonKnocking.IsActive())
            {
                // The countdown moves to the second and third sprite one second apart. If the
                // human knocked, the button is already hidden and the sprite is not changed.
                buttonKnocking.GetComponent<Image>().sprite = buttonsDouble[1];
            }
            yield return new WaitForSeconds(1f);

            if (buttonKnocking.IsActive())
            {
                buttonKnocking.GetComponent<Image>().sprite = buttonsDouble[2];
            }
            yield return new WaitForSeconds(1f);

            if (buttonKnocking.IsActive())
            {
                buttonKnocking.gameObject.SetActive(false);
            }

            // Reset cards to their position
            if (_useAnimation)
            {
                // The set-aside cards reappear at the table middle before being dealt out.
                foreach (var card in removedCards)
                {
                    var cardController = GetCard(card);
                    cardController.gameObject.SetActive(true);
                    cardController.transform.position = TableSlotsMiddle.transform.position;
                    cardController.transform.rotation = TableSlotsMiddle.transform.rotation;
                }


                foreach (IPlayer player in play.GetPlayers())
                {
                    var handSlots = GetHandSlotsForPlayer(player);

                    // Each pass uses the first four entries and then removes them, so every player
                    // gets back the cards set aside from their own hand. They go to outer slots 0,
                    // 1, 6 and 7, with sorting orders -7, -6, -1 and 0.
                    for (var i = 0; i < 4; i++)
                    {
                        var cardController = GetCard(removedCards[i]);
                        cardController.ShowCardFace(player.RealPlayer);
                    }

                    var cardController2 = GetCard(removedCards[0]);
                    var cardanimator2 = GetCardAnimator(removedCards[0]);
                    cardController2.spriteRenderer.sortingOrder = -7;
                    cardController2.SetAnimation(handSlots.slots[0].transform);
                    cardanimator2.SetAnimation(handSlots.slots[0].transform);

                    cardController2 = GetCard(removedCards[1]);
                    cardanimator2 = GetCardAnimator(removedCards[1]);
                    cardanimator2.SetAnimation(handSlots.slots[1].transform);
                    cardController2.spriteRenderer.sortingOrder = -6;
                    cardController2.SetAnimation(handSlots.slots[1].transform);

                    cardController2 = GetCard(removedCards[2]);
                    cardanimator2 = GetCardAnimator(removedCards[2]);
                    cardanimator2.SetAnimation(handSlots.slots[6].transform);
                    cardController2.spriteRenderer.sortingOrder = -1;
                    cardController2.SetAnimation(handSlots.slots[6].transform);

                    cardController2 = GetCard(removedCards[3]);
                    cardanimator2 = GetCardAnimator(removedCards[3]);
                    cardanimator2.SetAnimation(handSlots.slots[7].transform);
                    cardController2.spriteRenderer.sortingOrder = 0;
                    cardController2.SetAnimation(handSlots.slots[7].transform);

                    yield return new WaitForSeconds(1f * _waitTimeMultiplier);

                    // Only First 4 cards are taken away
                    for (var i = 0; i < 4; i++)
                    {
                        removedCards.RemoveAt(0);
                    }
                }
            }

            // Whatever the animations did, the final positions come from the model hands.
            MovePlayerCardsToHandSlots(play);
        }


        // Normal deal without knocking. With animations, each player's cards start in the middle,
        // then move to their slots, with one scaled second per player.
        if (wait && _useKnocking == false)
        {
            // Move to Players hand slot
            if (_useAnimation)
            {
                foreach (var player in play.GetPlayers())
                {
                    var hand = play.GetHandForPlayer(player);
                    var handSlots = GetHandSlotsForPlayer(player);

                    var newCards = hand.GetCards().ToList();
                    for (var i = 0; i < Game.AmountOfCardsPerPlayers; i++)
                    {
                        var cardController = GetCard(newCards[i]);
                        cardController.gameObject.SetActive(true);
                        cardController.transform.position = TableSlotsMiddle.transform.position;
                        cardController.transform.rotation = TableSlotsMiddle.transform.rotation;
                        cardController.SetSorting(i, 0);
                        cardController.ShowCardFace(player.RealPlayer);
                    }


                    for (var i = 0; i < Game.AmountOfCardsPerPlayers; i++)
                    {
                         var cardController = GetCard(newCards[i]);
                         cardController.SetAnimation(handSlots.slots[i].transform);
                         var cardAnimator = GetCardAnimator(newCards[i]);
                         cardAnimator.SetAnimation(handSlots.slots[i].transform);
                    }

                    yield return new WaitForSeconds(1f * _waitTimeMultiplier);

                }
            }
            else
            {
                // Without animations only the sorting order and face visibility are set; the move
                // below places the cards directly.
                foreach (var player in play.GetPlayers())
                {
                    var hand = play.GetHandForPlayer(player);
                    var newCards = hand.GetCards().ToList();
                    for (var i = 0; i < Game.AmountOfCardsPerPlayers; i++)
                    {
                        var cardController = GetCard(newCards[i]);
                        cardController.SetSorting(i, 0);
                        cardController.ShowCardFace(player.RealPlayer);
                    }
                }
            }

            MovePlayerCardsToHandSlots(play);
        }

        // Runs in every case: the sorting order follows hand order, so after SortHands the cards
        // overlap in sorted order.
        foreach (var player in play.GetPlayers())
        {
            var hand = play.GetHandForPlayer(player);
            var sequence = 0;
            foreach (var handcard in hand.GetCards())
            {
                var card = GetCard(handcard);
                card.SetSorting(sequence, 0);
                card.gameObject.SetActive(true);
                sequence++;
            }
        }

        // StartPlay calls this method with wait false just to re-lay sorted hands, and it must not
        // start bidding again.
        if (wait == false)
        {
            yield break;
        }

        // The bid panel opens for the human only if the human is the first to bid after the
        // dealer. Then the current player is asked for its options.
        if (Game.NextPlayer(Game.Dealer).RealPlayer)
        {
            BetArea.SetActive(true);
        }

        Game.CurPlay.CurrentPlayer.HandlePlayOptions(Game, Game.CurPlay, Game.CurPlay.PlayOptions);
    }

    /// <summary>
    /// Maps a seat to its hand layout. A player with position none gets null.
    /// </summary>
    private PlayerHandCreator GetHandSlotsForPlayer(IPlayer player)
    {
        PlayerHandCreator handSlots = null;

        switch (player.Position)
        {
            case eTablePosition.none:
                break;

            case eTablePosition.left:
                handSlots = HandSlotsLeft;
                break;

            case eTablePosition.top:
                handSlots = HandSlotsTop;
                break;

            case eTablePosition.right:
                handSlots = HandSlotsRight;
                break;

            case eTablePosition.player:
                handSlots = HandSlotsBottom;
                break;
        }

        return handSlots;
    }

    /// <summary>
    /// Hides every category and colour button. It also re-enables the Du toggle component that
    /// BetNextPlayer may have locked.
    /// </summary>
    private void HideBetButtons()
    {
        ButtonRufspiel.SetActive(false);
        ButtonWenz.SetActive(false);
        ButtonSolo.SetActive(false);
        ButtonGeier.SetActive(false);
        ButtonEichel.SetActive(false);
        ButtonGrün.SetActive(false);
        ButtonHerz.SetActive(false);
        ButtonSchelln.SetActive(false);

        toggleDu.gameObject.SetActive(false);
        toggleDu.GetComponent<Toggle>().enabled = true;
        ButtonDeutscherWenz.gameObject.SetActive(false);
    }

    // Zeigt die Bests in diesem Spiel
    private void HandleLettering(PlayOptionsBetEventArgs e)
    {
        // Shows a bet over the bidder's seat. A second Weiter is not shown, nor are the bare
        // categories Rufspiel, Solo, Wenz and Geier and their Du forms; only the concrete type
        // chosen later is shown.
        Debug.Log($"GameController -> HandleLettering(player={e.Player.Name} typ = {e.Typ})  \r\n");
#pragma warning disable RECS0026
        if (e.Typ == ePlayTyp.Weiter && e.SecondBetWeiter)
        {
            return;
        }

        if (e.Typ == ePlayTyp.Rufspiel ||
            e.Typ == ePlayTyp.Solo ||
            e.Typ == ePlayTyp.Wenz ||
            e.Typ == ePlayTyp.Geier ||
            e.Typ == ePlayTyp.SoloDu ||
            e.Typ == ePlayTyp.WenzDu ||
            e.Typ == ePlayTyp.GeierDu)
        {
            return;
        }
#pragma warning restore RECS0026

        StartCoroutine(ShowLettering(
            e.Player,
            PlayTypeHelper.GetDesc(e.Typ)));
    }

    /// <summary>
    /// Shows a text over a seat for one scaled second. If that seat's lettering is still visible,
    /// it polls every 0.1 s, so messages for one seat appear one after another. Position none shows
    /// nothing but still waits.
    /// </summary>
    private IEnumerator ShowLettering(IPlayer player, string HighestBetText)
    {
        Debug.Log($"GameController -> ShowLettering(player={player.Name} text = {HighestBetText})  \r\n");

        switch (player.Position)
        {
            case eTablePosition.none:
                break;

            case eTablePosition.left:
                while (letteringLeft.activeSelf)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                letteringTextLeft.text = HighestBetText;
                letteringTextLeft.gameObject.SetActive(true);
                letteringLeft.SetActive(true);
                break;

            case eTablePosition.top:
                while (letteringTop.activeSelf)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                letteringTextTop.text = HighestBetText;
                letteringTextTop.gameObject.SetActive(true);
                letteringTop.SetActive(true);
                break;

            case eTablePosition.right:
                while (letteringRight.activeSelf)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                letteringTextRight.text = HighestBetText;
                letteringTextRight.gameObject.SetActive(true);
                letteringRight.SetActive(true);
                break;

            case eTablePosition.player:
                while (letteringBottom.activeSelf)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                letteringTextBottom.text = HighestBetText;
                letteringTextBottom.gameObject.SetActive(true);
                letteringBottom.SetActive(true);
                break;
        }

        yield return new WaitForSeconds(1f * _waitTimeMultiplier);

        switch (player.Position)
        {
            case eTablePosition.none:
                break;

            case eTablePosition.left:
                letteringTextLeft.gameObject.SetActive(false);
                letteringLeft.SetActive(false);
                break;

            case eTablePosition.top:
                letteringTextTop.gameObject.SetActive(false);
                letteringTop.SetActive(false);
                break;

            case eTablePosition.right:
                letteringTextRight.gameObject.SetActive(false);
                letteringRight.SetActive(false);
                break;

            case eTablePosition.player:
                letteringTextBottom.gameObject.SetActive(false);
                letteringBottom.SetActive(false);
                break;
        }
    }

    // Starts the play after all bets are set
    private IEnumerator StartPlay()
    {
        // Begins the card play once bidding is done. The host waits a moment first, then sets
        // trump values for the chosen type, re-sorts hands where appropriate, shows Kontra to the
        // human on the defending side, and the host opens the first trick.
        Debug.Log("GameController -> StartPlay()\r\n");
        //wait for cards of last bet (skip) to get
        if (!IsClient())
        {
            yield return new WaitForSeconds(0.1f);
        }
        // Trump values are set globally for all cards from the chosen type before any sorting or
        // play.
        Card.SetCardsTrumpValue(Play.PlayTyp);

        // Move all cards to its original position
        if (PlayTypeHelper.GetMainLevel(Play.PlayTyp) != ePlayTyp.Rufspiel || _showCards)
        {
            // Outside a Rufspiel, or when all hands are shown, hands are sorted for the play type
            // and laid out again without a new deal animation.
            SortHands(Play.PlayTyp);
            MovePlayerCardsToHandSlots(Play);
            StartCoroutine(ShowNewHands(Play, false));
        }

        // GetPlayer(true, true) is taken as the playing side here; only a human outside it can
        // give Kontra.
        if (!Play.GetPlayer(true, true).Contains(_humanPlayer))
        {
            buttonKontra.SetActive(true);
        }

        HideBetButtons();

        BetArea.SetActive(false);

        DisplayHighestBetInformation();

        // The host opens the first trick only if none exists yet, so a repeated call cannot start
        // a second one.
        if (!IsClient() && Game.CurPlay != null && Game.CurPlay.CurRound == null)
        {
            Play.CreateNewRound();
        }

        // Does cooperative game already start
        if (IsServer())
        {
            SendToClient("RPC_NetworkPlayStarted", RPCMode.Others, "1");
        }
    }

    // Starts the play
    private void StartMyPlay()
    {
        // The host tells the game the play has started. The server then tells clients to start the
        // play and open a round, which clients do in RPC_StartPlay and RPC_NewRound.
        Debug.Log("GameController -> StartMyPlay()\r\n");

        // Handle next players play
        if (!IsClient())
        {
            Game.StartPlay();
        }

        // if game is cooperative start play remote
        if (IsServer())
        {
            SendToClient("RPC_StartPlay", RPCMode.Others);
            SendToClient("RPC_NewRound", RPCMode.Others);
        }
    }
    // Prepare showing the cards 
    private void SortHands(ePlayTyp ePlayTyp)
    {
        // Hand order follows the play type. Profi players' hands are never re-sorted, and computer
        // hands only when they are shown.
        foreach (IPlayer player in Game.Players)
        {
            if (player.Level == ePlayerLevel.Profi)
            {
                continue;
            }

            if (!player.RealPlayer && (_showCards == false))
            {
                continue;
            }

            var hand = Play.GetHandForPlayer(player);
            hand.Sort(ePlayTyp);
        }
    }

    /// <summary>
    /// True only after bidding is finished, when it is the human's turn and the human has not yet
    /// played in this turn.
    /// </summary>
    internal bool IsHumanPlayerActive()
    {
        return Play.OptionsDone() && Play.CurrentPlayer != null && Play.CurrentPlayer.RealPlayer && !_humanPlayerPlayedCard;
    }

    /// <summary>
    /// False before the first trick exists; otherwise the play's rules decide for the current
    /// player.
    /// </summary>
    internal bool IsCardPlayable(Card Card)
    {
        return Play.CurRound != null && Play.IsCardPlayable(Play.CurrentPlayer, Card);
    }

    // callback from card
    // card has to set the click handler
    internal void CardPlayed(Card card)
    {
        // Set before PlayCard, so clicks during the card's move to the table are refused.
        _humanPlayerPlayedCard = true;

        Play.PlayCard(Play.CurrentPlayer, card, true);
    }

    // moves the played cards to the round slots and sets the current player
    private IEnumerator SwitchNextUser(float waitTime)
    {
        // Advances the game after a card. The host moves the turn on, then a full trick opens a
        // new round, whose NewRound handler lets the winner lead; otherwise the new current player
        // is asked to play. Nothing happens once every card of the game has been played.
        bool roundCreated = false;

        yield return new WaitForSeconds(waitTime * _waitTimeMultiplier);

        // A zero count means the trick has only just been opened and the turn is already right, so
        // the turn is not moved on.
        if (Play.CurRound != null && !IsClient() && Play.CurRound.CardPlayed > 0)
        {
            Game.SetNextPlayer(Game.CurPlayer);
        }

        if (Play.CurRound != null && Play.GetAllPlayedCards().Count != Game.Cards.Count)
        {
            // The trick is full when every player has played. The server tells clients to open a
            // round, and the host opens it itself.
            if (Play.CurRound.CardPlayed == Game.Players.Count)
            {
                if (IsServer())
                {
                    SendToClient("RPC_NewRound", RPCMode.Others);
                }

                if (!IsClient())
                {
                    roundCreated = true;
                    Play.CreateNewRound();
                }
            }

            // A new human turn lifts the single-card block set in CardPlayed.
            if (Game.CurPlayer != null && Game.CurPlayer.RealPlayer)
            {
                _humanPlayerPlayedCard = false;
            }

            // After a new round the current player is not asked here, because Play_NewRound
            // already asked the winner to lead.
            if (Game.CurPlayer != null && roundCreated == false)
            {
                Game.CurPlayer.PlayCard();
            }
        }
    }

    #region OnButtonEvents

    // end the game by escape key
    public void OnEndGame()
    {
        // Leaving the table closes any Unity network session and the Bluetooth session, then loads
        // scene 0. OnDestroy resets the static game for the next table.
        if (Network.isClient || Network.isServer)
        {
            Network.Disconnect();
        }
        // As Escape does: the Bluetooth link stops and the next table is not a Bluetooth game.
        if (GameUserInfo.isBTClient || GameUserInfo.isBTServer)
        {
            FindObjectOfType<BTController>().OnButtonBack();
        }

        Application.LoadLevel(0);
    }

    /// <summary>
    /// The button is hidden first, so Kontra can be given only once per play.
    /// </summary>
    public void OnButtonKontra()
    {
        buttonKontra.SetActive(false);
        DoContra(_humanPlayer);
    }

    /// <summary>
    /// On the host it starts a new deal; on a client it only closes the result panel, because the
    /// server deals.
    /// </summary>
    public void OnButtonCreatePlay()
    {
        if (!IsClient())
        {
            CreateMyPlay(false);
        }
        else
        {
            PlayEndArea.SetActive(false);
        }
    }

    /// <summary>
    /// Like OnButtonCreatePlay, but the host replays the same play, which neither changes the
    /// balance nor the stock.
    /// </summary>
    public void OnButtonReplay()
    {
        if (!IsClient())
        {
            CreateMyPlay(true);
        }
        else
        {
            PlayEndArea.SetActive(false);
        }
    }

    /// <summary>
    /// Opening or closing the sidebar always closes the tip panel.
    /// </summary>
    public void OnButtonSidebarButton()
    {
        sidebarPanel.SetActive(!sidebarPanel.activeSelf);
        HideTipArea();
    }

    public void HideSidebarPanel()
    {
        sidebarPanel.SetActive(false);
    }

    /// <summary>
    /// Toggles the hint panel and rebuilds its content only when it opens. During bidding it shows
    /// the suggested play type; during card play it shows a clone of the suggested card with the
    /// advisor's name and description.
    /// </summary>
    public void OnButtonTipArea()
    {
        if (!tipArea.activeSelf)
        {
            tipText.text = string.Empty;
            tipTextRuleName.text = string.Empty;

            // Old clones are unparented before DestroyObject because destruction is deferred, and
            // the while loop needs childCount to drop at once.
            while (tipCard.transform.childCount > 0)
            {
#pragma warning disable RECS0063, RECS0165 , RECS0022
                var cc = (tipCard.transform.GetChild(0)).gameObject;
                cc.transform.parent = null;
                DestroyObject(cc);
#pragma warning restore RECS0063 , RECS0165  , RECS0022
            }

            if (!tipArea.activeSelf)
            {
                // During bidding the suggested play type comes from the same advisor logic the
                // human player object uses.
                if (!Play.OptionsDone())
                {
                    IPlayAdvisor foundAdvisor;
                    var pt = _humanPlayer.GetPlay(Play.GetHandForPlayer(_humanPlayer), Play, Play.Game, out foundAdvisor);

                    if (foundAdvisor != null)
                    {
                        tipTextRuleName.text = foundAdvisor.ToString();
                    }

                    tipText.text = PlayTypeHelper.GetDesc(pt);
                }
                else
                {
                    IPlayCardAdvisor foundAdvisor = null;

                    var card = _humanPlayer.GetCardToPlay(Play.GetHandForPlayer(_humanPlayer), Play, Play.CurRound, ref foundAdvisor);

                    if (card != null)
                    {
#pragma warning disable RECS0165
                        // The hint shows a copy of the card, so the card in the hand is not moved
                        // or changed.
                        var cardx = Instantiate(GetCard(card).gameObject) as GameObject;
#pragma warning restore RECS0165

                        if (cardx != null)
                        {
                            cardx.SetActive(true);
                            cardx.transform.parent = tipCard.transform;
                            cardx.transform.position = tipCard.transform.position;
                            cardx.transform.localScale = new Vector3(60f, 60f);
                            cardx.GetComponent<SpriteRenderer>().sortingOrder = 50;
                        }

                        if (foundAdvisor != null)
                        {
                            tipTextRuleName.text = foundAdvisor.ToString();
                            tipText.text = GetDescriptionText(foundAdvisor);
                        }
                    }
                }
            }
        }

        HideSidebarPanel();
        tipArea.SetActive(!tipArea.activeSelf);
    }

    /// <summary>
    /// Formats an advisor description for display: each "+" becomes a line break and each "=&gt;"
    /// starts a new line. For example, "A+B=&gt;C" becomes three lines: "A", "B" and "=&gt;C".
    /// </summary>
    private static string GetDescriptionText(IPlayCardAdvisor foundAdvisor)
    {
        var text = foundAdvisor.Description;
        text = text.Replace("+", "\r\n");
        text = text.Replace("=>", "\r\n=>");
        return text;
    }

    public void HideTipArea()
    {
        tipArea.SetActive(false);
    }

    public void OnButtonSidebarPanelLeft()
    {
        sidebarPanelLeft.SetActive(!sidebarPanelLeft.activeSelf);
    }

    /// <summary>
    /// The panel closes and the button that opens it is shown again.
    /// </summary>
    public void HideSidebarPanelLeft()
    {
        buttonShowPanelLeft.SetActive(true);
        sidebarPanelLeft.SetActive(false);
    }

    /// <summary>
    /// Records `length` seconds from the default microphone (empty device name) without looping.
    /// Sendclip waits until the recording is done before playing and sending it.
    /// </summary>
    public void OnButtonMicrophone(int length)
    {
        audioMicrophonePlayer.clip = Microphone.Start(string.Empty, false, length, GetSampleRate());
        StartCoroutine(Sendclip(audioMicrophonePlayer.clip, string.Empty));
        HideSidebarPanelLeft();
    }

    /// <summary>
    /// Mode All sends the current balance to every peer including this one, so the sender also sees
    /// the text over the bottom seat.
    /// </summary>
    public void OnButtonMoneyinfo()
    {
        var moneyinfo = UserInfo.GetMoneyInfo(SecurePlayerPrefs.GetInt(GetMoneyKey(), SecurePlayerPrefs.password));
        SendToClient("RPC_PlayerLettering", RPCMode.All, _humanPlayer.Name, moneyinfo);
        HideSidebarPanelLeft();
    }

    public void OnButtonMultiplayerText(string buttonid)
    {
        var text = PlayerPrefs.GetString(buttonid + "a", GameUserInfo.GetDefaultText(buttonid));

        // Texts longer than 20 characters are cut to 20 and get "..." appended; a 25-character
        // text is sent as 23 characters.
        if (text.Length > 20)
        {
            text = text.Substring(0, 20) + "...";
        }

        SendToClient("RPC_PlayerLettering", RPCMode.All, _humanPlayer.Name, text);
        HideSidebarPanelLeft();
    }

    // Empfangsqualität Samplerate für das Senden an Mitspieler
    private int GetSampleRate()
    {
        // Starts at 44100 Hz and lowers it to the device's maximum when that is smaller, for
        // example to 16000. If the device reports 0 for either bound, 44100 is kept. The result is
        // cached in _sampleRate.
        if (_sampleRate == 0)
        {
            _sampleRate = 44100;
            int minFreq;
            int maxFreq;

            Microphone.GetDeviceCaps(string.Empty, out minFreq, out maxFreq);

            // some devices have minfreq not set, default is fine there
            if (minFreq > 0 && maxFreq > 0 && _sampleRate > maxFreq)
            {
                _sampleRate = maxFreq;
            }
        }

        return _sampleRate;
    }

    // sending audiostream etc.
    private IEnumerator Sendclip(AudioClip clip, string device)
    {
        // Polls every 0.1 s until the recording has stopped, so the clip is complete before it is
        // played and sent.
        while (Microphone.IsRecording(device))
        {
            yield return new WaitForSeconds(0.1f);
        }

        audioMicrophonePlayer.Play();
        if (IsClient() || IsServer())
        {
            // The clip holds samples × channels floats, for example 88200 for two seconds of mono
            // at 44100 Hz. Every value is halved before sending, and PlayAudio checks exactly this
            // length on arrival.
            var samples = new float[clip.samples * clip.channels];
            clip.GetData(samples, 0);
            for (var i = 0; i < samples.Length; ++i)
            {
                samples[i] = samples[i] * 0.5f;
            }
            SendToClient("RPC_Audio", RPCMode.Others, _humanPlayer.Name, clip.samples.ToString(), clip.channels.ToString(), clip.frequency.ToString(), samples);
        }
    }
    #endregion OnButtonEvents

    // after a bet is set this function shows information (between buttons and povs)
    private void DisplayHighestBetInformation()
    {
        // Shows the highest bettor's seat name and the description of the current play type.
        textInformationPlayerName.text = GetPlayersName(Play.PlayOptions.HighestBetPlayer.Position);
        textInformation.text = PlayTypeHelper.GetDesc(Play.PlayTyp, true);
    }

    /// <summary>
    /// The host is always considered started. A client is started only between
    /// RPC_NetworkPlayStarted("1") and the next "0" or RPC_OnNewPlay.
    /// </summary>
    internal bool IsPlayStarted()
    {
        return ((!IsClient()) || _networkPlayStarted);
    }

    /// <summary>
    /// Only computer players get a head picture; human and network seats keep their placeholders
    /// until a picture arrives.
    /// </summary>
    private void SetHeadPicturesForComputerPlayer()
    {
        // sets the head pictures of the computer players
        foreach (var player in Game.Players)
        {
            var playerComputer = player as PlayerComputer;
            if (playerComputer != null)
            {
                switch (player.Position)
                {
                    case eTablePosition.left:
                        ImageLeft.sprite = heads[playerComputer.Image];
                        break;
                    case eTablePosition.top:
                        ImageTop.sprite = heads[playerComputer.Image];
                        break;
                    case eTablePosition.right:
                        ImageRight.sprite = heads[playerComputer.Image];
                        break;
                }
            }
        }
    }

    // load the final picture for the human player
    private IEnumerator LoadPictureButton()
    {
        var path = PlayerPrefs.GetString("playerpicture");
        if (!string.IsNullOrEmpty(path))
        {
            if (!path.StartsWith("file://"))
            {
                if (!Application.isMobilePlatform)
                {
                    path = path.Replace('/', System.IO.Path.DirectorySeparatorChar);
                }
                path = "file://" + path;
            }

            var www = new WWW(path);
            yield return www;
            // On a load error the coroutine stops and the bottom image keeps its current state.
            if (!string.IsNullOrEmpty(www.error)) yield break;
            // Over the Unity network the picture is also sent as JPEG data; RPC_Picture on the
            // other side loads it. Bluetooth games skip this.
            if ((IsClient() || IsServer()) && !GameUserInfo.isBTClient && !GameUserInfo.isBTServer)
                SendToClient("RPC_Picture", RPCMode.Others, _humanPlayer.Name, www.texture.width.ToString(), www.texture.height.ToString(), www.texture.EncodeToJPG());

            // The sprite covers the whole texture, with a bottom-left pivot and 100 pixels per
            // unit.
            var playerSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0), 100f);
            ImagePlayer.sprite = playerSprite;
            ImagePlayer.gameObject.SetActive(true);
        }
    }

    // shows a players picture maximized, -1 hides it
    public void OnButtonShowPlayerPicture(int pictureid)
    {
        // Ids 0 to 3 show the left, top, right or own picture maximized, and -1 hides it; any
        // other id does nothing.
        switch (pictureid)
        {
            case -1:
                ImagePlayerShowMaximized.gameObject.SetActive(false);
                break;

            case 0:
                ImagePlayerShowMaximized.sprite = ImageLeft.sprite;
                ImagePlayerShowMaximized.gameObject.SetActive(true);
                break;

            case 1:
                ImagePlayerShowMaximized.sprite = ImageTop.sprite;
                ImagePlayerShowMaximized.gameObject.SetActive(true);
                break;

            case 2:
                ImagePlayerShowMaximized.sprite = ImageRight.sprite;
                ImagePlayerShowMaximized.gameObject.SetActive(true);
                break;

            case 3:
                ImagePlayerShowMaximized.sprite = ImagePlayer.sprite;
                ImagePlayerShowMaximized.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Unity calls this when the link to the server is lost; the overlay reports it.
    /// </summary>
    private void OnDisconnectedFromServer(NetworkDisconnection dis)
    {
        Debug.Log("OnDisconnectedFromServer: " + dis + "\r\n");
        NetworkArea.SetActive(true);
        NetworkAreaInfoText.text = language.GetString(language.Languageid.NetworkError0);
    }

    /// <summary>
    /// A client sends its bet to the server, which places it and rebroadcasts it through
    /// PlayOptions_OptionBetSet. The host places the bet directly.
    /// </summary>
    private void PlaceHumanBet(ePlayTyp ePlayTyp)
    {
        if (IsClient())
        {
            SendToClient("RPC_BetSet", RPCMode.Server, _humanPlayer.Name, ePlayTyp.ToString());
        }
        else
        {
            Play.PlayOptions.PlaceBet(_humanPlayer, ePlayTyp);
        }
    }

    // OptionBetSet - new bet set aktive which bet is currently set
    private void PlayOptions_OptionBetSet(object sender, PlayOptionsBetEventArgs e)
    {
        // Central bidding handler, raised for every placed bet. It relays the bet, shows it over
        // the seat, and either finishes bidding or updates the display and passes the turn on.
        Debug.Log("GameController -> PlayOptions_OptionBetSet " + e.Player.Name + " " + e.Typ + "\r\n");

        // The server forwards every bet, including bets that came from clients, so every table
        // records the same sequence.
        if (IsServer())
        {
            SendToClient("RPC_BetSet", RPCMode.Others, e.Player.Name, e.Typ.ToString());
        }

        HandleLettering(e);

        // Write options info to advisor UI
        if (!Play.Started)
        {
            // Wenn alle gesetzt haben
            if (Play.OptionsDone())
            {
                // Started is set before the coroutine runs, so a later bet event cannot trigger
                // HandleOptionsDone a second time.
                Play.Started = true;
                StartCoroutine(HandleOptionsDone());
            }
            else
            {
                // While the play type is still Weiter nobody has bid yet, so the first-player and
                // highest-bet displays stay as they are.
                if (Play.PlayTyp != ePlayTyp.Weiter)
                {
                    DisplayAusspieler();
                    DisplayHighestBetInformation();

                    // When a computer holds the highest bet, the bid caption offers AuchSpielen.
                    if (!Play.PlayOptions.HighestBetPlayer.RealPlayer)
                    {
                        BetAreaPlay.text = PlayTypeHelper.GetDesc(ePlayTyp.AuchSpielen);
                        if (_useSound)
                        {
                            // The sound plays only for bets at or above Spielen in ePlayTyp order.
                            if (e.Typ >= ePlayTyp.Spielen)
                            {
                                audioPlayBet.Play();
                            }
                        }
                    }

                    BetHighestBetter.text =
                        Play.PlayOptions.HighestBetPlayer.Name + ": " +
                        PlayTypeHelper.GetDesc(Play.PlayTyp);
                }

                // Weiter can be pressed unless the human holds the highest bet.
                ButtonWeiter.GetComponent<Button>().interactable = Play.PlayOptions.HighestBetPlayer == null ||
                                                                   (Play.PlayOptions.HighestBetPlayer.RealPlayer == false);
                StartCoroutine(BetNextPlayer(e));
            }
        }
    }

    // handel bets if finished
    private IEnumerator HandleOptionsDone()
    {
        // Ends the bidding. The host pauses 1.5 s, computer players may give Contra, and then
        // either a new deal follows because everyone passed, or StartPlay begins the card play.
        Debug.Log("Gamecontroller -> HandleOptionsDone()\r\n");

        //wait possible contras
        if (!IsClient())
        {
            yield return new WaitForSeconds(1.5f);
        }

        // Runs on clients too, so each table asks its own player objects for Contra.
        AskPlayersForContra();

        // Nobody wants to play, deal again
        if (Play.PlayTyp == ePlayTyp.Weiter)
        {
            // Everyone passed (Weiter): the message shows and a new deal follows.
            StartCoroutine(ShowEndOfRoundInformation());
            if (!Play.Replay)
            {
                string money = SecurePlayerPrefs.GetString(GetMoneyKey(), SecurePlayerPrefs.password);

                if (String.IsNullOrEmpty(money))
                {
                    money = "0";
                }

                var newpoints = Int32.Parse(money);
                // Outside a replay, a pass-out costs the human 2 and adds 8 to the stock; a
                // balance of 10 becomes 8, and a stock of 0 becomes 8.
                newpoints -= 2;
                SecurePlayerPrefs.SetString(GetMoneyKey(), newpoints.ToString(), SecurePlayerPrefs.password);
                Game.Stock += 8;

                ShowStockInformation();
            }

            // CreateMyPlay deals again only on the host; clients wait for RPC_OnNewPlay.
            CreateMyPlay(false);
        }
        else
        {
            StartCoroutine(StartPlay());
        }
    }

    private IEnumerator ShowEndOfRoundInformation()
    {
        textEndOfRound.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f * _waitTimeMultiplier);
        textEndOfRound.gameObject.SetActive(false);
    }

    /// <summary>
    /// The stock text is visible only while the stock is positive, but its text is refreshed every
    /// time.
    /// </summary>
    private void ShowStockInformation()
    {
        textStockInformation.gameObject.SetActive(Game.Stock > 0);
        textStockInformation.text = language.GetString(language.Languageid.Stock) + ": " + UserInfo.GetMoneyInfo(Game.Stock, true);
    }

    /// <summary>
    /// Asks each player other than the highest bettor, in seating order. The first one to give
    /// Contra stops the loop, so at most one Contra comes from here.
    /// </summary>
    private void AskPlayersForContra()
    {
        foreach (var player in Game.Players)
        {
            if (player != Play.PlayOptions.HighestBetPlayer)
            {
                if (player.GivesContra(Play.PlayTyp))
                {
                    DoContra(player);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Records Contra in the play options, shows it over the seat and appends it to the seat label.
    /// sendRpc is false for Contra that arrived by RPC, so it is not echoed back.
    /// </summary>
    private void DoContra(IPlayer player, bool sendRpc = true)
    {
        Play.PlayOptions.AddKontra(player);
        StartCoroutine(ShowLettering(player, language.GetString(language.Languageid.Contra)));

        if (_useSound)
        {
            audioPlayBet.Play();
        }

        switch (player.Position)
        {
            case eTablePosition.none:
                break;

            case eTablePosition.left:
                textPlayerLeft.text += ": " + language.GetString(language.Languageid.Contra);
                break;

            case eTablePosition.top:
                textPlayerTop.text += ": " + language.GetString(language.Languageid.Contra);
                break;

            case eTablePosition.right:
                textPlayerRight.text += ": " + language.GetString(language.Languageid.Contra);
                break;

            case eTablePosition.player:
                textPlayerBottom.text += ": " + language.GetString(language.Languageid.Contra);
                break;
        }

        if (sendRpc)
        {
            if (IsServer() || IsClient())
            {
                SendToClient("RPC_Kontra", RPCMode.Others, player.Name, language.GetString(language.Languageid.Contra));
            }
        }
    }

    /// <summary>
    /// Each knock doubles the multiplier, so two knocks give 4. It is applied at play end and reset
    /// by ClearDoubles and Game_OnNewPlay. sendRpc is false for knocks that arrived by RPC.
    /// </summary>
    private void DoKnocking(IPlayer player, bool sendRpc = true)
    {
        Game.PlayMultiplier *= 2;

        StartCoroutine(ShowLettering(player, language.GetString(language.Languageid.Double)));

        if (_useSound)
        {
            audioKnocking.Play();
        }

        switch (player.Position)
        {
            case eTablePosition.none:
                break;

            case eTablePosition.left:
                gameObjectDoubledLeft.SetActive(true);
                break;

            case eTablePosition.top:
                gameObjectDoubledTop.SetActive(true);
                break;

            case eTablePosition.right:
                gameObjectDoubledRight.SetActive(true);
                break;

            case eTablePosition.player:
                gameObjectDoubledBotton.SetActive(true);
                break;
        }


        if (sendRpc)
        {
            if (IsServer() || IsClient())
            {
                SendToClient("RPC_Knocking", RPCMode.Others, player.Name, language.GetString(language.Languageid.Double));
            }
        }
    }

    /// <summary>
    /// Passes the bidding turn on after a bet. The host waits 1.3 s, or 2 s after the first bet,
    /// but not after a second Weiter. Then the player after the bettor is asked: the human through
    /// the bet panel, a computer through HandlePlayOptions.
    /// </summary>
    private IEnumerator BetNextPlayer(PlayOptionsBetEventArgs e)
    {
        Debug.Log("Gamecontroller -> PlayOptions_OptionBetSet " + e.Player.Name + " " + e.Typ + "\r\n");

        if (!IsClient() && !e.SecondBetWeiter)
        {
            var waitTime = 1.3f;

            if (Play.PlayOptions.PlayersBet == 1)
            {
                waitTime = 2;
            }
            yield return new WaitForSeconds(waitTime * _waitTimeMultiplier);
        }

        // The next bidder always follows the player who just bet, not the current player.
        var nextPlayer = Game.NextPlayer(e.Player);

        if (!IsClient())
        {
            Game.SetCurPlayer(nextPlayer);
        }

        if (nextPlayer.RealPlayer)
        {
            var humansBet = Play.PlayOptions.GetPlayersBet(_humanPlayer);
            // A human who already passed with Weiter is skipped automatically with another Weiter,
            // without showing the panel.
            if (humansBet == ePlayTyp.Weiter)
            {
                OnBetSkip();
            }
            else
            {
                BetArea.SetActive(true);
                // 3 Spiele, Spiele vor dem Humanspieler
                if (humansBet == ePlayTyp.Spielen && Play.PlayOptions.GetWeiter() == Game.Players.Count - 1)
                {
                    // GetWeiter() equal to player count − 1 means every other player passed. Then
                    // Passe is hidden and the human's earlier Spielen leads to the Rufspiel
                    // choice.
                    ButtonPasse.SetActive(false);
                    ButtonRufspiel.SetActive(true);
                }

                // 3. Ich möcht auch Spielen
                if (humansBet == ePlayTyp.AuchSpielen && Play.PlayOptions.GetWeiter() == Game.Players.Count - 1)
                {
                    ButtonPasse.SetActive(false);
                    ButtonRufspiel.SetActive(false);
                }

                // 2. Ich möchte auch spielen Solo, Solo Du
                if (Play.PlayOptions.GetWeiter() == Game.Players.Count - 1)
                {
                    // When the others have passed, an earlier AuchSpielen category bet removes the
                    // other categories. The Du forms also force the Du toggle on and lock it.
                    if (humansBet == ePlayTyp.AuchSpielenSolo)
                    {
                        ButtonPasse.SetActive(false);
                        ButtonRufspiel.SetActive(false);
                        ButtonGeier.SetActive(false);
                        ButtonWenz.SetActive(false);
                    }

                    if (humansBet == ePlayTyp.AuchSpielenSoloDu)
                    {
                        ButtonPasse.SetActive(false);
                        ButtonRufspiel.SetActive(false);
                        ButtonGeier.SetActive(false);
                        ButtonWenz.SetActive(false);
                        toggleDu.isOn = true;
                        toggleDu.GetComponent<Toggle>().enabled = false;
                    }

                    if (humansBet == ePlayTyp.AuchSpielenWenzDu)
                    {
                        ButtonPasse.SetActive(false);
                        ButtonRufspiel.SetActive(false);
                        ButtonGeier.SetActive(false);
                        ButtonSolo.SetActive(false);
                        toggleDu.isOn = true;
                        toggleDu.GetComponent<Toggle>().enabled = false;
                    }

                    if (humansBet == ePlayTyp.AuchSpielenGeierDu)
                    {
                        ButtonPasse.SetActive(false);
                        ButtonRufspiel.SetActive(false);
                        ButtonWenz.SetActive(false);
                        ButtonSolo.SetActive(false);
                        toggleDu.isOn = true;
                        toggleDu.GetComponent<Toggle>().enabled = false;
                    }
                }
                else if (humansBet >= ePlayTyp.AuchSpielen)
                {
                    // With competition still open, a human who bid AuchSpielen or higher may pass
                    // or raise, but not call a Rufspiel. A competing Du bet leaves only the Solo
                    // button among the categories.
                    toggleDu.gameObject.SetActive(true);
                    ButtonPasse.SetActive(true);
                    ButtonRufspiel.SetActive(false);

                    if (Play.PlayTyp == ePlayTyp.AuchSpielenWenzDu)
                    {
                        ButtonSolo.SetActive(true);
                        ButtonWenz.SetActive(false);
                        ButtonGeier.SetActive(false);
                    }

                    if (Play.PlayTyp == ePlayTyp.AuchSpielenGeierDu)
                    {
                        ButtonSolo.SetActive(true);
                        ButtonGeier.SetActive(false);
                        ButtonWenz.SetActive(false);
                    }
                }

                // The human bid Spielen and someone has since bid higher, so only passing or a new
                // category is left, not Rufspiel.
                if (humansBet == ePlayTyp.Spielen && Play.PlayTyp != ePlayTyp.Spielen)
                {
                    ButtonPasse.SetActive(true);
                    ButtonRufspiel.SetActive(false);
                }
            }
        }
        else if (!IsClient())
        {
            // On the host, a computer or network player takes its bidding turn.
            Game.CurPlayer.HandlePlayOptions(Game, Play, Play.PlayOptions);
        }
    }
    #region RPC Calls from Network
    // use for local game and using network
    [RPC]
    private void RPC_OnNewPlay_Card(string info)
    {
        // Fills one player's hand on a client from "Name|Type|Color|...". The names are parsed
        // with Enum.Parse, which throws on an unknown name, and every card must exist in _cards.
        Debug.Log($"GameController -> RPC_OnNewPlay_Card(info={info}) \r\n");
        var infos = info.Split('|');

        var player = Game.Players.Find(p => p.Name == infos[0]);
        for (int i = 0; i < Game.AmountOfCardsPerPlayers; i++)
        {
            eCardType type = (eCardType)Enum.Parse(typeof(eCardType), infos[i * 2 + 1]);
            eCardColor color = (eCardColor)Enum.Parse(typeof(eCardColor), infos[i * 2 + 2]);
            var card = _cards.Find(c => c.Card.Cardtype == type && c.Card.Color == color).Card;
            Play.GetHandForPlayer(player).AddCard(card);
        }

        // The local human's hand starts in Rufspiel order; StartPlay re-sorts it once the play
        // type is known.
        if (player.RealPlayer)
            Play.GetHandForPlayer(player).Sort(ePlayTyp.Rufspiel);
    }
    // use for local game and using network
    [RPC]
    private void RPC_StartBet(string dealername)
    {
        // Clients set the dealer named by the server, make the player after the dealer the next
        // one, and start bidding as the host does.
        Debug.Log($"GameController -> RPC_StartBet(dealername={dealername})\r\n");
        var dealer = Game.Players.Find(p => p.Name == dealername);
        Game.Dealer = dealer;
        Game.SetNextPlayer(dealer);
        StartBetting();
    }
    // use for local game and using network
    [RPC]
    private void RPC_BetSet(string playerName, string playType)
    {
        // On the server this places a client's bet, which then reaches the others through
        // PlayOptions_OptionBetSet. On a client it replays a bet the server has confirmed.
        Debug.Log($"GameController -> RPC_BetSet(playerName={playerName}, playType={playType})\r\n");
        var player = Game.Players.Find(p => p.Name == playerName);
        ePlayTyp playtype = (ePlayTyp)Enum.Parse(typeof(ePlayTyp), playType);
        Play.PlayOptions.PlaceBet(player, playtype);
    }

    /// <summary>
    /// Moves the current player to the named player. If no player has that name, Find returns null
    /// and null is passed on.
    /// </summary>
    [RPC]
    private void RPC_PlayerSwitched(string playerName)
    {
        Debug.Log($"GameController -> RPC_PlayerSwitched(playerName={playerName})\r\n");
        var player = Game.Players.Find(p => p.Name == playerName);
        Game.SetCurPlayer(player);
    }

    /// <summary>
    /// Seats the other players relative to this client. Game.Players[0] is the local human; the
    /// names after it fill positions from left onward, then the names before it wrap around.
    /// </summary>
    [RPC]
    private void RPC_AddPlayers(string playersNames)
    {
        Debug.Log($"GameController -> RPC_AddPlayers(PlayersNames={playersNames})\r\n");
        string[] names = playersNames.Split('|');

        var myPos = 0;

        // Example: for "S|A|B|C" seen by B (index 2), C is seated at left, then S and A at the
        // next two position values. If the local name is not found, myPos stays 0.
        for (var i = 0; i < names.Length; i++)
        {
            if (names[i] == Game.Players[0].Name)
            {
                myPos = i;
                break;
            }
        }

        var position = eTablePosition.left;

        for (var i = myPos + 1; i < names.Length; i++)
        {
            // Network players created here get the id "0"; only the server knows the real
            // connection ids.
            Game.AddPlayer(new PlayerNetwork(Game, names[i], "0") { Position = position });
            position++;
        }

        for (var i = 0; i < myPos; i++)
        {
            Game.AddPlayer(new PlayerNetwork(Game, names[i], "0") { Position = position });
            position++;
        }
    }
    //use for network play
    [RPC]
    private void RPC_NetworkPlayStarted(string start)
    {
        // Only the exact string "1" counts as started; any other value stops the play.
        _networkPlayStarted = start.Equals("1");
    }
    /// <summary>
    /// A client starts a new play for the named dealer without a pause and never as a replay. The
    /// started flag stays false until the server sends "1".
    /// </summary>
    [RPC]
    private void RPC_OnNewPlay(string dealername)
    {
        Debug.Log($"GameController -> RPC_OnNewPlay(dealername={dealername})\r\n");
        _networkPlayStarted = false;
        var dealer = Game.Players.Find(p => p.Name == dealername);
        Game.Dealer = dealer;

        StartCoroutine(CreatePlay(false, false));
    }

    /// <summary>
    /// Applies a card played elsewhere. The named player becomes current first, and the card is
    /// played only for players not controlled on this table, because the local human's card was
    /// already played here.
    /// </summary>
    [RPC]
    private void RPC_CardPlayed(string playername, string cardtypename, string cardcolorname)
    {
        Debug.Log($"GameController -> RPC_CardPlayed(playername={playername},cardtypename={cardtypename},cardcolorname={cardcolorname})\r\n");
        var player = Game.Players.Find(p => p.Name == playername);
        Game.SetCurPlayer(player);

        if (player.RealPlayer == false)
        {
            eCardType type = (eCardType)Enum.Parse(typeof(eCardType), cardtypename);
            eCardColor color = (eCardColor)Enum.Parse(typeof(eCardColor), cardcolorname);

            // The single-card block is lifted, since the turn is leaving the human.
            _humanPlayerPlayedCard = false;
            Play.PlayCard(player, Card.GetCard(type, color), true);
        }
    }

    /// <summary>
    /// Clients start the play when the server tells them to.
    /// </summary>
    [RPC]
    private void RPC_StartPlay()
    {
        Debug.Log("GameController -> RPC_StartPlay()\r\n");
        Game.StartPlay();
    }

    /// <summary>
    /// Shows a quick message or balance text from another table over the sender's seat.
    /// </summary>
    [RPC]
    private void RPC_PlayerLettering(string playername, string infotext)
    {
        Debug.Log($"GameController -> RPC_PlayerLettering(playername={playername},infotext={infotext})\r\n");
        var player = Game.Players.Find(p => p.Name == playername);
        StartCoroutine(ShowLettering(player, infotext));
    }

    /// <summary>
    /// A received Contra is applied without sending it on again.
    /// </summary>
    [RPC]
    private void RPC_Kontra(string playername, string infotext)
    {
        Debug.Log($"GameController -> RPC_Kontra(playername={playername},infotext={infotext})\r\n");
        var player = Game.Players.Find(p => p.Name == playername);
        DoContra(player, false);
    }

    /// <summary>
    /// A received knock doubles the local multiplier without sending it on again.
    /// </summary>
    [RPC]
    private void RPC_Knocking(string playername, string infotext)
    {
        Debug.Log($"GameController -> RPC_Kontra(playername={playername},infotext={infotext})\r\n");
        var player = Game.Players.Find(p => p.Name == playername);
        DoKnocking(player, false);
    }

    /// <summary>
    /// Opens the next trick on a client when the server has done so.
    /// </summary>
    [RPC]
    private void RPC_NewRound()
    {
        Debug.Log("GameController -> RPC_NewRound()\r\n");
        Play.CreateNewRound();
    }

    /// <summary>
    /// The width and height are parsed but not used by LoadPicture, which sizes the texture from
    /// the image data.
    /// </summary>
    [RPC]
    private void RPC_Picture(string playername, string width, string height, byte[] picture)
    {
        Debug.Log("GameController -> RPC_Picture()\r\n");
        var player = Game.Players.Find(p => p.Name == playername);
        StartCoroutine(LoadPicture(player.Position, Int32.Parse(width), Int32.Parse(height), picture));
    }

    [RPC]
    private void RPC_Audio(string playername, string sampleLength, string channel, string frequenz, float[] samples)
    {
        Debug.Log("GameController -> RPC_Audio()\r\n");
        StartCoroutine(PlayAudio(playername, sampleLength, channel, frequenz, samples));
    }

    /// <summary>
    /// Builds and plays a received voice clip at the sender's seat. Messages whose sizes do not add
    /// up are dropped.
    /// </summary>
    private IEnumerator PlayAudio(string playername, string sampleLength, string channel, string frequenz, float[] samples)
    {
        var player = Game.Players.Find(p => p.Name == playername);

        var lengthSamples = Int32.Parse(sampleLength);
        var channels = Int32.Parse(channel);
        var frequency = Int32.Parse(frequenz);

        // the sender transmits exactly samples * channels values
        if (samples == null || lengthSamples <= 0 || channels <= 0 || frequency <= 0 ||
            (long)lengthSamples * channels != samples.Length)
        {
            // Sample length, channel count and frequency must all be positive, and their product
            // must equal the array length. The product is computed as a long so a large claimed
            // length cannot overflow the check; for example, 44100 samples in 2 channels need
            // 88200 values.
            yield break;
        }

        var clip = AudioClip.Create(playername, lengthSamples, channels, frequency, false, false);
        clip.SetData(samples, 0);

        // Only top, left and right play the clip; the bottom seat and position none do not.
        switch (player.Position)
        {
            case eTablePosition.top:
                audioMicrophoneTop.clip = clip;
                audioMicrophoneTop.Play();
                break;
            case eTablePosition.left:
                audioMicrophoneLeft.clip = clip;
                audioMicrophoneLeft.Play();
                break;
            case eTablePosition.right:
                audioMicrophoneRight.clip = clip;
                audioMicrophoneRight.Play();
                break;
        }
    }

    #endregion
    /// <summary>
    /// Sends a named RPC. Without Bluetooth it goes through the NetworkView in the given mode; with
    /// Bluetooth it goes as "name^arg^arg§" text. For example, a bet becomes "RPC_BetSet^P1^Solo§",
    /// and GameControllerOnBTRead splits it on '^' on the other side.
    /// </summary>
    private void SendToClient(string methodeName, RPCMode mode, params object[] args)
    {
        if ((GameUserInfo.isBTServer || GameUserInfo.isBTClient) == false)
        {
            GetComponent<NetworkView>().RPC(methodeName, mode, args);
        }
        else
        {
            var network = methodeName + "^";
            foreach (var arg in args)
            {
                network += arg;
                network += "^";
            }
            // Only the last separator is trimmed, so an empty last argument disappears from the
            // message.
            network = network.TrimEnd('^');
            // '§' marks the end of one message on the Bluetooth link.
            network += "§";
            Debug.Log("sendToClient: " + network);
            BtWrite(mode != RPCMode.Server, network);
        }
    }
    /// <summary>
    /// Either transport counts: a Bluetooth server or a Unity network server.
    /// </summary>
    private bool IsServer()
    {
        return GameUserInfo.isBTServer||Network.isServer;
    }

    private bool IsClient()
    {
        return GameUserInfo.isBTClient || Network.isClient;
    }

    /// <summary>
    /// Prepares bidding for a fresh deal: the old trick display and doubling are cleared, the first
    /// player is shown, the card block is lifted, the score is updated, and the deal animation
    /// starts, which ends by opening bidding.
    /// </summary>
    private void StartBetting()
    {
        Debug.Log("Gamecontroller -> StartBetting\r\n");
        ClearSideBarRoundSlots();
        ClearDoubles();

        BetFirstPlayer.text = language.GetString(language.Languageid.FirstPlayer) + ": " + Game.NextPlayer(Game.Dealer).Name;
        DisplayAusspieler();

        BetAreaPlay.text = language.GetString(language.Languageid.Play);

        BetHighestBetter.text = string.Empty;
        _humanPlayerPlayedCard = false;

        UpdatePoints();

        StartCoroutine(ShowNewHands(Play));
    }

    /// <summary>
    /// The first player is always the one after the dealer; this restores the labels and shows that
    /// player as the first player.
    /// </summary>
    private void DisplayAusspieler()
    {
        ResetPlayersNameDisplay();
        textInformationPlayerName.text = GetPlayersName(Game.NextPlayer(Game.Dealer).Position);
        textInformation.text = language.GetString(language.Languageid.FirstPlayer);
    }

    /// <summary>
    /// Returns the name of the player at a seat, or an empty string for an empty seat.
    /// </summary>
    private string GetPlayersName(eTablePosition eTablePosition)
    {
        var player = Game.Players.Find(p => p.Position == eTablePosition);

        return player != null ? player.Name : string.Empty;
    }

    /// <summary>
    /// Passes with Weiter: the tip and result panels close and every bidding button hides.
    /// BetNextPlayer also calls this automatically when the human has already passed.
    /// </summary>
    public void OnBetSkip()
    {
        HideTipArea();
        PlayEndArea.SetActive(false);

        BetArea.SetActive(false);
        ButtonPasse.SetActive(false);
        ButtonSkip.SetActive(false);

        ButtonPlay.gameObject.SetActive(false);
        ButtonRufspiel.SetActive(false);
        ButtonWenz.SetActive(false);
        ButtonGeier.SetActive(false);
        ButtonSolo.SetActive(false);

        PlaceHumanBet(ePlayTyp.Weiter);
    }

    /// <summary>
    /// Passe behaves exactly like Weiter.
    /// </summary>
    public void OnBetPasse()
    {
        OnBetSkip();
    }

    /// <summary>
    /// The human wants to play. With no bid yet, or when the human holds a Spielen bid, the
    /// Rufspiel choice is offered; Wenz and Geier appear if allowed and not yet bid; Solo always
    /// appears. The bet placed is Spielen if nobody has bid yet, otherwise AuchSpielen.
    /// </summary>
    public void OnBetPlay()
    {
        HideTipArea();
        ButtonPasse.SetActive(false);
        ButtonSkip.SetActive(false);
        ButtonPlay.gameObject.SetActive(false);
        PlayEndArea.SetActive(false);

        var options = Play.PlayOptions.GetAllowedPlayTyps(_humanPlayer);
        ButtonPlay.interactable = false;
        if (Play.PlayTyp == ePlayTyp.Weiter || (Play.PlayTyp == ePlayTyp.Spielen && Play.PlayOptions.HighestBetPlayer.RealPlayer))
        {
            ButtonRufspiel.GetComponent<Button>().interactable = true;
            ButtonRufspiel.SetActive(true);
        }

        if (Play.PlayTyp != ePlayTyp.Wenz && Play.PlayTyp != ePlayTyp.Solo && Play.PlayTyp != ePlayTyp.Geier && options.Contains(ePlayTyp.Wenz))
        {
            ButtonWenz.GetComponent<Button>().interactable = true;
            ButtonWenz.SetActive(true);
            if (_useGeier)
            {
                ButtonGeier.GetComponent<Button>().interactable = true;
                ButtonGeier.SetActive(true);
            }
        }

        ButtonSolo.SetActive(true);
        ButtonSolo.GetComponent<Button>().interactable = true;
        HideTipArea();
        BetArea.SetActive(false);

        if (Play.PlayTyp != ePlayTyp.Weiter)
        {
            ButtonRufspiel.SetActive(false);
            ButtonPasse.SetActive(true);
            PlaceHumanBet(ePlayTyp.AuchSpielen);
            return;
        }

        PlaceHumanBet(ePlayTyp.Spielen);
    }

    /// <summary>
    /// Places the Rufspiel category and offers Eichel, Grün and Schelln, each clickable only if the
    /// matching called type is allowed. No Herz button is shown.
    /// </summary>
    public void OnBetPlayRufspiel()
    {
        HideTipArea();
        PlaceHumanBet(ePlayTyp.Rufspiel);

        var options = Play.PlayOptions.GetAllowedPlayTyps(_humanPlayer);
        ButtonEichel.SetActive(true);
        ButtonGrün.SetActive(true);
        ButtonSchelln.SetActive(true);

        ButtonEichel.GetComponent<Button>().interactable = options.Contains(ePlayTyp.MitDerAlten);
        ButtonGrün.GetComponent<Button>().interactable = options.Contains(ePlayTyp.MitDerBlauen);
        ButtonSchelln.GetComponent<Button>().interactable = options.Contains(ePlayTyp.MitDerSchellen);
        ButtonDeutscherWenz.gameObject.SetActive(false);
        toggleDu.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns the colour button code into the final play type: 4 Eichel, 3 Grün, 2 Herz, 1 Schellen,
    /// anything else none, which the Deutscher cases use. The human's earlier category decides the
    /// family, and the Du toggle picks the variant.
    /// </summary>
    public void OnBetPlayFarbe(int color)
    {
        HideTipArea();
        BetArea.SetActive(false);

        var ecolor = eCardColor.none;
        if (color == 4)
        {
            ecolor = eCardColor.Eichel;
        }

        if (color == 3)
        {
            ecolor = eCardColor.Grün;
        }

        if (color == 2)
        {
            ecolor = eCardColor.Herz;
        }

        if (color == 1)
        {
            ecolor = eCardColor.Schellen;
        }

        var playtype = ePlayTyp.Weiter;

        var type = Play.PlayOptions.GetPlayersBet(_humanPlayer);
        if (type == ePlayTyp.Rufspiel)
        {
            switch (ecolor)
            {
                case eCardColor.Eichel:
                    playtype = ePlayTyp.MitDerAlten;
                    break;
                case eCardColor.Grün:
                    playtype = ePlayTyp.MitDerBlauen;
                    break;
                case eCardColor.Herz:
                    break;
                case eCardColor.Schellen:
                    playtype = ePlayTyp.MitDerSchellen;
                    break;
            }
        }

        // Example: an earlier bet of Solo, colour 4 and the Du toggle on give EichelSoloDu.
        if (type == ePlayTyp.Solo || type == ePlayTyp.SoloDu || type == ePlayTyp.AuchSpielenSolo || type == ePlayTyp.AuchSpielenSoloDu)
        {
            switch (ecolor)
            {
                case eCardColor.Eichel:
                    playtype = toggleDu.isOn ? ePlayTyp.EichelSoloDu : ePlayTyp.EichelSolo;
                    break;
                case eCardColor.Grün:
                    playtype = toggleDu.isOn ? ePlayTyp.GrünSoloDu : ePlayTyp.GrünSolo;
                    break;
                case eCardColor.Herz:
                    playtype = toggleDu.isOn ? ePlayTyp.HerzSoloDu : ePlayTyp.HerzSolo;
                    break;
                case eCardColor.Schellen:
                    playtype = toggleDu.isOn ? ePlayTyp.SchellenSoloDu : ePlayTyp.SchellenSolo;
                    break;
            }
        }

        if (type == ePlayTyp.Wenz || type == ePlayTyp.WenzDu || type == ePlayTyp.AuchSpielenWenz || type == ePlayTyp.AuchSpielenWenzDu)
        {
            switch (ecolor)
            {
                case eCardColor.none:
                    playtype = toggleDu.isOn ? ePlayTyp.DeutscherWenzDu : ePlayTyp.DeutscherWenz;
                    break;

                case eCardColor.Eichel:
                    playtype = toggleDu.isOn ? ePlayTyp.EichelWenzDu : ePlayTyp.EichelWenz;
                    break;

                case eCardColor.Grün:
                    playtype = toggleDu.isOn ? ePlayTyp.GrünWenzDu : ePlayTyp.GrünWenz;
                    break;
                case eCardColor.Herz:
                    playtype = toggleDu.isOn ? ePlayTyp.HerzWenzDu : ePlayTyp.HerzWenz;
                    break;

                case eCardColor.Schellen:
                    playtype = toggleDu.isOn ? ePlayTyp.SchellenWenzDu : ePlayTyp.SchellenWenz;
                    break;
            }
        }

        if (type == ePlayTyp.Geier || type == ePlayTyp.GeierDu || type == ePlayTyp.AuchSpielenGeier || type == ePlayTyp.AuchSpielenGeierDu)
        {
            switch (ecolor)
            {
                case eCardColor.none:
                    playtype = toggleDu.isOn ? ePlayTyp.DeutscherGeierDu : ePlayTyp.DeutscherGeier;
                    break;

                case eCardColor.Eichel:
                    playtype = toggleDu.isOn ? ePlayTyp.EichelGeierDu : ePlayTyp.EichelGeier;
                    break;

                case eCardColor.Grün:
                    playtype = toggleDu.isOn ? ePlayTyp.GrünGeierDu : ePlayTyp.GrünGeier;
                    break;
                case eCardColor.Herz:
                    playtype = toggleDu.isOn ? ePlayTyp.HerzGeierDu : ePlayTyp.HerzGeier;
                    break;

                case eCardColor.Schellen:
                    playtype = toggleDu.isOn ? ePlayTyp.SchellenGeierDu : ePlayTyp.SchellenGeier;
                    break;
            }
        }

        // The bet is placed only if the human already holds the highest bet or the new type ranks
        // above the current one according to PlayTypeHelper.Greater.
        if (Play.PlayOptions.HighestBetPlayer.RealPlayer || PlayTypeHelper.Greater(playtype, Play.PlayTyp))
        {
            PlaceHumanBet(playtype);
        }
    }

    /// <summary>
    /// The shared Deutscher button bets Deutscher Wenz during a Wenz and Deutscher Geier otherwise,
    /// each in its Du form when the toggle is on.
    /// </summary>
    public void OnBetPlayDeutscherWenz()
    {
        HideTipArea();
        BetArea.SetActive(false);

        if (Play.IsWenz())
        {
            PlaceHumanBet(toggleDu.isOn ? ePlayTyp.DeutscherWenzDu : ePlayTyp.DeutscherWenz);
        }
        else
        {
            PlaceHumanBet(toggleDu.isOn ? ePlayTyp.DeutscherGeierDu : ePlayTyp.DeutscherGeier);
        }
    }

    /// <summary>
    /// As highest bettor, the human gets the four colour buttons (each clickable if allowed) and
    /// the Deutscher button, and the Wenz category is bet. When competing with a computer's bid, an
    /// AuchSpielen Wenz bet is placed instead.
    /// </summary>
    public void OnBetPlayWenz()
    {
        HideTipArea();
        toggleDu.gameObject.SetActive(true);

        if (Play.PlayOptions.HighestBetPlayer.RealPlayer)
        {
            var options = Play.PlayOptions.GetAllowedPlayTyps(_humanPlayer);

            ButtonEichel.GetComponent<Button>().interactable = options.Contains(ePlayTyp.EichelWenz);
            ButtonGrün.GetComponent<Button>().interactable = options.Contains(ePlayTyp.GrünWenz);
            ButtonSchelln.GetComponent<Button>().interactable = options.Contains(ePlayTyp.SchellenWenz);
            ButtonHerz.GetComponent<Button>().interactable = options.Contains(ePlayTyp.HerzWenz);

            ButtonEichel.SetActive(true);
            ButtonGrün.SetActive(true);
            ButtonSchelln.SetActive(true);
            ButtonHerz.SetActive(true);
            ButtonDeutscherWenz.gameObject.SetActive(true);
            TextButtonDeutscherWenz.text = PlayTypeHelper.GetDesc(ePlayTyp.DeutscherWenz);

            PlaceHumanBet(toggleDu.isOn ? ePlayTyp.WenzDu : ePlayTyp.Wenz);
        }
        else
        {
            // Ich möchte auch spielen
            if (Play.PlayTyp >= ePlayTyp.AuchSpielen)
            {
                if (Play.PlayTyp == ePlayTyp.AuchSpielen)
                {
                    PlaceHumanBet(toggleDu.isOn ? ePlayTyp.AuchSpielenWenzDu : ePlayTyp.AuchSpielenWenz);
                }

                // With Du on, any plain AuchSpielen category bid is raised to AuchSpielenWenzDu.
                if (toggleDu.isOn)
                {
                    if (Play.PlayTyp == ePlayTyp.AuchSpielenGeier ||
                        Play.PlayTyp == ePlayTyp.AuchSpielenWenz ||
                        Play.PlayTyp == ePlayTyp.AuchSpielenSolo)
                    {
                        PlaceHumanBet(ePlayTyp.AuchSpielenWenzDu);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same flow as OnBetPlayWenz for Geier. The shared Deutscher button is relabelled as Deutscher
    /// Geier.
    /// </summary>
    public void OnBetPlayGeier()
    {
        HideTipArea();
        toggleDu.gameObject.SetActive(true);

        if (Play.PlayOptions.HighestBetPlayer.RealPlayer)
        {
            var options = Play.PlayOptions.GetAllowedPlayTyps(_humanPlayer);

            ButtonEichel.GetComponent<Button>().interactable = options.Contains(ePlayTyp.EichelGeier);
            ButtonGrün.GetComponent<Button>().interactable = options.Contains(ePlayTyp.GrünGeier);
            ButtonSchelln.GetComponent<Button>().interactable = options.Contains(ePlayTyp.SchellenGeier);
            ButtonHerz.GetComponent<Button>().interactable = options.Contains(ePlayTyp.HerzGeier);

            ButtonEichel.SetActive(true);
            ButtonGrün.SetActive(true);
            ButtonSchelln.SetActive(true);
            ButtonHerz.SetActive(true);
            ButtonDeutscherWenz.gameObject.SetActive(true);
            TextButtonDeutscherWenz.text = PlayTypeHelper.GetDesc(ePlayTyp.DeutscherGeier);

            PlaceHumanBet(toggleDu.isOn ? ePlayTyp.GeierDu : ePlayTyp.Geier);
        }
        else
        {
            // Ich möchte auch spielen
            if (Play.PlayTyp >= ePlayTyp.AuchSpielen)
            {
                if (Play.PlayTyp == ePlayTyp.AuchSpielen)
                {
                    PlaceHumanBet(toggleDu.isOn ? ePlayTyp.AuchSpielenGeierDu : ePlayTyp.AuchSpielenGeier);
                }

                if (toggleDu.isOn)
                {
                    if (Play.PlayTyp == ePlayTyp.AuchSpielenGeier ||
                        Play.PlayTyp == ePlayTyp.AuchSpielenWenz ||
                        Play.PlayTyp == ePlayTyp.AuchSpielenSolo)
                    {
                        PlaceHumanBet(ePlayTyp.AuchSpielenGeierDu);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same flow for Solo, but the Deutscher button is hidden. A competing bid becomes
    /// AuchSpielenSolo, or its Du form when the toggle is on.
    /// </summary>
    public void OnBetPlaySolo()
    {
        HideTipArea();
        toggleDu.gameObject.SetActive(true);

        if (Play.PlayOptions.HighestBetPlayer.RealPlayer)
        {
            var options = Play.PlayOptions.GetAllowedPlayTyps(_humanPlayer);

            ButtonEichel.GetComponent<Button>().interactable = options.Contains(ePlayTyp.EichelSolo);
            ButtonGrün.GetComponent<Button>().interactable = options.Contains(ePlayTyp.GrünSolo);
            ButtonSchelln.GetComponent<Button>().interactable = options.Contains(ePlayTyp.SchellenSolo);
            ButtonHerz.GetComponent<Button>().interactable = options.Contains(ePlayTyp.HerzSolo);

            ButtonEichel.SetActive(true);
            ButtonGrün.SetActive(true);
            ButtonSchelln.SetActive(true);
            ButtonHerz.SetActive(true);

            ButtonDeutscherWenz.gameObject.SetActive(false);
            PlaceHumanBet(toggleDu.isOn ? ePlayTyp.SoloDu : ePlayTyp.Solo);
        }
        else
        {
            // Ich möchte auch spielen
            if (Play.PlayTyp >= ePlayTyp.AuchSpielen)
            {
                if (Play.PlayTyp == ePlayTyp.AuchSpielen ||
                    Play.PlayTyp == ePlayTyp.AuchSpielenGeier ||
                    Play.PlayTyp == ePlayTyp.AuchSpielenWenz)
                {
                    PlaceHumanBet(toggleDu.isOn ? ePlayTyp.AuchSpielenSoloDu : ePlayTyp.AuchSpielenSolo);
                }

                if (toggleDu.isOn)
                {
                    // With Du on, an AuchSpielen Du bid of another category or a plain
                    // AuchSpielenSolo is raised to AuchSpielenSoloDu.
                    if (Play.PlayTyp == ePlayTyp.AuchSpielenGeierDu ||
                        Play.PlayTyp == ePlayTyp.AuchSpielenWenzDu ||
                        Play.PlayTyp == ePlayTyp.AuchSpielenSolo)
                    {
                        PlaceHumanBet(ePlayTyp.AuchSpielenSoloDu);
                    }
                }
            }
        }
    }

    #region BT Callback
    /// <summary>
    /// Finds the BTController in the scene on every call and returns its write result. The `all`
    /// argument is not passed on.
    /// </summary>
    private bool BtWrite(bool all, string text)
    {
        return FindObjectOfType<BTController>().BtWrite(text);
    }

    /// <summary>
    /// Bluetooth errors and status messages are logged and shown on the network overlay.
    /// </summary>
    public void OnBTFailure(string error)
    {
        Debug.Log(error);
        NetworkArea.SetActive(true);
        NetworkAreaInfoText.text = error;
    }

    public void OnBTInformation(string information)
    {
        Debug.Log(information);
        NetworkArea.SetActive(true);
        NetworkAreaInfoText.text = information;
    }

    /// <summary>
    /// Dispatches one received Bluetooth message by its first '^' field; the remaining fields are
    /// positional arguments. Names not listed here are ignored, and an argument containing '^'
    /// would shift the following fields.
    /// </summary>
    public void GameControllerOnBTRead(string info)
    {
        Debug.Log(info);
        var functions = info.Split('^');

        if (functions[0].Equals("RPC_OnNewPlay_Card"))
        {
            RPC_OnNewPlay_Card(functions[1]);
        }
        if (functions[0].Equals("RPC_StartBet"))
        {
            RPC_StartBet(functions[1]);
        }
        if (functions[0].Equals("RPC_BetSet"))
        {
            RPC_BetSet(functions[1], functions[2]);
        }
        if (functions[0].Equals("RPC_PlayerSwitched"))
        {
            RPC_PlayerSwitched(functions[1]);
        }
        if (functions[0].Equals("RPC_AddPlayers"))
        {
            RPC_AddPlayers(functions[1]);
        }
        if (functions[0].Equals("RPC_NetworkPlayStarted"))
        {
            RPC_NetworkPlayStarted(functions[1]);
        }
        if (functions[0].Equals("RPC_OnNewPlay"))
        {
            RPC_OnNewPlay(functions[1]);
        }
        if (functions[0].Equals("RPC_CardPlayed"))
        {
            RPC_CardPlayed(functions[1], functions[2], functions[3]);
        }
        if (functions[0].Equals("RPC_StartPlay"))
        {
            RPC_StartPlay();
        }
        if (functions[0].Equals("RPC_PlayerLettering"))
        {
            RPC_PlayerLettering(functions[1], functions[2]);
        }
        if (functions[0].Equals("RPC_Kontra"))
        {
            RPC_Kontra(functions[1], functions[2]);
        }
        if (functions[0].Equals("RPC_Knocking"))
        {
            RPC_Knocking(functions[1], functions[2]);
        }
        if (functions[0].Equals("RPC_NewRound"))
        {
            RPC_NewRound();
        }
    }

    /// <summary>
    /// Shows a generic disconnect text, replaced by the named message when the lost connection
    /// belongs to a known network player.
    /// </summary>
    public void OnPlayerDisconnected(NetworkPlayer player)
    {
        Debug.Log($"player left {player}\r\n");
        NetworkAreaInfoText.text = language.GetString(language.Languageid.NetworkError1);

        foreach (var kv in GameUserInfo.NetworkPlayers)
        {
            if (kv.Value.NetworkId == player)
            {
                NetworkAreaInfoText.text = string.Format(language.GetString(language.Languageid.NetworkError2), kv.Value.Name);
            }
        }
        NetworkArea.SetActive(true);
    }

    /// <summary>
    /// Shows a received picture at a seat after 0.1 s. The 2×2 texture is only a starting size;
    /// empty or unreadable data leaves the seat unchanged, and the bottom seat is not handled.
    /// </summary>
    private IEnumerator LoadPicture(eTablePosition position, int width, int height, byte[] picture)
    {
        yield return new WaitForSeconds(0.1f);
        // LoadImage resizes the texture to the dimensions of the image data
        var texture = new Texture2D(2, 2);
        if (picture == null || !texture.LoadImage(picture))
        {
            yield break;
        }
        switch (position)
        {
            case eTablePosition.top:
                ImageTop.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0), 100f);
                ImageTop.gameObject.SetActive(true);
                break;
            case eTablePosition.left:
                ImageLeft.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0), 100f);
                ImageLeft.gameObject.SetActive(true);
                break;
            case eTablePosition.right:
                ImageRight.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0), 100f);
                ImageRight.gameObject.SetActive(true);
                break;
        }
    }

    #endregion
}
