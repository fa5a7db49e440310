// Stand-in for Unity (UnityEngine.SceneManagement): scenes are built from the scene table that
// host/ registers (scene name -> the scripts it holds), since Unity's scene files are not here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// One scene of the table: its objects, each holding one script (a Type) or several scripts that
    /// find each other with GetComponent (a Type[]), named after the first; and the list lengths
    /// the code's data fixes.
    /// </summary>
    public sealed class SceneDefinition
    {
        public readonly Type[][] Objects;
        public readonly Dictionary<string, int> Lengths = new Dictionary<string, int>();
        public SceneDefinition(params object[] objects)
        {
            Objects = Array.ConvertAll(objects, o => o as Type[] ?? new[] { (Type)o });
        }
        public readonly Dictionary<Type, Type> Implementers = new Dictionary<Type, Type>();
        /// <summary>"Type.field" starts with that many blank entries instead of none; for an object field, or a
        /// path below one ("Type.field/i", "Type/i"), that many blank children (a scene's rows).</summary>
        public SceneDefinition With(string field, int length) { Lengths[field] = length; return this; }
        /// <summary>"Type.field/i/j" (or "Type/i" for a scene object's own children, "Type.list[]" for each entry of a
        /// list field) holds children of these names, in order.</summary>
        public readonly Dictionary<string, string[]> ChildNames = new Dictionary<string, string[]>();
        public SceneDefinition Children(string path, params string[] names) { ChildNames[path] = names; return this; }
        /// <summary>"Type.field" is the object of the scene's script of that type (a panel another script shows), not a blank one.</summary>
        public readonly Dictionary<string, Type> Links = new Dictionary<string, Type>();
        public SceneDefinition Link(string field, Type script) { Links[field] = script; return this; }
        /// <summary>"Type.field" is the object at PATH ("Type.field/i/j") below another script's field: one object both reach.</summary>
        public readonly Dictionary<string, string> SharedPaths = new Dictionary<string, string>();
        public SceneDefinition Link(string field, string path) { SharedPaths[field] = path; return this; }
        /// <summary>The child at "Type.field/i" (or "Type/i") holds these scripts from the start, as a scene's row would.</summary>
        public readonly Dictionary<string, Type[]> Scripts = new Dictionary<string, Type[]>();
        public SceneDefinition Holds(string path, params Type[] scripts) { Scripts[path] = scripts; return this; }
        /// <summary>GetComponent of an interface or base class that several scripts implement finds this one.</summary>
        public SceneDefinition Use(Type contract, Type implementer) { Implementers[contract] = implementer; return this; }
        /// <summary>"Type.field" stands at this point of the world, where the scene file places it, apart from the script's object.</summary>
        public readonly Dictionary<string, Vector3> Positions = new Dictionary<string, Vector3>();
        public SceneDefinition At(string field, float x, float y, float z) { Positions[field] = new Vector3(x, y, z); return this; }
        /// <summary>The object at "Type" (a scene object), "Type.field" or a path below one starts hidden: its scripts wake when it is shown.</summary>
        public readonly HashSet<string> HiddenPaths = new HashSet<string>();
        public SceneDefinition Hidden(string path) { HiddenPaths.Add(path); return this; }
        /// <summary>"Type.field" sits inside the object of the same script's field PANEL, and shows only with it.</summary>
        public readonly Dictionary<string, string> Panels = new Dictionary<string, string>();
        public SceneDefinition In(string field, string panel) { Panels[field] = panel; return this; }
        /// <summary>"Type.field" of the scene's script holds this value, as set in the inspector.</summary>
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public SceneDefinition Set(string field, object value) { Values[field] = value; return this; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool IsValid() => name != null;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, SceneDefinition> table = new Dictionary<string, SceneDefinition>();
        static string active = "";
        static string pending;
        static AsyncOperation pendingOperation;

        internal static SceneDefinition CurrentDefinition => table.TryGetValue(active, out var d) ? d : null;

        /// <summary>Called by host/ to make its scene table known.</summary>
        public static void Register(string name, SceneDefinition definition) => table[name] = definition;
        public static bool Has(string name) => table.ContainsKey(name);
        public static IEnumerable<string> Names => table.Keys;

        /// <summary>Printed, or otherwise noticed, as each scene loads.</summary>
        public static event Action<string> Loaded;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>As in Unity, the load happens at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) { pending = sceneName; pendingOperation = null; }
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = sceneName;
            return pendingOperation = new AsyncOperation();
        }

        internal static void ProcessPending()
        {
            if (pending == null || pendingOperation != null && !pendingOperation.allowSceneActivation) return;
            string name = pending;
            AsyncOperation op = pendingOperation;
            pending = null; pendingOperation = null;
            LoadNow(name);
            if (op != null) op.isDone = true;
        }

        /// <summary>Loads a scene at once: the objects not kept with DontDestroyOnLoad end, the scene's scripts start.</summary>
        public static void LoadNow(string name)
        {
            if (!table.TryGetValue(name, out var def))
            {
                Debug.LogError("Scene '" + name + "' is not in the scene table");
                return;
            }
            active = name;
            Loaded?.Invoke(name);
            Engine.BuildScene(def);
        }

        internal static void ResetState() { active = ""; pending = null; pendingOperation = null; }
    }
}
