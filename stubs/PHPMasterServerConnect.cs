// Stand-in for PHPMasterServerConnect, an outside connector to a PHP master server that can't be
// had here. It asks the master-server stand-in (MasterServer's registry on this machine) for the
// hosts registered for a game type. Only the members that OnlineController calls.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class PHPMasterServerConnect : MonoBehaviour
{
    public string gameType = "Schafkopf";
    public string gameName;

    private HostData[] _hosts;

    public IEnumerator QueryPHPMasterServer(string type)
    {
        try
        {
            _hosts = MasterServer.Hosts(type);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            _hosts = null;
            SendMessage("OnQueryMasterServerFailed");
        }
        yield break;
    }

    public HostData[] PollHostList()
    {
        return _hosts;
    }
}
