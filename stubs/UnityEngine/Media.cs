// Stand-in for Unity's assets and media components (Sprite, AudioClip, AudioSource, Animation,
// Camera, Collider, Physics, Texture2D with a real PNG encoding, WWW), written from the scripts'
// calls; not Unity's code. Nothing is drawn or heard: the state is kept so it can be shown.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        double startedAt;
        bool playing;
        public AudioClip clip;
        public float volume = 1;
        /// <summary>The last clip played as a one-shot.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() { playing = true; startedAt = Time.now; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
        /// <summary>True until the clip's length has passed.</summary>
        public bool isPlaying { get { return playing && clip != null && Time.now - startedAt < clip.length; } }
    }

    /// <summary>Named clips with lengths; a queued clip starts when the one before it ends.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, float> clips = new Dictionary<string, float>();
        readonly List<string> queue = new List<string>();
        string current;
        double startedAt;

        public void AddClip(string clipName, float length) { clips[clipName] = length; }
        public int GetClipCount() { return clips.Count; }

        public bool Play(string animation)
        {
            if (!clips.ContainsKey(animation)) return false;
            queue.Clear();
            current = animation;
            startedAt = Time.now;
            return true;
        }

        public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
        {
            Advance();
            if (queue == QueueMode.PlayNow || current == null || Time.now - startedAt >= clips[current]) Play(animation);
            else if (clips.ContainsKey(animation)) this.queue.Add(animation);
        }

        /// <summary>The clip playing now, or the last one played.</summary>
        public string currentClip { get { Advance(); return current; } }

        void Advance()
        {
            while (current != null && queue.Count > 0 && Time.now - startedAt >= clips[current])
            {
                startedAt += clips[current];
                current = queue[0];
                queue.RemoveAt(0);
            }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled && ((Camera)c).tag == "MainCamera"); }
        }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, new Vector3(0, 0, 1)); }
    }

    /// <summary>Hit when its screen rectangle (the stand-in layout, set by the host) holds the ray's point.</summary>
    public class Collider : Component
    {
        public Rect screenRect;

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            bool hit = gameObject.activeInHierarchy && screenRect.Contains(ray.origin);
            hitInfo = new RaycastHit { collider = hit ? this : null };
            return hit;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
                if (c.Raycast(ray, out hitInfo, maxDistance)) return true;
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>The stand-in screen is blank, so its pixels stay black; EncodeToPNG writes a valid PNG of them.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; name = "Texture2D"; }

        public void ReadPixels(Rect source, int destX, int destY) { }

        public byte[] EncodeToPNG()
        {
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + width * 3];
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new List<byte>();
            header.AddRange(BigEndian((uint)width));
            header.AddRange(BigEndian((uint)height));
            header.AddRange(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal static Texture2D FromPNG(string name, byte[] png)
        {
            return new Texture2D((int)FromBigEndian(png, 16), (int)FromBigEndian(png, 20)) { name = name };
        }

        static byte[] BigEndian(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        static uint FromBigEndian(byte[] b, int at) { return (uint)(b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]); }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(BigEndian((uint)data.Length), 0, 4);
            s.Write(typed, 0, typed.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in typed)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(BigEndian(~crc), 0, 4);
        }
    }

    /// <summary>Reads a file:// URL at once into a texture named by its path.</summary>
    public class WWW : System.IDisposable
    {
        public Texture2D texture { get; private set; }
        public string error { get; private set; }

        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path)) texture = Texture2D.FromPNG(path, File.ReadAllBytes(path));
            else error = "Couldn't open file " + path;
        }

        /// <summary>The file's bytes are not kept, so there is nothing more to release.</summary>
        public void Dispose() { }
    }
}
