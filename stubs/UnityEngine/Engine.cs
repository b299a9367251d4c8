// Stand-in for the Unity engine: values, assets, audio, input, screen, time, logging, JSON and
// resources, with plain values the host sets or the code writes. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public partial struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// The three floats are compared exactly here, while Unity's Vector3 == treats vectors
        /// within a tiny distance as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public partial struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public partial struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
    }

    public enum KeyCode { Escape = 27 }
    public enum DeviceOrientation { Portrait = 1, PortraitUpsideDown = 2 }
    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, AutoRotation = 5 }
    public enum RuntimePlatform { WindowsPlayer = 2, WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }

    public partial class Sprite : Object { }

    public partial class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public partial class AudioClip : Object
    {
        // A blank clip: one second of silence.
        public float length => 1f;
    }

    public partial class AudioSource : Behaviour
    {
        bool mPlaying, mPaused;
        float mStart;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }

        public bool isPlaying => mPlaying && !mPaused && (loop || clip == null || Time.time - mStart < clip.length);

        public void Play()
        {
            mPlaying = true;
            mPaused = false;
            mStart = Time.time;
        }

        public void Stop() => mPlaying = mPaused = false;
        public void Pause() => mPaused = true;
        public void UnPause() => mPaused = false;
    }

    public partial class Animator : Behaviour { }

    public static partial class Debug
    {
        /// <summary>
        /// Messages go into UnityHost's Logs and Errors lists instead of Unity's console.
        /// </summary>
        public static void Log(object message) => UnityHost.Logs.Add(message?.ToString());
        public static void LogError(object message) => UnityHost.Errors.Add(message?.ToString());
    }

    public static partial class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static Vector3 acceleration { get; internal set; }
        // No device here: its orientation stays Unknown (0).
        public static DeviceOrientation deviceOrientation { get; }
    }

    public static partial class Screen
    {
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }

        internal static void Reset()
        {
            orientation = ScreenOrientation.LandscapeLeft;
            autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = false;
        }
    }

    public static partial class Application
    {
        /// <summary>
        /// Starts as LinuxPlayer with a fixed identifier whatever the machine, until the host sets
        /// them; Unity reports the running player's values.
        /// </summary>
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static string identifier { get; internal set; } = "com.games.client";
    }

    public static partial class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    // Unity's JsonUtility reads and writes the public fields of [Serializable] classes; it writes
    // a quote inside a string as \" and other characters as they are.
    public static partial class JsonUtility
    {
        /// <summary>
        /// IncludeFields adds public fields to the public properties System.Text.Json already
        /// handles, so a public property would be written too, which Unity's JsonUtility does not
        /// do.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
    }

    public static partial class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (cache.TryGetValue((path, systemTypeInstance), out Object found) && found != null) return found;
            // A missing asset yields a placeholder here: a page built from the MonoBehaviour of
            // the same name, an empty GameObject, or a blank object. Unity's Resources.Load
            // returns null instead. A missing text file still gives null here, and that null is
            // cached too.
            Object loaded = null;
            string leaf = path.Split('/').Last();
            if (typeof(TextAsset).IsAssignableFrom(systemTypeInstance))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, leaf + ".*").FirstOrDefault() : null;
                if (file != null) loaded = new TextAsset { name = leaf, text = File.ReadAllText(file) };
            }
            else if (systemTypeInstance == typeof(GameObject))
            {
                // Prefabs are engine assets: the prefab of a page is its MonoBehaviour of that name.
                Type page = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .FirstOrDefault(t => t.Name == leaf && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract);
                loaded = page != null
                    ? UnityHost.Build(page, leaf, null, new HashSet<Type>()).gameObject
                    : new GameObject(leaf) { asset = true };
            }
            else if (typeof(Object).IsAssignableFrom(systemTypeInstance) && !typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                // Art and sound the project does not ship come back as blank placeholders.
                loaded = (Object)Activator.CreateInstance(systemTypeInstance, true);
                loaded.name = path;
            }
            cache[(path, systemTypeInstance)] = loaded;
            return loaded;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}
