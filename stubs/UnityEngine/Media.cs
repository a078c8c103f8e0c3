// Stand-in for Unity's sprites, textures, renderers, colliders, sound and the WWW download class:
// only the members that the game's scripts call. There is no screen or sound device here: a sprite
// is shown by its name, and a sound that plays is written to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        private byte[] _pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            _pixels = new byte[width * height * 4];
        }

        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>Reads a PNG or JPEG file's bytes; the texture takes the image's size.</summary>
        public bool LoadImage(byte[] data)
        {
            try
            {
                var image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = image.Width;
                height = image.Height;
                _pixels = image.Data;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public byte[] EncodeToJPG()
        {
            using (var stream = new MemoryStream())
            {
                new ImageWriter().WriteJpg(_pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
                return stream.ToArray();
            }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, name = string.Empty };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 center { get; set; }
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
    }

    public class AudioClip : Object
    {
        private float[] _data;

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, _data = new float[lengthSamples * channels] };
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            Array.Copy(_data, offsetSamples * channels, data, 0, Math.Min(data.Length, _data.Length - offsetSamples * channels));
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            Array.Copy(data, 0, _data, offsetSamples * channels, Math.Min(data.Length, _data.Length - offsetSamples * channels));
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        /// <summary>No sound device here: the sound is only named on the console.</summary>
        public void Play()
        {
            Console.WriteLine("(sound: " + name + (clip != null ? ", " + clip.name + " " + clip.samples + " samples" : string.Empty) + ")");
        }
    }

    /// <summary>There is no microphone here: a recording is a silent clip of the asked length and rate.</summary>
    public static class Microphone
    {
        private static float _recordingEnd = -1f;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            _recordingEnd = Engine.time + lengthSec;
            return AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
        }

        public static bool IsRecording(string deviceName) { return Engine.time < _recordingEnd; }

        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
        {
            minFreq = 0;
            maxFreq = 0;
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    /// <summary>file:// reads the file; http(s) makes a real request in the background.</summary>
    public class WWW : IDisposable
    {
        private readonly Task _request;
        private byte[] _bytes = new byte[0];

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            if (url.StartsWith("file://"))
            {
                var path = url.Substring("file://".Length);
                try { _bytes = File.ReadAllBytes(path); }
                catch (Exception ex) { error = ex.Message; }
                _request = Task.CompletedTask;
                return;
            }
            _request = Task.Run(async () =>
            {
                try
                {
                    using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) })
                    {
                        var response = form == null ? await client.GetAsync(url)
                            : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                        _bytes = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
            });
        }

        public bool isDone { get { return _request.IsCompleted; } }
        public string error { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(_bytes); } }

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(8, 8);
                t.LoadImage(_bytes);
                return t;
            }
        }

        public void Dispose() { }
    }
}
