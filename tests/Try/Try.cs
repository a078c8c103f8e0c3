// Opens a given scene of the game for tries and tests, behind the start menu's demo check; not the
// program's start. Usage: try SCENE [--prefs FILE] (1 table, 2 options, 3 online, 4 Bluetooth, 5 LAN).
using System.Linq;

public static class Try
{
    public static int Main(string[] args)
    {
        return Program.Run(int.Parse(args[0]), args.Skip(1).ToArray());
    }
}
