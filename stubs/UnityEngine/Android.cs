// Stand-in for the Android side: AndroidJavaClass/AndroidJavaObject reach a plain stand-in of the
// app's Android activity (com.unity3d.player.UnityPlayer.currentActivity). Its gallery answers with
// the image file that the setting SCHAFKOPF_GALLERY_IMAGE names; its Bluetooth link is carried over
// TCP on 127.0.0.1, so that two programs on this machine are two devices. Settings: SCHAFKOPF_BT_NAME
// (this device's name), SCHAFKOPF_BT_PORT (the loopback port its server listens on) and
// SCHAFKOPF_BT_DEVICES (the other devices, "name=port|name=port"). The activity calls back into the
// scripts as UnitySendMessage does: by GameObject name, on the frame loop.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args) { Activity.Call(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Activity.Call(methodName, args); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            if (className != "com.unity3d.player.UnityPlayer") throw new Exception("ClassNotFoundException: " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName != "currentActivity") throw new Exception("NoSuchFieldError: " + fieldName);
            return (T)(object)new AndroidJavaObject();
        }
    }

    internal static class Activity
    {
        private static string _target;
        private static TcpListener _listener;
        private static TcpClient _link;
        private static readonly object Lock = new object();

        private static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        private static string DeviceName { get { return Setting("SCHAFKOPF_BT_NAME", Environment.MachineName); } }

        private static void UnitySendMessage(string objectName, string method, string argument)
        {
            Engine.Post(() => GameObject.Find(objectName)?.SendMessage(method, argument));
        }

        public static object Call(string method, object[] args)
        {
            switch (method)
            {
                case "openGallery":
                    var image = Setting("SCHAFKOPF_GALLERY_IMAGE", null);
                    if (image != null) UnitySendMessage("StartController", "OpenImage", image);
                    return null;
                case "BTInitialize":
                    _target = (string)args[0];
                    return null;
                case "BTIsAdapterEnabled":
                    return true;
                case "BTGetName":
                    return DeviceName;
                case "BTStart":
                    UnitySendMessage(_target, "OnBTEnabled", "1");
                    return null;
                case "BTGetBondedDevices":
                    return Setting("SCHAFKOPF_BT_DEVICES", string.Empty);
                case "BTStartServer":
                    Stop();
                    _listener = new TcpListener(IPAddress.Loopback, int.Parse(Setting("SCHAFKOPF_BT_PORT", "47001")));
                    _listener.Start();
                    var listener = _listener;
                    new Thread(() =>
                    {
                        try { Open(listener.AcceptTcpClient()); }
                        catch (Exception) { }
                    }) { IsBackground = true }.Start();
                    return null;
                case "BTJoinServer":
                    Stop();
                    var client = new TcpClient();
                    try
                    {
                        client.Connect(IPAddress.Loopback, int.Parse((string)args[0]));
                        Open(client);
                    }
                    catch (Exception ex)
                    {
                        UnitySendMessage(_target, "OnBTFailure", ex.Message);
                    }
                    return null;
                case "BTWrite":
                    Write((string)args[0]);
                    return null;
                case "BTStop":
                    Stop();
                    return null;
            }
            throw new Exception("NoSuchMethodError: " + method);
        }

        private static void Stop()
        {
            lock (Lock)
            {
                _listener?.Stop();
                _listener = null;
                _link?.Close();
                _link = null;
            }
        }

        /// <summary>Both ends first send their device name; each message is a frame of UTF-8 text.</summary>
        private static void Open(TcpClient link)
        {
            lock (Lock) _link = link;
            Write(DeviceName);
            new Thread(() =>
            {
                var reader = new BinaryReader(link.GetStream(), Encoding.UTF8);
                var first = true;
                try
                {
                    while (true)
                    {
                        var text = Encoding.UTF8.GetString(Frames.Read(reader));
                        UnitySendMessage(_target, first ? "OnBTConnected" : "OnBTRead", text);
                        first = false;
                    }
                }
                catch (Exception)
                {
                    if (_link == link) UnitySendMessage(_target, "OnBTFailure", "connection lost");
                }
            }) { IsBackground = true }.Start();
        }

        private static void Write(string text)
        {
            try
            {
                lock (Lock) Frames.Write(_link.GetStream(), Encoding.UTF8.GetBytes(text));
            }
            catch (Exception ex)
            {
                UnitySendMessage(_target, "OnBTFailure", _link == null ? "not connected" : ex.Message);
            }
        }
    }
}
