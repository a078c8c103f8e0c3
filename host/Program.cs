// The host program: does Unity's part of loading a scene and running its frames, and passes on a
// user's typed lines as input. Usage: host [--prefs FILE]; the program always opens the start menu.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the engine from standard input. Run loads a scene and then turns each typed line into one
/// command through Execute, which acts on the live objects and then steps one frame; between lines
/// the reader thread and Wait keep the game clock moving.
/// </summary>
public static class Program
{
    /// <summary>
    /// The program always starts at scene 0, which Scenes.Build turns into the start menu.
    /// </summary>
    public static int Main(string[] args)
    {
        return Run(0, args);
    }

    /// <summary>Loads the scene and runs its frames on the user's typed lines until the game quits.</summary>
    public static int Run(int scene, string[] args)
    {
        // Only --prefs followed by a file name is accepted. Any other word stops the program with
        // exit code 1 before any scene is loaded.
        for (var i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs") PlayerPrefs.FilePath = args[++i];
            else
            {
                Console.Error.WriteLine("unknown argument " + args[i] + "; usage: host [--prefs FILE]");
                return 1;
            }
        }
        // Scenes.Build is installed as the scene loader before the first load, so loading scene 0
        // builds its objects in code.
        Engine.SceneLoader = Scenes.Build;
        Engine.LoadScene(scene);
        // One frame runs before any input is read, so the scene has been stepped once when the
        // first command arrives.
        Engine.Frame();

        // The lines are read aside, so that the game runs on in the clock's time while the user
        // types; with the setting SCHAFKOPF_SPEED at 0 the clock runs only on 'wait'.
        var lines = new System.Collections.Concurrent.BlockingCollection<string>();
        // The thread is a background thread, so a ReadLine that is still blocked does not keep the
        // process alive after the game quits. At end of input the collection is marked complete,
        // and that ends the loop below.
        new System.Threading.Thread(() =>
        {
            string read;
            while ((read = Console.ReadLine()) != null) lines.Add(read);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        // Each pass handles at most one line. With a positive speed TryTake does not block, and
        // when no line is waiting the clock runs for one frame time. With speed 0 TryTake blocks
        // until a line arrives or input ends.
        while (!Engine.QuitRequested)
        {
            if (lines.TryTake(out var line, Speed > 0 ? 0 : -1))
            {
                // The line is split into at most three words, so the third keeps its inner spaces:
                // "type Field hello world" gives the field "Field" and the text "hello world".
                var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                // Blank lines and lines starting with # are skipped with no echo and no frame.
                if (words.Length == 0 || words[0].StartsWith("#")) continue;
                Console.WriteLine("> " + line.Trim());
                Execute(words);
            }
            else if (lines.IsCompleted) break;
            else Wait(Engine.FrameTime);
        }
        return 0;
    }

    /// <summary>
    /// The speed is read once, with the invariant culture, and is 1 when the variable is unset. At
    /// 0.5 one game second takes two real seconds (see Wait); at 0 no pacing is done.
    /// </summary>
    private static readonly float Speed = float.Parse(Environment.GetEnvironmentVariable("SCHAFKOPF_SPEED") ?? "1", CultureInfo.InvariantCulture);

    /// <summary>A button that a press reaches: active, enabled and interactable.</summary>
    private static bool Usable(Button button)
    {
        // Null-safe, so it can filter the results of GetComponent<Button>() on objects that have
        // no button.
        return button != null && button.IsActive() && button.interactable;
    }

    /// <summary>
    /// Runs one command. wait, show and the help text return at once. Every other command,
    /// including one that only printed an error, is followed by exactly one frame so its effect
    /// settles.
    /// </summary>
    public static void Execute(string[] words)
    {
        var arg = words.Length > 1 ? words[1] : null;
        var rest = words.Length > 2 ? words[2] : null;
        switch (words[0])
        {
            case "wait":
                Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                return;
            case "show":
                Show();
                return;
            case "click":
                Click(arg, rest);
                break;
            case "play":
                // The card is matched by its sprite name, the same name Show lists under "your
                // hand". If the card is still among the hand slots' active children after the
                // drag, the game did not take the play.
                var card = Hand().FirstOrDefault(c => c.spriteRenderer.sprite.name == arg);
                if (card == null) Console.WriteLine("no card " + arg + " in your hand");
                else
                {
                    Drag(card.gameObject, 1f);
                    if (Hand().Contains(card)) Console.WriteLine(arg + " cannot be played now");
                }
                break;
            case "drag":
                var target = Find(arg);
                if (target == null) Console.WriteLine("nothing named " + arg);
                else Drag(target, float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "type":
                var field = Find(arg)?.GetComponent<InputField>();
                if (field == null) Console.WriteLine("no input field " + arg);
                else field.text = rest ?? string.Empty;
                break;
            case "toggle":
                var toggle = Find(arg)?.GetComponent<Toggle>();
                // Any word other than "on" turns the toggle off.
                if (toggle == null || !toggle.IsActive() || !toggle.interactable) Console.WriteLine("no toggle " + arg);
                else toggle.isOn = rest == "on";
                break;
            case "escape":
                Engine.PressKey(KeyCode.Escape);
                break;
            default:
                Console.WriteLine("commands: click NAME [ARG], play CARD, drag NAME DY, type FIELD TEXT, toggle FIELD on|off, escape, wait SECONDS, show");
                return;
        }
        Engine.Frame();
    }

    /// <summary>
    /// Runs the game clock on, paced to the real clock times the setting SCHAFKOPF_SPEED (1 by
    /// default; 0 runs the frames as fast as they go).
    /// </summary>
    private static void Wait(float seconds)
    {
        // After each frame, ahead is the game time gone by, divided by the speed, minus the real
        // time gone by. Example: at speed 1, if 0.5 game seconds pass in 0.3 real seconds, the
        // loop sleeps 0.2 s. At speed 0 there is never a sleep.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        var start = Time.time;
        // The small tolerance absorbs float drift in Time.time. With 0.1 s frames, "wait 0.3"
        // stops after three frames even if the sum comes out at 0.29999.
        while (Time.time < start + seconds - 1e-4f && !Engine.QuitRequested)
        {
            Engine.Frame();
            var ahead = Speed > 0 ? (Time.time - start) / Speed - clock.Elapsed.TotalSeconds : 0;
            if (ahead > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ahead));
        }
    }

    private static GameObject Find(string name)
    {
        // Returns the first active object of that name in LiveObjects order; inactive objects of
        // the same name are passed over.
        return Engine.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    /// <summary>Presses the button wired to the handler, or else the one of that name or caption.</summary>
    private static void Click(string handler, string argument)
    {
        // A wire matches when its button is usable, its handler is the given word, and either side
        // has no argument. So "click OnBetPlayFarbe" presses the first usable colour button, while
        // "click OnBetPlayFarbe 2" presses only the one wired with "2".
        var wire = Scenes.Wires.FirstOrDefault(w => Usable(w.Button) && w.Handler == handler && (w.Argument == null || argument == null || w.Argument == argument));
        if (wire != null)
        {
            // TypedArgument is set before the press so that a wire without its own argument hands
            // the typed one to the handler. It is not reset afterwards.
            Scenes.TypedArgument = argument;
            wire.Button.onClick.Invoke();
            return;
        }
        // Otherwise the first usable button is taken whose object has the given name or whose
        // child caption contains the words. "click Start game" arrives as handler "Start" and
        // argument "game" and matches a caption containing "Start game".
        var button = Engine.LiveObjects().Select(g => g.GetComponent<Button>())
            .FirstOrDefault(b => Usable(b) && (b.name == handler ||
                (b.GetComponentInChildren<Text>()?.text ?? string.Empty).Contains(handler + (argument == null ? string.Empty : " " + argument))));
        if (button != null) button.onClick.Invoke();
        else Console.WriteLine(handler + ": no such button to press now");
    }

    /// <summary>Presses the pointer on the object, moves it up by dy and lets go.</summary>
    private static void Drag(GameObject target, float dy)
    {
        // The pointer is placed on the object's world position. A frame runs after the press and
        // after the move, so the object can follow the pointer. The frame after the release comes
        // from Execute.
        Input.mousePosition = target.transform.position;
        target.SendMessage("OnMouseDown");
        Engine.Frame();
        Input.mousePosition = Input.mousePosition + new Vector3(0f, dy);
        Engine.Frame();
        target.SendMessage("OnMouseUp");
    }

    private static IEnumerable<CardController> Cards(IEnumerable<GameObject> slots)
    {
        // Collects the direct children of every slot that carry a CardController and are active in
        // the hierarchy; deeper descendants are not searched.
        return slots.SelectMany(s => Enumerable.Range(0, s.transform.childCount).Select(i => s.transform.GetChild(i)))
            .Select(t => t.GetComponent<CardController>()).Where(c => c != null && c.gameObject.activeInHierarchy);
    }

    private static IEnumerable<CardController> Hand()
    {
        var table = UnityEngine.Object.FindObjectOfType<GameController>();
        // Outside the table scene there is no GameController, so the hand is empty.
        return table == null ? new CardController[0] : Cards(table.HandSlotsBottom.slots);
    }

    private static string Names(IEnumerable<CardController> cards)
    {
        // A card without a sprite contributes a null name. An empty list prints as "-".
        var names = cards.Select(c => c.spriteRenderer.sprite?.name).ToList();
        return names.Count == 0 ? "-" : string.Join(" ", names);
    }

    /// <summary>A text's colour where it marks something: the player to move, a won or lost play.</summary>
    private static string Marked(Color color)
    {
        // Only exact pure cyan, red and green count; any other colour, even a near one, gives an
        // empty string.
        if (color.r == 0f && color.g == 1f && color.b == 1f) return " (cyan)";
        if (color.r == 1f && color.g == 0f && color.b == 0f) return " (red)";
        return color.r == 0f && color.g == 1f && color.b == 0f ? " (green)" : string.Empty;
    }

    /// <summary>Prints the screen: the active objects with their texts, and the cards.</summary>
    public static void Show()
    {
        Console.WriteLine("== scene " + Engine.LoadedScene + ", time " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + " s ==");
        foreach (var go in Engine.LiveObjects().Where(g => g.activeInHierarchy))
        {
            // An object with no behaviour, no sprite renderer and no "Slot" in its name is printed
            // as a bare bracketed name, so plain containers still show in the tree.
            if (go.GetComponent<Behaviour>() == null && go.GetComponent<SpriteRenderer>() == null && !go.name.Contains("Slot"))
                Console.WriteLine("  [" + go.name + "]");
            var text = go.GetComponent<Text>();
            // A text equal to its parent's name is skipped. That is the case for the captions
            // BindTheRest gives, whose buttons are already listed under "buttons".
            if (text != null && text.text != string.Empty && text.text != go.transform.parent?.name)
                Console.WriteLine("  " + go.name + ": " + text.text.Replace("\r\n", " / ").Replace("\n", " / ") + Marked(text.color));
            var input = go.GetComponent<InputField>();
            if (input != null) Console.WriteLine("  " + go.name + ": [" + input.text + "]");
            var toggle = go.GetComponent<Toggle>();
            if (toggle != null) Console.WriteLine("  " + go.name + ": " + (toggle.isOn ? "[x]" : "[ ]") + (toggle.interactable ? string.Empty : " (locked)"));
            var image = go.GetComponent<Image>();
            if (image != null && image.sprite != null)
                Console.WriteLine("  " + go.name + ": picture " + (image.sprite.name != string.Empty ? image.sprite.name
                    : image.sprite.texture.width + "x" + image.sprite.texture.height));
            else if (image != null && Marked(image.color) != string.Empty) Console.WriteLine("  " + go.name + ":" + Marked(image.color));
        }
        // Wired buttons are listed by handler and argument, without duplicates. Usable buttons
        // with no wire follow, shown by their caption in quotes.
        var buttons = Scenes.Wires.Where(w => Usable(w.Button))
            .Select(w => w.Handler + (w.Argument != null ? " " + w.Argument : string.Empty)).Distinct();
        var others = Engine.LiveObjects().Select(g => g.GetComponent<Button>())
            .Where(b => Usable(b) && !Scenes.Wires.Any(w => w.Button == b))
            .Select(b => "\"" + b.GetComponentInChildren<Text>()?.text + "\"");
        Console.WriteLine("  buttons: " + string.Join(", ", buttons.Concat(others)));
        var table = UnityEngine.Object.FindObjectOfType<GameController>();
        if (table == null) return;
        Console.WriteLine("  your hand: " + Names(Hand()));
        // The TableSlots indices 0 to 3 are the left, top, right and bottom places set in
        // Scenes.Table. The other hands use the first three seat names in the order Left, Top,
        // Right.
        var seats = new[] { "left", "top", "right", "you" };
        Console.WriteLine("  table: " + string.Join("  ", seats.Select((s, i) => s + " " + Names(Cards(new[] { table.TableSlots[i] })))));
        Console.WriteLine("  hands: " + string.Join("  ", new[] { table.HandSlotsLeft, table.HandSlotsTop, table.HandSlotsRight }
            .Select((h, i) => seats[i] + " " + Names(Cards(h.slots)))));
        if (table.sidebarPanel.activeSelf) Console.WriteLine("  last trick: " + Names(Cards(table.sideBarLastRoundSlots)));
        if (table.tipArea.activeSelf) Console.WriteLine("  tip card: " + Names(Cards(new[] { table.tipCard })));
    }
}
