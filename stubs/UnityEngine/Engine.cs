// Stand-in for the Unity engine's player loop: frames, messages, coroutines, Instantiate,
// Destroy and level loads, driven by the host through UnityHost. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: what a scene and a player would do.</summary>
    public static class UnityHost
    {
        public static readonly List<string> Logs = new List<string>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<string> Labels = new List<string>();
        public static bool QuitRequested;
        public static int Frame { get; internal set; }

        /// <summary>An empty world in level <paramref name="level"/>. Prefs are read anew from the save file
        /// (UNITY_PREFS_FILE), else cleared, unless <paramref name="keepPrefs"/>.</summary>
        public static void Reset(string level = "", bool keepPrefs = false)
        {
            foreach (GameObject g in Engine.all.ToList()) Engine.Remove(g);
            Engine.routines.Clear();
            Engine.doomed.Clear();
            Engine.pendingLevel = null;
            Logs.Clear(); OpenedUrls.Clear(); Labels.Clear();
            QuitRequested = false;
            Frame = 0;
            Engine.time = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Application.loadedLevelName = level;
            // The language, device id and random seed are fixed on every reset, where Unity takes
            // the first two from the device and seeds its generator at random.
            Application.systemLanguage = SystemLanguage.English;
            SystemInfo.deviceUniqueIdentifier = "a1b2c3d4e5f60718";
            if (!keepPrefs) PlayerPrefs.Load();
            Random.InitState(1);
        }

        /// <summary>An object kept out of the running scene, as a prefab is.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { inScene = false };
        }

        /// <summary>Every live component of type T in the running scene.</summary>
        public static List<T> Live<T>()
        {
            return Engine.Live().SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToList();
        }

        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
        public static void ClickButton(string text) { GUI.clicked.Add(text); }
        public static void Seed(int seed) { Random.InitState(seed); }
        public static void SetLanguage(SystemLanguage language) { Application.systemLanguage = language; }

        /// <summary>One frame of <paramref name="delta"/> seconds (scaled by Time.timeScale).</summary>
        public static void Step(float delta = 1f / 60f)
        {
            Frame++;
            Time.deltaTime = delta * Time.timeScale;
            Engine.time += Time.deltaTime;
            foreach (MonoBehaviour b in Engine.Behaviours().Where(b => !b.started).ToList())
            {
                if (!b.isActiveAndEnabled) continue;
                b.started = true;
                if (Engine.Call(b, "Start", null, false) is IEnumerator e) Engine.StartCoroutine(b, e);
            }
            // Update is the only per-frame message; FixedUpdate and LateUpdate are never called
            // here, unlike Unity.
            foreach (MonoBehaviour b in Engine.Behaviours().Where(b => b.started).ToList())
                if (b.isActiveAndEnabled) Engine.Call(b, "Update", null, false);
            foreach (Engine.Routine r in Engine.routines.ToList())
                if (r.owner.gameObject.activeInHierarchy) Engine.Advance(r);
            Labels.Clear();
            // OnGUI runs once per frame for each active and enabled behaviour; Unity calls it at
            // least twice a frame, for layout and repaint, and again for each input event.
            foreach (MonoBehaviour b in Engine.Behaviours().ToList())
                if (b.isActiveAndEnabled) Engine.Call(b, "OnGUI", null, false);
            Input.pressed.Clear();
            GUI.clicked.Clear();
            Engine.EndOfFrame();
        }

        /// <summary>Steps frames of <paramref name="delta"/> seconds until <paramref name="seconds"/> of the host's time have passed.</summary>
        public static void Run(float seconds, float delta = 0.1f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += delta) Step(delta);
        }
    }

    internal static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public int resumeFrame;
            public double resumeTime;
            public Coroutine handle = new Coroutine(), waitFor;
        }

        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        internal static string pendingLevel;
        internal static double time;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static IEnumerable<GameObject> Live()
        {
            return all.ToList().Where(g => !g.destroyed && g.InScene && g.activeInHierarchy);
        }

        internal static IEnumerable<MonoBehaviour> Behaviours()
        {
            return all.Where(g => !g.destroyed && g.InScene).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.destroyed && b.awoken);
        }

        internal static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            return methods[key] = found;
        }

        /// <summary>Calls a message method with or without its one argument; returns what it returns.</summary>
        internal static object Call(Component target, string name, object value, bool hasValue)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 1 && !hasValue)
            {
                Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name + ": it needs a parameter");
                return null;
            }
            object[] args = ps.Length == 0 ? new object[0] : new[] { Convert(value, ps[0].ParameterType) };
            // An exception from the message is rethrown with its own stack trace, so it ends the
            // rest of Step for that frame; Unity logs such an exception and goes on calling the
            // other scripts.
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type);
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = false;
            if (go != null && go.activeInHierarchy)
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed || Find(b.GetType(), name) == null) continue;
                    received = true;
                    Call(b, name, value, hasValue);
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        /// <summary>Runs Awake and OnEnable on what has become live, and stops what has gone.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go == null) return;
            foreach (Transform t in go.transform.Hierarchy().ToList())
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    bool live = !b.destroyed && t.gameObject.InScene && t.gameObject.activeInHierarchy;
                    if (live && !b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake", null, false);
                    }
                    if (live && b.enabled && !b.onEnabled)
                    {
                        b.onEnabled = true;
                        Call(b, "OnEnable", null, false);
                    }
                    else if (!(live && b.enabled) && b.onEnabled)
                    {
                        // The flag is cleared, but OnDisable is never called, while Unity calls
                        // OnDisable when a behaviour is disabled or its object leaves the active
                        // hierarchy.
                        b.onEnabled = false;
                        if (!live) routines.RemoveAll(r => r.owner == b);
                    }
                }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(e);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        internal static void Advance(Routine r)
        {
            if (UnityHost.Frame < r.resumeFrame || time < r.resumeTime - 1e-6 || (r.waitFor != null && !r.waitFor.done)) return;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                if (!top.MoveNext()) { r.stack.Pop(); continue; }
                object y = top.Current;
                r.resumeFrame = UnityHost.Frame + 1;
                r.resumeTime = 0;
                r.waitFor = null;
                if (y is WaitForSeconds w) r.resumeTime = time + w.seconds;
                else if (y is Coroutine c) r.waitFor = c;
                else if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                // Any other yielded value, null included, just waits for the next frame here; in
                // Unity, for instance, WaitForEndOfFrame resumes within the same frame.
                return;
            }
            r.handle.done = true;
            routines.Remove(r);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, null, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            Refresh(clone);
            return original is GameObject ? clone : (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var clone = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = clone;
            map[source.transform] = clone.transform;
            if (parent != null) { clone.transform.parent = parent; }
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            clone.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children.ToList())
                CloneTree(child.gameObject, clone.transform, map);
            return clone;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).isEnabled = fb.isEnabled;
            // Every instance field is copied, private and non-serialized ones too; a reference
            // that is neither in the cloned tree nor an array of Objects, such as a List or a
            // [Serializable] class instance, ends up shared with the original, whereas Unity
            // copies only serialized fields and gives the clone its own copies of them.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null)) doomed.Add(new KeyValuePair<Object, double>(obj, time + delay));
        }

        internal static void EndOfFrame()
        {
            foreach (var d in doomed.ToList())
            {
                if (d.Value > time + 1e-6) continue;
                doomed.Remove(d);
                Remove(d.Key);
            }
            if (pendingLevel != null)
            {
                pendingLevel = null;
                foreach (GameObject g in all.ToList())
                    if (g.transform.parent == null && !g.transform.root.gameObject.keepOnLoad && g.inScene) Remove(g);
            }
        }

        /// <summary>
        /// Removal marks the object and its components destroyed without calling OnDisable or
        /// OnDestroy, both of which Unity calls.
        /// </summary>
        internal static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.Hierarchy().ToList())
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                    all.Remove(t.gameObject);
                }
                go.transform.parent?.children.Remove(go.transform);
                routines.RemoveAll(r => r.owner.destroyed);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject?.components.Remove(c);
                routines.RemoveAll(r => r.owner == c);
            }
        }
    }

    /// <summary>Unity's serializer leaves no [Serializable] object, array or string null in a script.</summary>
    internal static class Serializer
    {
        internal static void Fill(object target, int depth = 0)
        {
            if (depth > 8) return;
            // Only public fields are filled, and only strings, one-dimensional arrays and
            // [Serializable] classes; a private [SerializeField] field or a List field stays null
            // here, whereas Unity's serializer fills those as well.
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.DeclaringType.Namespace == "UnityEngine" && target is Component) continue;
                object v = f.GetValue(target);
                if (t == typeof(string)) { if (v == null) f.SetValue(target, ""); }
                else if (t.IsArray && t.GetArrayRank() == 1)
                {
                    if (v == null) f.SetValue(target, v = Array.CreateInstance(t.GetElementType(), 0));
                    if (Serializable(t.GetElementType()))
                        foreach (int i in Enumerable.Range(0, ((Array)v).Length))
                        {
                            if (((Array)v).GetValue(i) == null) ((Array)v).SetValue(Activator.CreateInstance(t.GetElementType()), i);
                            Fill(((Array)v).GetValue(i), depth + 1);
                        }
                }
                else if (Serializable(t))
                {
                    if (v == null) f.SetValue(target, v = Activator.CreateInstance(t));
                    Fill(v, depth + 1);
                }
            }
        }

        static bool Serializable(Type t)
        {
            return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsArray && t != typeof(string) && !typeof(Object).IsAssignableFrom(t)
                && t.GetConstructor(Type.EmptyTypes) != null && !(t.Namespace ?? "").StartsWith("System");
        }
    }
}
