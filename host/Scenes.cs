// Builds each scene's objects in code, as Unity would load them from the scene files (which do not
// exist): one object per public field of the scene's controller, blank sprites for the art, and the
// buttons wired to the controller's public handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build takes a scene number. Each builder adds the scene's controller, fills its public fields
/// with blank objects, parents and hides them as the scene needs, and records the buttons it wires
/// in Wires. Program reads Wires to press the buttons and to list them.
/// </summary>
public static class Scenes
{
    /// <summary>A button wired to a controller's handler, with the argument it passes.</summary>
    public class Wire
    {
        public Button Button;
        public string Handler;
        public string Argument;
    }

    /// <summary>
    /// The list is shared across scene loads. Build drops the wires whose button has been
    /// destroyed, which in Unity compares equal to null.
    /// </summary>
    public static readonly List<Wire> Wires = new List<Wire>();

    /// <summary>The argument typed for a handler whose button has none of its own.</summary>
    public static string TypedArgument;

    /// <summary>
    /// These are public methods that BindTheRest must not turn into buttons. Names starting with
    /// "OnBT", methods with a return value and methods with more than one parameter are left out as
    /// well.
    /// </summary>
    private static readonly string[] NotHandlers =
        { "Update", "OnDestroy", "OnPlayerDisconnected", "OpenImage", "BtWrite", "GameControllerOnBTRead", "SwitchToGameScene" };

    public static void Build(int scene)
    {
        Wires.RemoveAll(w => w.Button == null);
        // Scene numbers outside 0 to 5 build nothing.
        switch (scene)
        {
            case 0: StartMenu(); break;
            case 1: Table(); break;
            case 2: Options(); break;
            case 3: Lobby<OnlineController>(); break;
            case 4: Bluetooth(); break;
            case 5: Lobby<LANController>(); break;
        }
    }

    private static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    private static Sprite Blank(string name)
    {
        // Each blank is a 1×1 texture with its pivot at the corner and 100 pixels per unit. Only
        // the name tells blanks apart, and card names rely on that.
        var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0, 0), 100f);
        sprite.name = name;
        return sprite;
    }

    private static Text Label(GameObject parent, string text)
    {
        // The caption is a child object named after its parent plus "Text", which is where Program
        // looks for captions with GetComponentInChildren.
        var label = Make(parent.name + "Text", parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>One blank object per public field of the controller, of the field's type.</summary>
    private static void Fill(MonoBehaviour controller, Dictionary<string, int> lengths)
    {
        // DeclaredOnly limits this to the controller's own fields. Arrays are always replaced,
        // with the length from lengths, or 0 when the field is not listed; elements are named
        // after the field plus an index, e.g. TableSlots0 to TableSlots3. Other fields are filled
        // only when null, so values the component set itself stay.
        foreach (var f in controller.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            var type = f.FieldType;
            if (type.IsArray)
            {
                var n = lengths.TryGetValue(f.Name, out var length) ? length : 0;
                var array = Array.CreateInstance(type.GetElementType(), n);
                for (var i = 0; i < n; i++) array.SetValue(Blank(type.GetElementType(), f.Name + i), i);
                f.SetValue(controller, array);
            }
            else if (f.GetValue(controller) == null)
            {
                f.SetValue(controller, Blank(type, f.Name));
            }
        }
    }

    private static object Blank(Type type, string name)
    {
        // A Sprite, a GameObject, or a component on a new object named after the field; any other
        // type gives null, which leaves the field unset.
        if (type == typeof(Sprite)) return Blank(name);
        if (type == typeof(GameObject)) return Make(name);
        if (typeof(Component).IsAssignableFrom(type)) return Make(name).AddComponent(type);
        return null;
    }

    private static GameObject Field(MonoBehaviour controller, string name)
    {
        // This is meant only for fields holding a GameObject or a Component; for a component it
        // returns the object that carries it.
        var value = controller.GetType().GetField(name).GetValue(controller);
        return value as GameObject ?? ((Component)value).gameObject;
    }

    private static void Under(MonoBehaviour controller, string parent, params string[] children)
    {
        foreach (var child in children) Field(controller, child).transform.parent = Field(controller, parent).transform;
    }

    private static void Hide(MonoBehaviour controller, params string[] names)
    {
        // Hidden objects and all their children are skipped by Find, Show and Usable.
        foreach (var name in names) Field(controller, name).SetActive(false);
    }

    /// <summary>Wires the button on the object to the controller's handler, as the editor does.</summary>
    private static void Bind(GameObject go, MonoBehaviour controller, string handler, string argument = null)
    {
        // An existing Button is reused, so binding an object that already has one adds a listener
        // to the same button.
        var button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
        var wire = new Wire { Button = button, Handler = handler, Argument = argument };
        Wires.Add(wire);
        // The listener reads wire.Argument when clicked and falls back to TypedArgument, which
        // Program.Click sets just before pressing.
        button.onClick.AddListener(() => Invoke(controller, handler, wire.Argument ?? TypedArgument));
    }

    private static void Invoke(MonoBehaviour controller, string handler, string argument)
    {
        // The handler is looked up by name on every click. With one parameter, the string argument
        // is converted to that parameter's type with the invariant culture, e.g. "2" becomes 2 for
        // an int parameter. Only exceptions thrown inside the handler are caught and printed; a
        // failed conversion happens outside the try.
        var method = controller.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance);
        var parameters = method.GetParameters();
        var args = parameters.Length == 0 ? new object[0]
            : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
        try
        {
            method.Invoke(controller, args);
        }
        catch (TargetInvocationException ex)
        {
            Console.Error.WriteLine(ex.InnerException);
        }
    }

    /// <summary>A plain button for each public handler that no field's button carries.</summary>
    private static void BindTheRest(MonoBehaviour controller)
    {
        // Must run after a scene's own bindings, since a handler that already has a live wire is
        // skipped. Each added button is captioned with its handler's name, a caption that Show
        // does not repeat.
        foreach (var m in controller.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (m.ReturnType != typeof(void) || m.GetParameters().Length > 1 || NotHandlers.Contains(m.Name)
                || m.Name.StartsWith("OnBT") || Wires.Any(w => w.Button != null && w.Handler == m.Name)) continue;
            var go = Make(m.Name);
            Bind(go, controller, m.Name);
            Label(go, m.Name);
        }
    }

    private static void StartMenu()
    {
        // The buttons that open another scene carry the tag the demo check switches; their captions
        // follow the language. They come first, so that a caption's Start reads the stored or the
        // system language before StartController.Start writes its texts in it.
        var captions = new[]
        {
            new[] { "OnButtonStartGame", "Spiel starten", "Start game", "Spuin" },
            new[] { "OnButtonStartGameOnline", "Online spielen", "Play online", "Online spuin" },
            new[] { "OnButtonStartGameBT", "Bluetooth", "Bluetooth", "Bluetooth" },
            new[] { "OnButtonStartGameLocal", "Im WLAN spielen", "Play in the LAN", "Im WLAN spuin" },
            new[] { "OnButtonOptions", "Einstellungen", "Options", "Eistellunga" }
        };
        var buttons = new List<GameObject>();
        foreach (var c in captions)
        {
            // The object is named after the handler, so Bind below can pass go.name as the
            // handler.
            var go = Make(c[0]);
            go.tag = "Buttons";
            var label = Label(go, c[1]);
            // The German caption is the starting text; the en and bay texts are set on the
            // language component beside it.
            var translation = label.gameObject.AddComponent<language>();
            translation.en = c[2];
            translation.bay = c[3];
            buttons.Add(go);
        }
        var menu = Make("StartController").AddComponent<StartController>();
        Fill(menu, new Dictionary<string, int>());
        // The four texts are put under the panel, so hiding the panel hides them too.
        Under(menu, "panelDemoVersionInvalid", "textInvalid", "textInvalidConnect", "textInvalidCreatedate", "textInvalidInternalId");
        Hide(menu, "panelDemoVersionInvalid");
        Label(menu.buttonPicture.gameObject, "Bild");
        Bind(menu.buttonPicture.gameObject, menu, "OnButtonPicture");
        // The menu buttons are wired in the order of captions, so a click without an argument
        // matching several buttons finds the first one.
        foreach (var go in buttons) Bind(go, menu, go.name);
        BindTheRest(menu);
    }

    private static void Options()
    {
        var options = Make("OptionsController").AddComponent<OptionsController>();
        // The twelve quick-chat fields match the keys Online_Button1 to Online_Button12 that
        // OptionsController reads and writes.
        Fill(options, new Dictionary<string, int> { { "quickChatTexts", 12 } });
        BindTheRest(options);
    }

    private static void Table()
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        // The cards come first: GameController.Start collects them by their tag.
        var cards = Make("Cards").AddComponent<CardsCreator>();
        // The card template is made an asset and tagged "Card", with a sprite renderer, a 2D
        // collider and the card scripts; CardsCreator gets it as cardPrefab.
        var prefab = Engine.MakeAsset(Make("Card"));
        prefab.tag = "Card";
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<CardController>().cardSpriteBackground = Blank("back");
        prefab.AddComponent<CardAnimator>();
        cards.cardPrefab = prefab;
        // Four suit letters times eight rank letters give 32 blank sprites, named by suit letter
        // then rank letter, from "ea" to "s7".
        cards.cardSprites = (from suit in "eghs" from rank in "azkou987" select Blank("" + suit + rank)).ToArray();

        var go = Make("GameController");
        go.AddComponent<NetworkView>();
        var table = go.AddComponent<GameController>();
        // Arrays not listed here, such as any other sprite array, end up with length 0.
        Fill(table, new Dictionary<string, int>
        {
            { "backgroundSprites", 3 }, { "buttonsDouble", 3 }, { "heads", 11 }, { "TableSlots", 4 },
            { "TableSlotsStich", 4 }, { "sideBarLastRoundSlots", 4 }, { "buttonsOnline", 12 }
        });

        var slot = Engine.MakeAsset(Make("HandSlot"));
        // The order is Bottom, Top, Left, Right, so Vertical is true for the bottom and top hands;
        // e.g. the bottom hand sits at (-2.8, -4). All four share one slot template.
        var hands = new[] { table.HandSlotsBottom, table.HandSlotsTop, table.HandSlotsLeft, table.HandSlotsRight };
        var places = new[] { new Vector3(-2.8f, -4f), new Vector3(-2.8f, 4f), new Vector3(-7f, -2.8f), new Vector3(7f, -2.8f) };
        for (var i = 0; i < 4; i++)
        {
            hands[i].HandSlotVertical = slot;
            hands[i].Vertical = i < 2;
            hands[i].transform.position = places[i];
        }
        var tablePlaces = new[] { new Vector3(-1.5f, 0f), new Vector3(0f, 1.5f), new Vector3(1.5f, 0f), new Vector3(0f, -1.5f) };
        for (var i = 0; i < 4; i++)
        {
            table.TableSlots[i].transform.position = tablePlaces[i];
            // Each Stich slot sits four times as far out as its table slot, e.g. (-6, 0) for the
            // left place.
            table.TableSlotsStich[i].transform.position = tablePlaces[i] * 4f;
        }

        // The bet buttons become children of BetArea, so hiding BetArea below hides them all.
        // ButtonWeiter goes under ButtonSkip in the next call.
        Under(table, "BetArea", "ButtonPlay", "ButtonSkip", "ButtonPasse", "BetAreaPlay", "BetFirstPlayer", "BetHighestBetter",
            "ButtonRufspiel", "ButtonEichel", "ButtonGrün", "ButtonHerz", "ButtonSchelln", "ButtonWenz", "ButtonSolo", "ButtonGeier",
            "ButtonDeutscherWenz", "toggleDu");
        Under(table, "ButtonSkip", "ButtonWeiter");
        Under(table, "letteringLeft", "letteringTextLeft");
        Under(table, "letteringTop", "letteringTextTop");
        Under(table, "letteringRight", "letteringTextRight");
        Under(table, "letteringBottom", "letteringTextBottom");
        Under(table, "PlayEndArea", "textPlayEndWinOrLose", "textPlayEndWinOrLoseMoreInfo", "textPlayEndWinOrLoseMoney",
            "textPlayEndPlayer", "textPlayEndComponent", "textPlayEndStock", "buttonReplay");
        Under(table, "tipArea", "tipText", "tipTextRuleName", "tipCard");
        Under(table, "sidebarPanel", "sidebarPanelPoints");
        Under(table, "sidebarPanelLeft", "buttonMicrophone2s", "buttonMicrophone4s", "buttonMoney");
        Under(table, "NetworkArea", "NetworkAreaInfoText");
        Under(table, "ButtonDeutscherWenz", "TextButtonDeutscherWenz");
        // The last-round slots go under sidebarPanel, so they show and hide with it.
        foreach (var s in table.sideBarLastRoundSlots) s.transform.parent = table.sidebarPanel.transform;
        table.PlayEndArea.AddComponent<Image>();
        table.buttonKnocking.gameObject.AddComponent<Image>();
        table.sidebarPanel.AddComponent<PanelController>();
        table.sidebarPanel.transform.position = new Vector3(6f, 3f);

        // The play-again wire sits on a wrapper under PlayEndArea, with buttonPlayAgain as its
        // child.
        var playAgain = Make("PlayAgain", table.PlayEndArea);
        table.buttonPlayAgain.transform.parent = playAgain.transform;
        Bind(playAgain, table, "OnButtonCreatePlay");
        Bind(table.buttonReplay, table, "OnButtonReplay");
        Bind(table.ButtonPlay.gameObject, table, "OnBetPlay");
        Bind(table.ButtonWeiter, table, "OnBetSkip");
        Bind(table.ButtonPasse, table, "OnBetPasse");
        Bind(table.ButtonRufspiel, table, "OnBetPlayRufspiel");
        // The four colour buttons share one handler and differ only by argument, "4" down to "1".
        Bind(table.ButtonEichel, table, "OnBetPlayFarbe", "4");
        Bind(table.ButtonGrün, table, "OnBetPlayFarbe", "3");
        Bind(table.ButtonHerz, table, "OnBetPlayFarbe", "2");
        Bind(table.ButtonSchelln, table, "OnBetPlayFarbe", "1");
        Bind(table.ButtonWenz, table, "OnBetPlayWenz");
        Bind(table.ButtonSolo, table, "OnBetPlaySolo");
        Bind(table.ButtonGeier, table, "OnBetPlayGeier");
        Bind(table.ButtonDeutscherWenz.gameObject, table, "OnBetPlayDeutscherWenz");
        Bind(table.buttonKontra, table, "OnButtonKontra");
        Bind(table.buttonKnocking.gameObject, table, "OnButtonKnocking");
        Bind(table.buttonTip.gameObject, table, "OnButtonTipArea");
        Bind(table.buttonMoney.gameObject, table, "OnButtonMoneyinfo");
        Bind(table.buttonMicrophone2s.gameObject, table, "OnButtonMicrophone", "2");
        Bind(table.buttonMicrophone4s.gameObject, table, "OnButtonMicrophone", "4");
        Bind(table.buttonShowPanelLeft, table, "OnButtonSidebarPanelLeft");
        // Each quick-chat button passes its own name, Online_Button1 to Online_Button12, the same
        // names the options keys are built from.
        for (var i = 0; i < table.buttonsOnline.Length; i++)
        {
            var quick = Make("Online_Button" + (i + 1), table.sidebarPanelLeft);
            table.buttonsOnline[i].transform.parent = quick.transform;
            Bind(quick, table, "OnButtonMultiplayerText", "Online_Button" + (i + 1));
        }
        var pictures = new[] { table.ImagePlayerShowMaximized, table.ImageLeft, table.ImageTop, table.ImageRight, table.ImagePlayer };
        // The arguments run from -1 for the maximised picture, through 0 to 2 for left, top and
        // right, to 3 for the player.
        for (var i = 0; i < pictures.Length; i++) Bind(pictures[i].gameObject, table, "OnButtonShowPlayerPicture", (i - 1).ToString());

        // Hiding comes after parenting and binding; the children put under these objects above are
        // hidden with them.
        Hide(table, "BetArea", "ButtonPasse", "letteringLeft", "letteringTop", "letteringRight", "letteringBottom",
            "gameObjectDoubledLeft", "gameObjectDoubledTop", "gameObjectDoubledRight", "gameObjectDoubledBotton",
            "PlayEndArea", "buttonKontra", "buttonKnocking", "tipArea", "sidebarPanel", "sidebarPanelLeft",
            "buttonShowPanelLeft", "NetworkArea", "textEndOfRound", "textStockInformation", "ImagePlayerShowMaximized");
        BindTheRest(table);
    }

    private static void Lobby<T>() where T : MonoBehaviour
    {
        // The object is named after the controller type. Only the online lobby also gets
        // PHPMasterServerConnect.
        var go = Make(typeof(T).Name);
        go.AddComponent<NetworkView>();
        if (typeof(T) == typeof(OnlineController)) go.AddComponent<PHPMasterServerConnect>();
        var lobby = go.AddComponent<T>();
        Fill(lobby, new Dictionary<string, int> { { "btnCreate", 3 } });
        var buttons = (Button[])typeof(T).GetField("btnCreate").GetValue(lobby);
        // The three create buttons pass "1" to "3" to StartServer.
        for (var i = 0; i < buttons.Length; i++) Bind(buttons[i].gameObject, lobby, "StartServer", (i + 1).ToString());
        if (lobby is OnlineController online)
        {
            // ServerItem gets a button and an empty caption and is left inactive.
            online.ServerItem.AddComponent<Button>();
            Label(online.ServerItem, string.Empty);
            online.ServerItem.SetActive(false);
        }
        BindTheRest(lobby);
    }

    private static void Bluetooth()
    {
        var bt = Make("BTController").AddComponent<BTController>();
        Fill(bt, new Dictionary<string, int> { { "BlueToothButtons", 2 } });
        Label(bt.ButtonJoinServer.gameObject, string.Empty);
        Bind(bt.ButtonLefft.gameObject, bt, "OnButtonLeft");
        Bind(bt.ButtonRight.gameObject, bt, "OnButtonRight");
        Bind(bt.ButtonJoinServer.gameObject, bt, "OnButtonClick_JoinServer");
        Bind(bt.BlueToothButtons[0].gameObject, bt, "OnButtonStartBTServer", "1");
        Bind(bt.BlueToothButtons[1].gameObject, bt, "OnButtonBTGetBondedDevices");
        // All Bluetooth buttons start not interactable, so Usable rejects them and Show omits them
        // until something enables them.
        foreach (var b in bt.BlueToothButtons.Concat(new[] { bt.ButtonLefft, bt.ButtonRight, bt.ButtonJoinServer })) b.interactable = false;
        BindTheRest(bt);
    }
}
