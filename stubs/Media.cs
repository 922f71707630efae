// Stand-in for Unity's camera, renderers, sound, animation, textures and Resources (not Unity's code): nothing is drawn or played, state is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    // A screen point is the world point with the same x and y.
    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first enabled camera on an active object. Unity's Camera.main picks an enabled
        /// camera tagged MainCamera, a tag this stub ignores.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in StandInLoop.all)
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabledFlag && go.activeInHierarchy) return cam;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // Parameters are kept and can be read back (a trigger reads as a bool that is set).
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
    }

    // A clip as the scene's asset gives it: for its length it raises the object by its lift (a stand-in field), then the object comes back.
    public class AnimationClip : Object
    {
        public float length;
        public Vector3 lift;
    }

    public class Animation : Behaviour
    {
        string playing;
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

        public bool Play(string animation)
        {
            playing = animation;
            AnimationClip clip;
            if (clips.TryGetValue(animation, out clip)) StandInLoop.StartCoroutine(this, Lift(clip), null);
            // Reports true even when no clip has that name, whereas Unity's Play returns false
            // when nothing can be played.
            return true;
        }

        /// <summary>
        /// Stays true for the last name played even after its clip ends, unlike Unity, where
        /// IsPlaying turns false once the clip stops.
        /// </summary>
        public bool IsPlaying(string name) { return playing == name; }

        System.Collections.IEnumerator Lift(AnimationClip clip)
        {
            Vector3 rest = transform.localPosition;
            transform.localPosition = rest + clip.lift;
            yield return new WaitForSeconds(clip.length);
            transform.localPosition = rest;
        }
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
        }

        // A valid PNG of the texture's size (white pixels: nothing is drawn here).
        public byte[] EncodeToPNG()
        {
            int channels = format == TextureFormat.RGB24 ? 3 : 4;
            byte[] raw = new byte[(width * channels + 1) * height];
            for (int i = 0; i < raw.Length; i++) raw[i] = i % (width * channels + 1) == 0 ? (byte)0 : (byte)255;
            MemoryStream packed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            MemoryStream header = new MemoryStream();
            WriteInt(header, (uint)width);
            WriteInt(header, (uint)height);
            header.Write(new byte[] { 8, (byte)(channels == 3 ? 2 : 6), 0, 0, 0 }, 0, 5);
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Takes the size from the PNG header.
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is accepted here, while Unity's LoadImage also reads JPG. Pixels are
            // never decoded.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = ReadInt(data, 16);
            height = ReadInt(data, 20);
            return true;
        }

        static int ReadInt(byte[] d, int at) { return (d[at] << 24) | (d[at + 1] << 16) | (d[at + 2] << 8) | d[at + 3]; }

        static void WriteInt(Stream s, uint v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
            data.CopyTo(body, 4);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            WriteInt(s, (uint)data.Length);
            s.Write(body, 0, body.Length);
            WriteInt(s, crc ^ 0xFFFFFFFF);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text) { this.text = text; }
    }

    // Reads what the build ships under Resources/; art is not shipped, so a Sprite is a blank placeholder.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string name = Path.GetFileName(path);
            if (typeof(T) == typeof(Sprite))
            {
                // A Sprite comes back for any path, even one with no asset, where Unity's
                // Resources.Load returns null.
                Texture2D blank = new Texture2D(2, 2);
                Sprite sprite = Sprite.Create(blank, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
                sprite.name = name;
                return sprite as T;
            }
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            // Types other than Sprite and TextAsset always give null here, whereas Unity loads any
            // asset type it finds at the path.
            if (typeof(T) != typeof(TextAsset) || !Directory.Exists(folder)) return null;
            foreach (string file in Directory.GetFiles(folder, name + ".*"))
                if (Path.GetFileNameWithoutExtension(file) == name)
                    return new TextAsset(File.ReadAllText(file)) { name = name } as T;
            return null;
        }
    }
}
