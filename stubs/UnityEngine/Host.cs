// Stand-in for the game engine's player loop, scene loading and serializer: the engine is a
// host that is not rebuilt. Host is what the start (example/) drives to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs scripts without the engine. LoadScene destroys every root not kept on load, builds the
    /// registered scene with suppress raised so nothing wakes yet, then wakes each active root.
    /// Frame advances the clock, runs Start, FixedUpdate, Update, due coroutines and LateUpdate,
    /// then carries out queued destroys and a queued scene load. Every script message goes through
    /// Call, which finds the method by reflection, caches the lookup per type and name, and starts
    /// a coroutine when the method returns an enumerator. Serializer copies a hierarchy for
    /// Instantiate, with suppress raised so no Awake or OnEnable runs until the copy and its field
    /// values are in place.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static int suppress;
        static volatile bool quitRequested;

        /// <summary>Where PlayerPrefs keeps its keys between runs.</summary>
        public static string PrefsFile = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NeverRage", "PlayerPrefs.json");

        /// <summary>Set by Application.Quit, from any thread.</summary>
        public static bool QuitRequested { get { return quitRequested; } internal set { quitRequested = value; } }

        public static string ActiveScene { get; private set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Makes an asset of a GameObject: it stays out of the scene's frames; Instantiate gives active copies.</summary>
        public static GameObject MakePrefab(GameObject go) { go.isPrefab = true; go.keptOnLoad = false; return go; }

        public static IEnumerable<GameObject> Roots { get { return objects.Where(o => o.transform.parent == null).ToList(); } }

        /// <summary>Everything not kept by DontDestroyOnLoad goes, then the scene is built and woken.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
            foreach (GameObject go in Roots.Where(o => !o.keptOnLoad)) DestroyNow(go);
            ActiveScene = name;
            suppress++;
            try { scenes[name](); }
            finally { suppress--; }
            foreach (GameObject root in Roots) if (root.activeInHierarchy) Activate(root);
        }

        /// <summary>One frame: Start, FixedUpdate, Update, coroutines, LateUpdate, then destroys and scene loads.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Time.frameCount++;
            // FixedUpdate runs exactly once a frame here, with Time.deltaTime fixed at 0.02, while
            // Unity runs it zero or more times a frame to keep pace with real time.
            RunPhase("FixedUpdate");
            RunPhase("Update");
            RunStarts();
            // Deactivate stops no coroutines here, while Unity stops a MonoBehaviour's coroutines
            // when its GameObject is deactivated.
            foreach (Coroutine c in coroutines.ToArray()) if (c.Due) c.Step();
            coroutines.RemoveAll(c => c.done);
            RunPhase("LateUpdate");
            Input.EndFrame();
            foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        /// <summary>OnApplicationQuit on every component, so network threads end.</summary>
        public static void Quit()
        {
            foreach (Behaviour b in AllBehaviours()) if (b.awoken) Call(b, "OnApplicationQuit");
        }

        /// <summary>Quits and clears everything, as a fresh start of the program.</summary>
        public static void Reset()
        {
            Quit();
            foreach (GameObject go in Roots) DestroyNow(go);
            objects.Clear(); pendingDestroy.Clear(); coroutines.Clear();
            pendingScene = null; quitRequested = false; ActiveScene = null;
            Time.time = 0; Time.frameCount = 0;
            Input.Reset();
            Cursor.lockState = CursorLockMode.None; Cursor.visible = true;
            PlayerPrefs.values = null;
        }

        static IEnumerable<Behaviour> AllBehaviours()
        {
            return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<Behaviour>();
        }

        static void RunStarts()
        {
            foreach (Behaviour b in AllBehaviours())
            {
                if (!b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Call(b, "Start"); }
            }
        }

        static void RunPhase(string method)
        {
            RunStarts();
            foreach (Behaviour b in AllBehaviours()) if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, method);
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform) foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        internal static void Activate(GameObject go)
        {
            if (suppress > 0) return;
            foreach (GameObject g in Subtree(go).ToList()) foreach (Component c in g.components.ToArray()) Awaken(c);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in Subtree(go).ToList()) foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray()) Disable(b);
        }

        /// <summary>Awake once, then OnEnable each time a component becomes active and enabled.</summary>
        internal static void Awaken(Component c)
        {
            Behaviour b = c as Behaviour;
            if (suppress > 0 || b == null || b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.onEnableCalled && !b.destroyed && b.gameObject.activeInHierarchy) { b.onEnableCalled = true; Call(b, "OnEnable"); }
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.onEnableCalled) return;
            b.onEnableCalled = false;
            Call(b, "OnDisable");
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            if (go == null)
            {
                Component c = (Component)o;
                if (c is Behaviour b) { Disable(b); Call(b, "OnDestroy"); }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            List<GameObject> tree = Subtree(go).ToList();
            Deactivate(go);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components) { if (c is Behaviour b) Call(b, "OnDestroy"); c.destroyed = true; }
                g.destroyed = true;
                objects.Remove(g);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        /// <summary>Calls a script's message method by name, whatever its access; an exception is logged and the frame goes on.</summary>
        internal static void Call(Behaviour b, string name)
        {
            Tuple<Type, string> key = Tuple.Create(b.GetType(), name);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = b.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                IEnumerator routine = m.Invoke(b, null) as IEnumerator;
                if (routine != null) ((MonoBehaviour)b).StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                string where = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " " + where);
            }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        float resumeAt;
        int resumeFrame;

        internal bool Due { get { return !done && Time.frameCount >= resumeFrame && Time.time >= resumeAt - 0.0001f; } }

        internal void Step()
        {
            if (owner.destroyed) { done = true; return; }
            if (!routine.MoveNext()) { done = true; return; }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // A yielded value that is not WaitForSeconds, another Coroutine included, resumes on
            // the next frame, whereas Unity waits for a yielded Coroutine to finish.
            resumeAt = wait == null ? 0 : Time.time + wait.seconds;
            resumeFrame = Time.frameCount + 1;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The engine's serializer rules for a component's fields, and Instantiate's copy.</summary>
    static class Serializer
    {
        static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static bool IsSerializableClassOrStruct(Type t)
        {
            return (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsPrimitive && !t.IsEnum && t != typeof(string)
                && !typeof(Delegate).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            return (t.IsValueType && IsEngine(t)) || IsSerializableClassOrStruct(t);
        }

        /// <summary>Fields the engine keeps: public or [SerializeField], of a type it can serialize.</summary>
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (IsEngine(t) || ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType))) yield return f;
                }
            }
        }

        /// <summary>A serialized [Serializable] class is never null, a string is "" and an array is empty.</summary>
        internal static void FillDefaults(object target, int depth = 0)
        {
            if (depth > 7 || IsEngine(target.GetType())) return;
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                Type t = f.FieldType;
                object v = f.GetValue(target);
                if (t == typeof(string)) { if (v == null) f.SetValue(target, ""); }
                else if (t.IsArray) { if (v == null) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0)); }
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) { if (v == null) f.SetValue(target, Activator.CreateInstance(t)); }
                else if (IsSerializableClassOrStruct(t))
                {
                    if (v == null) v = Activator.CreateInstance(t);
                    if (!IsEngine(t)) FillDefaults(v, depth + 1);
                    f.SetValue(target, v);
                }
            }
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map, depth));
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (o != null) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
            Type t = v.GetType();
            if (t.IsArray)
            {
                Array from = (Array)v;
                Array to = Array.CreateInstance(t.GetElementType(), from.Length);
                for (int i = 0; i < from.Length; i++) to.SetValue(Copy(from.GetValue(i), map, depth), i);
                return to;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList to = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) to.Add(Copy(item, map, depth));
                return to;
            }
            if (IsSerializableClassOrStruct(t))
            {
                object to = t.IsValueType ? v : Activator.CreateInstance(t);
                CopyFields(v, to, map, depth + 1);
                return to;
            }
            return v;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject clone = new GameObject(src.name) { tag = src.tag, activeSelfValue = src.activeSelfValue };
            if (src.transform is RectTransform) clone.transform.ConvertToRect();
            map[src] = clone;
            map[src.transform] = clone.transform;
            // Only local position and rotation, plus anchoredPosition on a RectTransform, carry
            // over, whereas Unity's Instantiate copies the whole Transform, scale included.
            clone.transform.localPosition = src.transform.localPosition;
            clone.transform.localRotation = src.transform.localRotation;
            if (src.transform is RectTransform rect) ((RectTransform)clone.transform).anchoredPosition = rect.anchoredPosition;
            if (parent != null) clone.transform.SetParent(parent, false);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.owner = clone;
                clone.components.Add(copy);
                map[c] = copy;
                sources.Add(c);
            }
            foreach (Transform child in src.transform) CloneTree(child.gameObject, clone.transform, map, sources);
            return clone;
        }

        /// <summary>A deep copy of the hierarchy whose references inside it point at the copies; a prefab's clone is active.</summary>
        internal static T Instantiate<T>(T original, Transform parent, Tuple<Vector3, Quaternion> pose) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            Host.suppress++;
            GameObject clone;
            try
            {
                clone = CloneTree(src, null, map, sources);
                foreach (Component c in sources) CopyFields(c, map[c], map);
                clone.name = src.name + "(Clone)";
                // A prefab's copy is made active here, whereas Unity's Instantiate keeps the
                // original's activeSelf, so an inactive prefab gives an inactive instance.
                if (src.isPrefab) clone.activeSelfValue = true;
                if (parent != null) clone.transform.SetParent(parent, false);
                if (pose != null) { clone.transform.position = pose.Item1; clone.transform.rotation = pose.Item2; }
            }
            finally { Host.suppress--; }
            if (clone.activeInHierarchy) Host.Activate(clone);
            return (T)map[original];
        }
    }
}
