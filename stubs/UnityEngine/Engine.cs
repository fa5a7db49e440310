// Stand-in for Unity (UnityEngine): the player loop that Unity runs and the scene files it loads.
// Engine keeps the objects of the loaded scene, calls their lifecycle messages, runs coroutines,
// Invoke timers and the Rigidbody motion frame by frame (Step), and builds a scene from the
// script list that host/ registers, filling the serialized fields a scene file would have set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Root;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal float ResumeAt;
        internal bool Done;
    }

    /// <summary>The frame driver: host/ and the tests call Step to let time pass.</summary>
    public static class Engine
    {
        /// <summary>
        /// Each Step moves time forward by exactly this fixed amount, unlike Unity, where the
        /// length of a frame varies with load.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<string, ScriptableObject> assets = new Dictionary<string, ScriptableObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static List<MonoBehaviour> sceneScripts;

        /// <summary>Exceptions the game's code threw inside lifecycle calls, coroutines and timers.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested;

        class Timer { public MonoBehaviour Owner; public string Method; public Action Action; public float At, Repeat; public bool Cancelled; }

        /// <summary>Clears every object, timer, asset and PlayerPrefs cache: a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList())
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear(); coroutines.Clear(); timers.Clear(); assets.Clear(); Errors.Clear();
            QuitRequested = false;
            Time.Reset();
            Input.Clear();
            PlayerPrefs.Reload();
            SceneManager.ResetState();
        }

        internal static void Register(GameObject g) => objects.Add(g);
        internal static IEnumerable<GameObject> AllObjects() => objects.Where(g => !g.destroyed).ToList();

        // ---- the frame ----------------------------------------------------------------------
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        static void Frame()
        {
            SceneManager.ProcessPending();
            Time.Advance(FrameTime);
            foreach (var b in Behaviours()) if (!b.started && b.isActiveAndEnabled) StartBehaviour(b);
            // FixedUpdate runs exactly once per frame here, and each Rigidbody below moves once by
            // fixedDeltaTime times timeScale; Unity instead runs FixedUpdate and the physics step
            // zero or more times per frame to keep pace with fixedDeltaTime.
            Send("FixedUpdate");
            foreach (var rb in AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
                Guard(() => rb.Integrate(Time.fixedDeltaTime * Time.timeScale));
            Send("Update");
            RunTimers();
            RunCoroutines(false);
            Send("LateUpdate");
            RunCoroutines(true);
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static void Send(string message)
        {
            foreach (var b in Behaviours())
                if (b.isActiveAndEnabled && b.started && !b.destroyed) Call(b, message);
        }

        static void StartBehaviour(MonoBehaviour b)
        {
            b.started = true;
            object r = Call(b, "Start");
            if (r is IEnumerator e) StartCoroutine(b, e, null);
        }

        /// <summary>Runs a call of the game's code as Unity runs an event's: an exception it throws is logged, and play goes on.</summary>
        public static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Report(e); }
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Errors.Add(e);
            Debug.LogException(e);
        }

        /// <summary>Calls a method of that name (any access, no parameters or the given ones) if the type has it.</summary>
        internal static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), method, args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (Exception e) { Report(e); return null; }
        }

        internal static object CallMethod(object target, string method)
        {
            MethodInfo m = Find(target.GetType(), method, 0) ?? throw new MissingMethodException(target.GetType().Name, method);
            return m.Invoke(target, null);
        }

        static MethodInfo Find(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name + "/" + argc), out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            return methods[(type, name + "/" + argc)] = m;
        }

        // ---- lifecycle --------------------------------------------------------------------------
        internal static Component AddComponent(GameObject g, Type type, bool wire)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = g;
            g.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                if (wire) Wire(mb);
                if (loading) sceneScripts?.Add(mb);
                else if (g.activeInHierarchy) Activate(mb);
            }
            return c;
        }

        /// <summary>GetComponent of a type the object lacks: the scene would have it, so a blank one is added.</summary>
        internal static Component AddBlank(GameObject g, Type type)
        {
            if (g.isAsset) return null;
            // Here a missing component is added, where Unity's GetComponent gives null for a
            // component the object lacks. An interface or abstract type is first turned into a
            // concrete script by Implementer. Null comes back when no script is chosen, when the
            // type is not a Component, or when the object is an asset.
            if (type.IsAbstract || type.IsInterface) type = Implementer(type, g.name);
            if (type == null || !typeof(Component).IsAssignableFrom(type)) return null;
            return AddComponent(g, type, true);
        }

        /// <summary>
        /// The script a scene would hold for an interface or base class: the one the object is named after
        /// (a scene table's child name), else the scene table's choice, else the only one.
        /// </summary>
        static Type Implementer(Type contract, string objectName)
        {
            var all = contract.Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()).Distinct()
                .Where(t => contract.IsAssignableFrom(t) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface).ToList();
            Type named = all.FirstOrDefault(t => t.Name == objectName);
            if (named != null) return named;
            var def = SceneManager.CurrentDefinition;
            if (def != null && def.Implementers.TryGetValue(contract, out var chosen)) return chosen;
            return all.Count == 1 ? all[0] : null;
        }

        static void Activate(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.enableCalled && !b.destroyed && b.gameObject.activeInHierarchy) { b.enableCalled = true; Call(b, "OnEnable"); }
        }

        static void Deactivate(MonoBehaviour b)
        {
            if (b.enableCalled) { b.enableCalled = false; Call(b, "OnDisable"); }
        }

        internal static void ActivationChanged(GameObject g, bool active)
        {
            if (loading) return;
            var all = g.GetComponentsInChildren<MonoBehaviour>(true);
            foreach (var b in all)
            {
                if (active && b.gameObject.activeInHierarchy) Activate(b);
                else if (!active)
                {
                    Deactivate(b);
                    StopCoroutines(b, c => true);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is not MonoBehaviour mb || loading || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Activate(mb); else Deactivate(mb);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in g.components.ToList()) DestroyComponent(c);
                g.transform.parentTransform?.children.Remove(g.transform);
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.owner.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                Deactivate(b);
                StopCoroutines(b, x => true);
                CancelInvoke(b, null);
                if (b.awoken) Call(b, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- coroutines and timers -----------------------------------------------------------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { Owner = owner, Root = routine, MethodName = method };
            if (routine == null) { c.Done = true; return c; }
            c.Stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.Owner == owner && which(c)).ToList()) { c.Done = true; coroutines.Remove(c); }
        }

        /// <summary>Runs a coroutine until it yields something to wait for, or ends.</summary>
        static void Advance(Coroutine c)
        {
            while (!c.Done)
            {
                IEnumerator top = c.Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); more = false; c.Stack.Clear(); }
                if (!more)
                {
                    if (c.Stack.Count > 0) c.Stack.Pop();
                    if (c.Stack.Count == 0) { c.Done = true; coroutines.Remove(c); }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.Stack.Push(nested); continue; }
                c.Waiting = y;
                if (y is WaitForSeconds w) c.ResumeAt = Time.time + w.seconds;
                else if (y is WaitForSecondsRealtime r) c.ResumeAt = Time.realtimeSinceStartup + r.seconds;
                return;
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object y = c.Waiting;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            switch (y)
            {
                case WaitForSeconds _: return Time.time >= c.ResumeAt - 1e-5f;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= c.ResumeAt - 1e-5f;
                case Coroutine other: return other.Done;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction custom: return !custom.keepWaiting;
                default: return true;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.Done || c.Owner.destroyed || !Ready(c, endOfFrame)) continue;
                Advance(c);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat) =>
            timers.Add(new Timer { Owner = owner, Method = method, At = Time.time + time, Repeat = repeat });

        internal static void After(float time, Action action) => timers.Add(new Timer { Action = action, At = Time.time + time, Repeat = -1f });

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (var t in timers.Where(t => t.Owner == owner && (method == null || t.Method == method))) t.Cancelled = true;
            timers.RemoveAll(t => t.Cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method) => timers.Any(t => t.Owner == owner && !t.Cancelled && t.Method == method);

        static void RunTimers()
        {
            foreach (var t in timers.Where(t => t.At <= Time.time + 1e-5f).ToList())
            {
                if (t.Cancelled) continue;
                if (t.Repeat > 0f) t.At += t.Repeat; else { t.Cancelled = true; timers.Remove(t); }
                if (t.Action != null) Guard(t.Action);
                else if (!t.Owner.destroyed) Call(t.Owner, t.Method);
            }
        }

        // ---- scenes -----------------------------------------------------------------------------
        /// <summary>Builds a scene: one GameObject per script, its serialized fields filled, then Awake/OnEnable.</summary>
        internal static void BuildScene(SceneDefinition def)
        {
            foreach (var g in objects.ToList())
                if (!g.destroyed && g.transform.parent == null && !g.dontDestroy) DestroyNow(g);
            sceneScripts = new List<MonoBehaviour>();
            loading = true;
            try
            {
                foreach (var types in def.Objects)
                {
                    var g = new GameObject(types[0].Name);
                    foreach (var type in types) AddChildren(g, def, type.Name);
                    foreach (var type in types) AddComponent(g, type, false);
                }
                var made = sceneScripts.ToList();
                foreach (var b in made) Wire(b, def);
            }
            finally { loading = false; }
            var scripts = sceneScripts;
            sceneScripts = null;
            foreach (var b in scripts) if (b.gameObject.activeInHierarchy) Activate(b);
        }

        internal static void Wire(MonoBehaviour b) => Wire(b, SceneManager.CurrentDefinition);

        static void Wire(MonoBehaviour b, SceneDefinition def)
        {
            // Two fields of one script are two objects of the scene, even of the same type.
            var taken = new HashSet<object>();
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                // A panel is made before the objects the scene puts inside it.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .OrderBy(f => def != null && def.Panels.ContainsKey(t.Name + "." + f.Name)))
                {
                    if (def != null && def.Values.TryGetValue(t.Name + "." + f.Name, out object value)) { f.SetValue(b, value); continue; }
                    object current = f.GetValue(b);
                    // A list the script starts empty still takes the rows the scene gives it.
                    bool emptyRows = current is IList rows && rows.Count == 0 && def != null && def.Lengths.ContainsKey(t.Name + "." + f.Name);
                    if (!Serialized(f) || current != null && !(current is Object o && o == null) && !emptyRows) continue;
                    object panel = def != null && def.Panels.TryGetValue(t.Name + "." + f.Name, out string inside)
                        ? t.GetField(inside, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(b) : null;
                    Transform parent = (panel as GameObject)?.transform ?? (panel as Component)?.transform ?? b.transform;
                    object v = Make(f.FieldType, f.Name, parent, def, t.Name + "." + f.Name, 0, true, taken);
                    if (v != null) { f.SetValue(b, v); taken.Add(v); }
                    if (v is Component placed && def != null && def.Positions.TryGetValue(t.Name + "." + f.Name, out Vector3 point))
                    {
                        placed.transform.SetParent(null);
                        placed.transform.position = point;
                    }
                }
        }

        static bool Serialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));

        /// <summary>What a scene file would hold in a serialized field of that type.</summary>
        static object Make(Type type, string name, Transform parent, SceneDefinition def, string key, int depth, bool shared, HashSet<object> taken = null)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                int n = def != null && def.Lengths.TryGetValue(key, out int len) ? len : 0;
                var items = Enumerable.Range(0, n).Select(i => Make(element, name + i, parent, def, key + "[]", depth + 1, false)).ToList();
                if (type.IsArray)
                {
                    Array a = Array.CreateInstance(element, n);
                    for (int i = 0; i < n; i++) a.SetValue(items[i], i);
                    return a;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var i in items) list.Add(i);
                return list;
            }
            if (shared && def != null && def.Links.TryGetValue(key, out Type script) && typeof(Object).IsAssignableFrom(type))
            {
                var holder = SceneScripts().FirstOrDefault(script.IsInstanceOfType);
                if (holder != null) return Of(holder.transform, type);
            }
            if (shared && def != null && def.SharedPaths.TryGetValue(key, out string path))
            {
                string[] steps = path.Split('/'), field = steps[0].Split('.');
                var holder = SceneScripts().FirstOrDefault(x => x.GetType().Name == field[0]);
                object held = holder?.GetType().GetField(field[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(holder);
                Transform t = (held as GameObject)?.transform ?? (held as Component)?.transform;
                if (t != null) return Of(steps.Skip(1).Aggregate(t, (at, i) => at.GetChild(int.Parse(i))), type);
            }
            if (type == typeof(GameObject)) { var g = new GameObject(name); g.transform.SetParent(parent, false); AddChildren(g, def, key); return g; }
            if (type == typeof(Transform) || type == typeof(RectTransform)) { var g = new GameObject(name); g.transform.SetParent(parent, false); AddChildren(g, def, key); return g.transform; }
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return type.IsAbstract ? null : Asset(type, name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type.IsInterface) return null;
                if (shared && typeof(MonoBehaviour).IsAssignableFrom(type))
                {
                    var held = SceneScripts().FirstOrDefault(x => type.IsInstanceOfType(x) && !(taken?.Contains(x) ?? false));
                    if (held != null) return held;
                }
                var g = new GameObject(name);
                g.transform.SetParent(parent, false);
                AddChildren(g, def, key);
                return AddComponent(g, type, typeof(MonoBehaviour).IsAssignableFrom(type));
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            if (depth < 3 && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null
                && !typeof(Delegate).IsAssignableFrom(type))
            {
                object o = Activator.CreateInstance(type);
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (Serialized(f) && f.GetValue(o) == null)
                    {
                        object v = Make(f.FieldType, f.Name, parent, def, type.Name + "." + f.Name, depth + 1, true);
                        if (v != null) f.SetValue(o, v);
                    }
                return o;
            }
            return null;
        }

        /// <summary>The live scripts a field can point at: the active ones, and those of the scene being built.</summary>
        static IEnumerable<MonoBehaviour> SceneScripts() => Behaviours().Concat(sceneScripts ?? new List<MonoBehaviour>()).Where(x => !x.destroyed);

        /// <summary>The object at T as a field of that type holds it.</summary>
        static object Of(Transform t, Type type) =>
            type == typeof(GameObject) ? t.gameObject : typeof(Transform).IsAssignableFrom(type) ? t : (object)t.GetComponent(type);

        /// <summary>
        /// The children a scene file gives the object made for KEY ("Type.field", or "Type" for a scene
        /// object) or for one of its children ("KEY/i/j"): blank rows from With, named ones from Children;
        /// the Hidden ones start hidden.
        /// </summary>
        static void AddChildren(GameObject g, SceneDefinition def, string key)
        {
            if (def == null) return;
            foreach (string path in def.Lengths.Keys.Concat(def.ChildNames.Keys).Concat(def.Scripts.Keys).Concat(def.HiddenPaths)
                .Where(p => p == key || p.StartsWith(key + "/")).Distinct().ToList())
            {
                Transform t = g.transform;
                foreach (string i in path.Substring(key.Length).Split('/', StringSplitOptions.RemoveEmptyEntries)) t = t.GetChild(int.Parse(i));
                if (def.HiddenPaths.Contains(path)) t.gameObject.SetActive(false);
                if (def.ChildNames.TryGetValue(path, out var names))
                    for (int i = 0; i < names.Length; i++) t.GetChild(i).gameObject.name = names[i];
                else if (def.Lengths.TryGetValue(path, out int n) && n > 0) t.GetChild(n - 1);
                if (path != key && def.Scripts.TryGetValue(path, out var scripts)) foreach (var type in scripts) AddComponent(t.gameObject, type, true);
            }
        }

        /// <summary>A data asset: Resources/Assets/NAME.json, else TYPE.json; one instance per name.</summary>
        internal static ScriptableObject Asset(Type type, string name)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "Assets");
            string file = new[] { name, type.Name }.Select(n => Path.Combine(dir, n + ".json")).FirstOrDefault(File.Exists);
            string keyName = file != null ? Path.GetFileNameWithoutExtension(file) : type.Name;
            if (assets.TryGetValue(keyName, out var existing) && type.IsInstanceOfType(existing)) return existing;
            var so = ScriptableObject.CreateInstance(type);
            so.name = keyName;
            if (file != null) JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
            return assets[keyName] = so;
        }

        // ---- Instantiate ------------------------------------------------------------------------
        internal static Object Clone(Object original, Transform parent)
        {
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)CloneFields(so, new Dictionary<Object, Object>());
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original;
            var map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject clone;
            try { clone = CloneTree(source, parent, map); }
            finally { loading = wasLoading; }
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                RemapFields(pair.Value, map);
            clone.name = source.name + "(Clone)";
            if (clone.activeInHierarchy) ActivationChanged(clone, true);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            g.activeSelfFlag = source.activeSelfFlag;
            map[source] = g;
            map[source.transform] = g.transform;
            Transform st = source.transform, t = g.transform;
            t.SetParent(parent, false);
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (st is RectTransform sr && t is RectTransform tr)
            {
                tr.anchoredPosition = sr.anchoredPosition; tr.sizeDelta = sr.sizeDelta; tr.anchorMin = sr.anchorMin;
                tr.anchorMax = sr.anchorMax; tr.pivot = sr.pivot;
            }
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)CloneFields(c, map);
                copy.owner = g;
                if (copy is Behaviour b) { b.awoken = false; b.started = false; b.enableCalled = false; }
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in st.children.ToList()) CloneTree(child.gameObject, t, map);
            return g;
        }

        static object CloneFields(object source, Dictionary<Object, Object> map)
        {
            object copy = Activator.CreateInstance(source.GetType(), true);
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field is copied, private unserialized ones included, unlike Unity's
                    // Instantiate, which copies only serialized fields and leaves the rest at
                    // their initial values. Objects of nested [Serializable] classes, and the
                    // elements of copied lists, are shared with the original here, where Unity
                    // gives the clone its own copies.
                    if (f.IsInitOnly && f.DeclaringType.Namespace == "UnityEngine") continue;
                    object v = f.GetValue(source);
                    // A UnityEvent field gets a new empty event, so the clone has no listeners;
                    // Unity's clone keeps the persistent listeners set in the inspector.
                    if (v is Events.UnityEventBase) v = Activator.CreateInstance(v.GetType());
                    else if (v is IList list && !(v is Array) && Serialized(f)) v = Activator.CreateInstance(v.GetType(), list);
                    else if (v is Array arr && Serialized(f)) v = arr.Clone();
                    f.SetValue(copy, v);
                }
            return copy;
        }

        static void RemapFields(object target, Dictionary<Object, Object> map)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.IsValueType || f.IsInitOnly) continue;
                    object v = f.GetValue(target);
                    if (v is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out var mapped)) f.SetValue(target, mapped);
                    else if (v is IList list && !list.IsReadOnly)
                        for (int i = 0; i < list.Count; i++)
                            if (list[i] is Object e && map.TryGetValue(e, out var m)) list[i] = m;
                }
        }
    }
}
