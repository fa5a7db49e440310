// Stand-in for Unity (UnityEngine): time, logging, the application and screen, input set by the
// driver, PlayerPrefs kept in a file, Resources loaded from the Resources folder beside the build,
// JsonUtility on Newtonsoft.Json, the yield instructions and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime { get; set; } = Engine.FrameTime;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f; timeScale = 1f; frameCount = 0; }
    }

    public static class Debug
    {
        /// <summary>Where log lines go; host/ prints them, tests may quiet them.</summary>
        public static Action<string> Output = Console.WriteLine;
        public static void Log(object message) => Output?.Invoke(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogError(object message) => Output?.Invoke("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception e) => Output?.Invoke("Exception: " + e);
    }

    public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        /// <summary>The folder named by GAME_DATA_DIR, else one under the user's home; made when first used.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cricket-manager");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Fixed at Android in this stub, unlike Unity, which reports the platform the player is
        /// actually running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>
        /// A fixed string in this stub, unlike Unity, which returns the version set in the
        /// project's player settings.
        /// </summary>
        public static string version => "1.0";
        public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
    public struct Resolution { public int width, height, refreshRate; }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static int sleepTimeout { get; set; }
        /// <summary>
        /// Always 1920 by 1080 at 60 in this stub, even after SetResolution, unlike Unity, which
        /// reports the display's current mode.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080, refreshRate = 60 };
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The machine name in this stub, unlike Unity, which gives a generated per-device
        /// identifier.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public enum KeyCode { None, Escape, Space, Return, Mouse0 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static bool mouseHeld, mouseDown, mouseUp;
        public static Vector3 mousePosition { get; set; }
        /// <summary>The driver presses a key for the next frame (the host's back command: Escape).</summary>
        public static void Press(KeyCode key) { held.Add(key); }
        /// <summary>The driver presses and lifts the mouse (a touch) at a screen point.</summary>
        public static void MouseDown(Vector3 position) { mousePosition = position; mouseHeld = mouseDown = true; }
        public static void MouseUp(Vector3 position) { mousePosition = position; mouseHeld = false; mouseUp = true; }
        /// <summary>
        /// True only in the frame of a Press call, because EndFrame clears the set, unlike Unity,
        /// where GetKey stays true while the key is held down.
        /// </summary>
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        internal static void EndFrame() { held.Clear(); mouseDown = mouseUp = false; }
        internal static void Clear() { EndFrame(); mouseHeld = false; }
    }

    /// <summary>Unity's PlayerPrefs, kept in a dictionary and written to PlayerPrefs.json in persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints = new(); public Dictionary<string, float> floats = new(); public Dictionary<string, string> strings = new(); }
        static Store store;
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Store Data
        {
            get
            {
                if (store == null)
                    store = System.IO.File.Exists(File) ? JsonConvert.DeserializeObject<Store>(System.IO.File.ReadAllText(File)) ?? new Store() : new Store();
                return store;
            }
        }
        internal static void Reload() { store = null; }
        public static void Save() => System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Data));
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        /// <summary>
        /// Each set writes the file at once in this stub, unlike Unity, which writes only on Save
        /// or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Save(); }
        public static void DeleteKey(string key) { Remove(key); Save(); }
        public static void DeleteAll() { store = new Store(); Save(); }
        static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }
    }

    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    /// <summary>Resources.Load: text from Resources/PATH.json or .txt beside the build; other assets are blank placeholders.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            string baseName = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string file = new[] { ".json", ".txt" }.Select(e => baseName + e).FirstOrDefault(System.IO.File.Exists);
            if (type.IsAssignableFrom(typeof(TextAsset)) && file != null)
                return new TextAsset(System.IO.File.ReadAllText(file)) { name = Path.GetFileName(path) };
            // Any path that names no text file yields a fresh placeholder GameObject in this stub,
            // unlike Unity, which returns null for an asset that does not exist.
            if (type == typeof(GameObject) || type == typeof(Object)) return new GameObject(Path.GetFileName(path), true);
            if (type.IsAbstract || typeof(Component).IsAssignableFrom(type)) return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = Path.GetFileName(path);
            return o;
        }
        /// <summary>
        /// An empty body in this stub, unlike Unity, which unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    /// <summary>Unity's JsonUtility: public fields and [SerializeField] private fields, never properties.</summary>
    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                    members.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !IsObjectType(f.FieldType)));
                return members;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                var p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                return p;
            }
            static bool IsObjectType(Type t) => typeof(Object).IsAssignableFrom(t)
                || t.IsArray && IsObjectType(t.GetElementType())
                || t.IsGenericType && t.GetGenericArguments().Any(IsObjectType)
                || typeof(Delegate).IsAssignableFrom(t);
        }
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) => JsonConvert.DeserializeObject(json, type, settings);
        public static void FromJsonOverwrite(string json, object target) => JsonConvert.PopulateObject(json, target, settings);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForSecondsRealtime : YieldInstruction { internal readonly float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Only 0 or 1 in this stub, unlike Unity, which reports progress in between and holds at
        /// 0.9 while allowSceneActivation is false.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public bool allowSceneActivation { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
