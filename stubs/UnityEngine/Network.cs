// Stand-in for Unity's legacy networking (Network, NetworkView, RPC, MasterServer).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method)]
    public class RPC : Attribute { }

    public enum RPCMode { Server = 0, Others = 1, All = 2 }
    public enum NetworkDisconnection { LostConnection = 11, Disconnected = 12 }
    public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15 }

    public struct NetworkPlayer
    {
        public string ipAddress { get; set; }
        public int port { get; set; }
        public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.ipAddress == b.ipAddress && a.port == b.port; }
        public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return !(a == b); }
        public override bool Equals(object other) { return other is NetworkPlayer p && this == p; }
        public override int GetHashCode() { return port; }
    }

    public struct NetworkMessageInfo
    {
        public NetworkPlayer sender { get; set; }
    }

    public class HostData
    {
        public string gameName;
        public string comment;
        public string guid;
    }

    public class NetworkView : Behaviour
    {
        public void RPC(string name, RPCMode mode, params object[] args) { }
    }

    public static class Network
    {
        public static bool isServer { get; private set; }
        public static bool isClient { get; private set; }
        public static NetworkPlayer player { get { return new NetworkPlayer { ipAddress = "127.0.0.1" }; } }
        public static bool HavePublicAddress() { return false; }
        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) { return NetworkConnectionError.NoError; }
        public static NetworkConnectionError Connect(string ip, int remotePort) { return NetworkConnectionError.ConnectionFailed; }
        public static NetworkConnectionError Connect(HostData hostData) { return NetworkConnectionError.ConnectionFailed; }
        public static void Disconnect() { }
        public static void RemoveRPCs(NetworkPlayer playerToRemove) { }
        public static void DestroyPlayerObjects(NetworkPlayer playerToDestroy) { }
    }

    public static class MasterServer
    {
        public static void RegisterHost(string gameTypeName, string gameName, string comment) { }
        public static void UnregisterHost() { }
        internal static HostData[] Hosts(string gameType) { return new HostData[0]; }
    }
}
