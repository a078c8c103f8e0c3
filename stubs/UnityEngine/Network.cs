// Stand-in for Unity's legacy networking (Network, NetworkView, RPC, NetworkPlayer, the connection
// messages, MasterServer). It is carried over TCP on 127.0.0.1, so that two programs on this
// machine play each other. Each message is a frame (Frames). An RPC is delivered on the frame
// loop to the components of the object that holds the NetworkView; it waits while no such
// component that has had its first Update has the method (a scene still loading), as Unity's
// message queue does during a level load.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method)]
    public class RPC : Attribute { }

    public enum RPCMode { Server = 0, Others = 1, All = 2 }
    public enum NetworkDisconnection { LostConnection = 11 }
    public enum NetworkConnectionError { NoError = 0, CreateSocketOrThreadFailure = -1, ConnectionFailed = 15 }

    public struct NetworkPlayer
    {
        internal int id;
        public string ipAddress { get { return "127.0.0.1"; } }
        public int port { get; internal set; }
        public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.id == b.id; }
        public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return a.id != b.id; }
        public override bool Equals(object other) { return other is NetworkPlayer p && p.id == id; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return id.ToString(); }
    }

    public struct NetworkMessageInfo
    {
        public NetworkPlayer sender { get; internal set; }
    }

    public class HostData
    {
        public string gameType;
        public string gameName;
        public string comment;
        public string guid;
        public string[] ip;
        public int port;
    }

    public class NetworkView : Behaviour
    {
        public void RPC(string name, RPCMode mode, params object[] args) { Network.Send(name, mode, args); }
    }

    public static class Network
    {
        private class Peer
        {
            public TcpClient socket;
            public NetworkPlayer player;
            public readonly object writeLock = new object();
        }

        private class Message
        {
            public string system;
            public object argument;
            public NetworkPlayer sender;
            public string method;
            public object[] args;
        }

        private static readonly List<Peer> Peers = new List<Peer>();
        private static readonly ConcurrentQueue<Message> Incoming = new ConcurrentQueue<Message>();
        private static readonly List<Message> Pending = new List<Message>();
        private static TcpListener _listener;
        private static NetworkPlayer _me;
        private static int _nextId;

        static Network()
        {
            Engine.BeforeUpdate += Pump;
        }

        public static bool isServer { get; private set; }
        public static bool isClient { get; private set; }
        public static NetworkPlayer player { get { return _me; } }

        public static bool HavePublicAddress() { return false; }

        internal static int ListenPort { get; private set; }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            try
            {
                _listener = new TcpListener(IPAddress.Loopback, listenPort);
                _listener.Start();
            }
            catch (SocketException)
            {
                _listener = null;
                return NetworkConnectionError.CreateSocketOrThreadFailure;
            }
            ListenPort = listenPort;
            isServer = true;
            _me = new NetworkPlayer { id = 0, port = listenPort };
            _nextId = 1;
            var listener = _listener;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var peer = new Peer { socket = listener.AcceptTcpClient() };
                        lock (Peers)
                        {
                            peer.player = new NetworkPlayer { id = _nextId++, port = ((IPEndPoint)peer.socket.Client.RemoteEndPoint).Port };
                            Peers.Add(peer);
                        }
                        Write(peer, Pack(w => { w.Write('W'); w.Write(peer.player.id); }));
                        Incoming.Enqueue(new Message { system = "OnPlayerConnected", argument = peer.player });
                        Read(peer);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            Incoming.Enqueue(new Message { system = "OnServerInitialized" });
            return NetworkConnectionError.NoError;
        }

        public static NetworkConnectionError Connect(HostData hostData)
        {
            return Connect(hostData.ip[0], hostData.port);
        }

        public static NetworkConnectionError Connect(string ip, int remotePort)
        {
            new Thread(() =>
            {
                var peer = new Peer { socket = new TcpClient(), player = new NetworkPlayer { id = 0, port = remotePort } };
                try
                {
                    peer.socket.Connect(IPAddress.Parse(ip), remotePort);
                }
                catch (Exception)
                {
                    Incoming.Enqueue(new Message { system = "OnFailedToConnect", argument = NetworkConnectionError.ConnectionFailed });
                    return;
                }
                lock (Peers) Peers.Add(peer);
                Read(peer);
            }) { IsBackground = true }.Start();
            return NetworkConnectionError.NoError;
        }

        public static void Disconnect()
        {
            lock (Peers)
            {
                foreach (var peer in Peers) peer.socket.Close();
                Peers.Clear();
            }
            _listener?.Stop();
            _listener = null;
            isServer = false;
            isClient = false;
            _me = new NetworkPlayer();
            while (Incoming.TryDequeue(out _)) { }
            Pending.Clear();
        }

        public static void RemoveRPCs(NetworkPlayer playerToRemove) { }

        public static void DestroyPlayerObjects(NetworkPlayer playerToDestroy) { }

        private static byte[] Pack(Action<BinaryWriter> body)
        {
            var buffer = new MemoryStream();
            using (var w = new BinaryWriter(buffer, Encoding.UTF8, true)) body(w);
            return buffer.ToArray();
        }

        private static void Write(Peer peer, byte[] message)
        {
            try
            {
                lock (peer.writeLock) Frames.Write(peer.socket.GetStream(), message);
            }
            catch (Exception) { }
        }

        private static void Read(Peer peer)
        {
            new Thread(() =>
            {
                try
                {
                    var reader = new BinaryReader(peer.socket.GetStream(), Encoding.UTF8);
                    while (true)
                    {
                        var frame = new BinaryReader(new MemoryStream(Frames.Read(reader)), Encoding.UTF8);
                        var kind = frame.ReadChar();
                        if (kind == 'W')
                        {
                            _me = new NetworkPlayer { id = frame.ReadInt32(), port = ((IPEndPoint)peer.socket.Client.LocalEndPoint).Port };
                            Incoming.Enqueue(new Message { system = "OnConnectedToServer" });
                        }
                        else if (kind == 'R')
                        {
                            var sender = new NetworkPlayer { id = frame.ReadInt32() };
                            var relay = frame.ReadBoolean();
                            var method = frame.ReadString();
                            var args = new object[frame.ReadInt32()];
                            for (var i = 0; i < args.Length; i++) args[i] = ReadArgument(frame);
                            if (relay) SendTo(p => p.player != sender, sender, false, method, args);
                            Incoming.Enqueue(new Message { sender = sender, method = method, args = args });
                        }
                    }
                }
                catch (Exception) { }
                bool known;
                lock (Peers) known = Peers.Remove(peer);
                if (!known) return;
                Incoming.Enqueue(isServer
                    ? new Message { system = "OnPlayerDisconnected", argument = peer.player }
                    : new Message { system = "OnDisconnectedFromServer", argument = NetworkDisconnection.LostConnection });
            }) { IsBackground = true }.Start();
        }

        private static void WriteArgument(BinaryWriter w, object arg)
        {
            switch (arg)
            {
                case int i: w.Write('i'); w.Write(i); break;
                case float f: w.Write('f'); w.Write(f); break;
                case byte[] b: w.Write('b'); w.Write(b.Length); w.Write(b); break;
                case float[] fs: w.Write('F'); w.Write(fs.Length); foreach (var f in fs) w.Write(f); break;
                default: w.Write('s'); w.Write(Convert.ToString(arg)); break;
            }
        }

        private static object ReadArgument(BinaryReader r)
        {
            switch (r.ReadChar())
            {
                case 'i': return r.ReadInt32();
                case 'f': return r.ReadSingle();
                case 'b': return r.ReadBytes(r.ReadInt32());
                case 'F': return Enumerable.Range(0, r.ReadInt32()).Select(_ => r.ReadSingle()).ToArray();
                default: return r.ReadString();
            }
        }

        private static void SendTo(Func<Peer, bool> which, NetworkPlayer sender, bool relay, string method, object[] args)
        {
            List<Peer> peers;
            lock (Peers) peers = Peers.Where(which).ToList();
            var message = Pack(w =>
            {
                w.Write('R');
                w.Write(sender.id);
                w.Write(relay);
                w.Write(method);
                w.Write(args.Length);
                foreach (var arg in args) WriteArgument(w, arg);
            });
            foreach (var peer in peers) Write(peer, message);
        }

        internal static void Send(string method, RPCMode mode, object[] args)
        {
            if (!isServer && !isClient)
            {
                Debug.Log("Can't send RPC function since no connection was started");
                return;
            }
            var runHere = mode == RPCMode.All || (isServer && mode == RPCMode.Server);
            if (isServer && mode != RPCMode.Server) SendTo(p => true, _me, false, method, args);
            // A client's Others reach the server, which runs them and passes them on to the other clients.
            if (isClient) SendTo(p => true, _me, mode != RPCMode.Server, method, args);
            if (runHere) Incoming.Enqueue(new Message { sender = _me, method = method, args = args });
        }

        /// <summary>Delivers the messages that arrived, in order, on the frame loop.</summary>
        private static void Pump()
        {
            while (Incoming.TryDequeue(out var message)) Pending.Add(message);
            while (Pending.Count > 0)
            {
                var message = Pending[0];
                if (message.system != null)
                {
                    if (message.system == "OnConnectedToServer") isClient = true;
                    if (message.system == "OnDisconnectedFromServer" || message.system == "OnFailedToConnect") isClient = false;
                    foreach (var go in Engine.LiveObjects().Where(g => g.activeInHierarchy)) go.SendMessage(message.system, message.argument);
                }
                else if (!Deliver(message)) return;
                Pending.RemoveAt(0);
            }
        }

        private static bool Deliver(Message message)
        {
            foreach (var view in Engine.LiveObjects().Where(g => g.activeInHierarchy && g.GetComponent<NetworkView>() != null))
            {
                foreach (var script in view.components.OfType<MonoBehaviour>().Where(b => b.updated))
                {
                    var m = script.GetType().GetMethod(message.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (m == null || m.GetCustomAttribute<RPC>() == null) continue;
                    var parameters = m.GetParameters();
                    var args = parameters.Length > 0 && parameters[parameters.Length - 1].ParameterType == typeof(NetworkMessageInfo)
                        ? message.args.Concat(new object[] { new NetworkMessageInfo { sender = message.sender } }).ToArray()
                        : message.args;
                    try { m.Invoke(script, args); }
                    catch (TargetInvocationException ex) { Engine.Report(ex.InnerException); }
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>The stand-ins' loopback links (networking, Bluetooth) send each message as its length and bytes.</summary>
    internal static class Frames
    {
        public static void Write(Stream stream, byte[] message)
        {
            stream.Write(BitConverter.GetBytes(message.Length), 0, 4);
            stream.Write(message, 0, message.Length);
        }

        public static byte[] Read(BinaryReader reader)
        {
            return reader.ReadBytes(reader.ReadInt32());
        }
    }

    /// <summary>
    /// Stand-in for Unity's master server, a game's server that can't be had here: a registry of
    /// hosted games in a folder on this machine (the setting SCHAFKOPF_MASTERSERVER, by default
    /// schafkopf-masterserver in the temp folder), one file per host under its game type.
    /// </summary>
    public static class MasterServer
    {
        private static string _registered;

        private static string Folder
        {
            get
            {
                return Environment.GetEnvironmentVariable("SCHAFKOPF_MASTERSERVER")
                    ?? Path.Combine(Path.GetTempPath(), "schafkopf-masterserver");
            }
        }

        public static void RegisterHost(string gameTypeName, string gameName, string comment)
        {
            UnregisterHost();
            var folder = Path.Combine(Folder, gameTypeName);
            Directory.CreateDirectory(folder);
            _registered = Path.Combine(folder, SystemInfo.deviceUniqueIdentifier + "-" + Network.ListenPort);
            File.WriteAllLines(_registered, new[] { gameName, comment, "127.0.0.1", Network.ListenPort.ToString() });
        }

        public static void UnregisterHost()
        {
            if (_registered != null && File.Exists(_registered)) File.Delete(_registered);
            _registered = null;
        }

        /// <summary>The hosts registered for a game type; throws when the registry cannot be read.</summary>
        internal static HostData[] Hosts(string gameType)
        {
            var folder = Path.Combine(Folder, gameType);
            Directory.CreateDirectory(folder);
            return Directory.GetFiles(folder).Select(file =>
            {
                var lines = File.ReadAllLines(file);
                return new HostData
                {
                    gameType = gameType, gameName = lines[0], comment = lines[1], ip = new[] { lines[2] },
                    port = int.Parse(lines[3]), guid = Path.GetFileName(file)
                };
            }).ToArray();
        }
    }
}
