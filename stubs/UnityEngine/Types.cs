// Stand-in for the Unity engine (UnityEngine): application facts, time, input, resources, art and sound
// placeholders, animators and the attributes the scripts carry. Art and sound only keep their names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    /// <summary>Plain defaults; the start sets them through environment variables.</summary>
    public static class Application
    {
        static string Env(string name, string fallback) { string v = Environment.GetEnvironmentVariable(name); return string.IsNullOrEmpty(v) ? fallback : v; }
        public static string persistentDataPath
        {
            get { return Env("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bakery")); }
        }
        public static string version { get { return Env("UNITY_APP_VERSION", "1.0.0"); } }
        public static SystemLanguage systemLanguage { get { return Enum.Parse<SystemLanguage>(Env("UNITY_SYSTEM_LANGUAGE", "English")); } }
        public static NetworkReachability internetReachability { get { return Enum.Parse<NetworkReachability>(Env("UNITY_INTERNET_REACHABILITY", "ReachableViaLocalAreaNetwork")); } }
        public static RuntimePlatform platform { get { return Enum.Parse<RuntimePlatform>(Env("UNITY_PLATFORM", "LinuxPlayer")); } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }
    }

    public static class Debug
    {
        /// <summary>
        /// Fixed at false here, whereas Unity reports true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }
        public static void Log(object message) { Console.Error.WriteLine("[log] " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("[error] " + message); }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.DeltaTime; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here, whereas Unity reports the size of the actual window or
        /// display.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        /// <summary>
        /// The safe area here is always the whole fixed screen, whereas Unity on a device with
        /// notches or rounded corners gives a smaller rectangle.
        /// </summary>
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
    }

    /// <summary>The mouse button reads as pressed on the frame after a typed tap, and released on the next.</summary>
    public static class Input
    {
        internal static Vector3 s_Position;
        public static bool GetMouseButton(int button) { return button == 0 && Engine.MouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.MouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.MouseUp; }
        public static Vector3 mousePosition { get { return s_Position; } }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.AllObjects())
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
                return null;
            }
        }
        /// <summary>
        /// This stub returns the position unchanged, whereas Unity projects it through the camera's
        /// view and projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
        /// <summary>
        /// This stub divides the position by the fixed screen size and ignores the camera, whereas
        /// Unity projects through the camera.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // This stub subtracts the rectangle's position and ignores the camera, rotation, scale
            // and pivot, whereas Unity projects onto the rectangle's plane. It also always returns
            // true, whereas Unity returns false when the point cannot reach that plane.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return worldPoint; }
    }

    // ---- assets ----
    public class TextAsset : Object
    {
        readonly string m_Text;
        public TextAsset(string text) { m_Text = text; }
        public string text { get { return m_Text; } }
        public override string ToString() { return m_Text; }
    }
    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width { get; }
        public int height { get; }
        /// <summary>
        /// Apply and ReadPixels do nothing here, whereas in Unity ReadPixels copies screen pixels
        /// into the texture and Apply uploads them.
        /// </summary>
        public void Apply() { }
        public void ReadPixels(Rect source, int destX, int destY) { }
    }
    public static class ImageConversion
    {
        /// <summary>A blank image: a valid PNG of the texture's size with every pixel clear.</summary>
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            int w = Math.Max(1, tex.width), h = Math.Max(1, tex.height);
            byte[] raw = new byte[(w * 4 + 1) * h];
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", BigEndian(w).Concat(BigEndian(h)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
            MemoryStream z = new MemoryStream();
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) zs.Write(raw);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static uint Crc(IEnumerable<byte> bytes)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                c ^= b;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return c ^ 0xFFFFFFFF;
        }
        static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(BigEndian(data.Length));
            s.Write(t); s.Write(data);
            s.Write(BigEndian((int)Crc(t.Concat(data))));
        }
    }
    public static class ScreenCapture
    {
        /// <summary>
        /// The file is written at once and holds a blank PNG of the fixed screen size. Unity
        /// instead captures the rendered frame after rendering finishes.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename),
                new Texture2D(Screen.width, Screen.height).EncodeToPNG());
        }
    }
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }
    public class AudioClip : Object { }
    public class Font : Object { }

    /// <summary>Loads from the Resources folder copied beside the build: text tables for real, art and sound as blank placeholders named after their path.</summary>
    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }
        static string Leaf(string path) { return path.Substring(path.LastIndexOf('/') + 1); }
        static string TextFile(string path)
        {
            foreach (string ext in new[] { ".json", ".txt", ".bytes" })
                if (File.Exists(Path.Combine(Root, path + ext))) return Path.Combine(Root, path + ext);
            return null;
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path)
        {
            // A path with no text file still gives a placeholder here, a sprite or, under Audio/,
            // a clip. Unity returns null when no asset exists at the path.
            return Load(path, TextFile(path) != null ? typeof(TextAsset) : path.StartsWith("Audio/") ? typeof(AudioClip) : typeof(Sprite));
        }
        static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset))
            {
                string file = TextFile(path);
                return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Leaf(path) };
            }
            if (type == typeof(GameObject)) return new GameObject(Leaf(path), true);
            if (type == typeof(Texture2D)) return new Texture2D(1, 1) { name = Leaf(path) };
            // Any path gives an object of the asked type here, even when nothing exists there,
            // whereas Unity returns null.
            Object o = (Object)Activator.CreateInstance(type == typeof(Object) ? typeof(Sprite) : type, true);
            o.name = Leaf(path);
            return o;
        }
        /// <summary>A folder gives one asset a file; a single picture gives its four slices (name_0..name_3).</summary>
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(Root, path);
            List<Object> found = new List<Object>();
            if (Directory.Exists(dir))
            {
                foreach (string f in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
                    if (!f.EndsWith(".meta")) found.Add(Load(path + "/" + Path.GetFileNameWithoutExtension(f), systemTypeInstance));
            }
            else if (Directory.Exists(Path.GetDirectoryName(dir)) && Directory.GetFiles(Path.GetDirectoryName(dir), Leaf(path) + ".*").Length > 0)
            {
                // Any picture gives exactly four slices here, whereas Unity gives as many
                // sub-sprites as the sheet was sliced into.
                if (systemTypeInstance == typeof(Sprite))
                    for (int i = 0; i < 4; i++) found.Add(new Sprite { name = Leaf(path) + "_" + i });
                else found.Add(Load(path, systemTypeInstance));
            }
            return found.ToArray();
        }
    }

    /// <summary>Fills [Serializable] public fields and arrays from JSON, as Unity's JsonUtility does.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// Only public fields and properties are filled here, so private fields marked
        /// SerializeField stay unset, whereas Unity's JsonUtility fills them.
        /// </summary>
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, s_Options); }
    }

    // ---- components that only keep their state ----
    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state { get; private set; } = "";
        public float speed { get; set; } = 1f;
        /// <summary>
        /// Only the state name is recorded here; nothing advances, whereas Unity's animator plays
        /// the state over time.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
    }
    public class Animation : Behaviour { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>The clip last played once over the current one.</summary>
        public AudioClip lastOneShot { get; private set; }
        /// <summary>
        /// isPlaying here stays true until Stop, whereas in Unity it turns false by itself once a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }
    public class Renderer : Behaviour
    {
        readonly Dictionary<string, object> m_Block = new Dictionary<string, object>();
        public void GetPropertyBlock(MaterialPropertyBlock properties) { properties.m_Values = new Dictionary<string, object>(m_Block); }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { foreach (var p in properties.m_Values) m_Block[p.Key] = p.Value; }
    }
    public class MaterialPropertyBlock
    {
        internal Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public void SetColor(string name, Color value) { m_Values[name] = value; }
        public void SetFloat(string name, float value) { m_Values[name] = value; }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying here stays true until Stop, whereas a non-looping Unity particle system stops
        /// by itself when its duration ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
    public class BoxCollider2D : Behaviour { }
    /// <summary>Only its sorting order is kept: a canvas with a higher one is drawn, and touched, above the others.</summary>
    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    // ---- yield instructions ----
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitUntil
    {
        internal readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
    }
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Every operation here reads as done from the moment it is created, whereas Unity's
        /// operations complete over later frames.
        /// </summary>
        public bool isDone { get; internal set; } = true;
    }

    // ---- attributes ----
    [AttributeUsage(AttributeTargets.All)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute(int lines) { } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }

    // ---- Android (there is no Android here) ----
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className) { }
        public T Call<T>(string methodName, params object[] args) { throw new PlatformNotSupportedException("No Android runtime: " + methodName); }
        public T CallStatic<T>(string methodName, params object[] args) { throw new PlatformNotSupportedException("No Android runtime: " + methodName); }
        public void CallStatic(string methodName, params object[] args) { throw new PlatformNotSupportedException("No Android runtime: " + methodName); }
        public T GetStatic<T>(string fieldName) { throw new PlatformNotSupportedException("No Android runtime: " + fieldName); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
