// Opens a given scene of the game for tries and tests, behind the start menu's demo check; not the
// program's start. Usage: try SCENE [--prefs FILE] (1 table, 2 options, 3 online, 4 Bluetooth, 5 LAN).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Try
{
    public static int Main(string[] args)
    {
        ReadLanguage();
        return Program.Run(int.Parse(args[0]), args.Skip(1).ToArray());
    }

    /// <summary>
    /// In the program the menu's captions read the stored or the system language; here a label kept
    /// into the opened scene does it.
    /// </summary>
    public static void ReadLanguage()
    {
        var label = new GameObject("language");
        label.AddComponent<Text>();
        label.AddComponent<language>();
        Object.DontDestroyOnLoad(label);
    }
}
