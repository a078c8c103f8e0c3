using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// A second device: the host program, opened at a scene by the launcher tests/Try, in its own
/// process, with its own prefs file, fed typed lines. The test process is the other device.
/// </summary>
public sealed class Peer : IDisposable
{
    private readonly Process _process;
    private readonly List<string> _output = new List<string>();
    private readonly string _prefs = Path.GetTempFileName();

    /// <summary>The peer device's stored prefs.</summary>
    public string Prefs { get { return File.ReadAllText(_prefs); } }

    public Peer(int scene, string playerName, params string[] settings)
    {
        File.WriteAllText(_prefs, "s\tPlayerName\t" + playerName + "\n");
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "try.dll") + " " + scene)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false
        };
        start.Environment["SCHAFKOPF_PREFS"] = _prefs;
        start.Environment["SCHAFKOPF_DEVICE_ID"] = playerName;
        start.Environment["SCHAFKOPF_SPEED"] = "2";
        foreach (var s in settings) start.Environment[s.Split('=')[0]] = s.Substring(s.IndexOf('=') + 1);
        _process = Process.Start(start);
        _process.OutputDataReceived += (o, e) => { lock (_output) _output.Add(e.Data ?? string.Empty); };
        _process.BeginOutputReadLine();
    }

    public void Type(params string[] lines)
    {
        foreach (var line in lines) _process.StandardInput.WriteLine(line);
        _process.StandardInput.Flush();
    }

    /// <summary>The last printed line that starts with the prefix, once one is there.</summary>
    public string Line(string prefix, Func<string, bool> until = null, int seconds = 60)
    {
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            lock (_output)
            {
                var line = _output.LastOrDefault(l => l.StartsWith(prefix));
                if (line != null && (until == null || until(line))) return line.Substring(prefix.Length);
            }
            Thread.Sleep(20);
        }
        return null;
    }

    /// <summary>Runs this device's frames until the condition holds, while the peer runs on.</summary>
    public static bool Until(Func<bool> condition, int seconds = 60)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            Engine.Frame();
            Thread.Sleep(10);
        }
        return true;
    }

    public void Dispose()
    {
        if (!_process.HasExited) _process.Kill();
        _process.WaitForExit();
        File.Delete(_prefs);
        Network.Disconnect();
    }
}
