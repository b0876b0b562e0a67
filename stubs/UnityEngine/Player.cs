// Stand-in for the Unity engine: the player loop that the host and the tests drive (scenes, frames, lifecycle, invokes, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameStep = 1f / 60f;

        // Where log lines go; the host prints them.
        public static Action<string> Log = Console.WriteLine;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float at, repeat;
        }

        class Scene
        {
            public string name;
            public int index;
            public Action build;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Scene> scenes = new List<Scene>();
        static readonly List<MonoBehaviour> waking = new List<MonoBehaviour>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int building;
        static Scene pendingScene;
        static AsyncOperation pendingLoad;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool QuitRequested { get; internal set; }
        public static string LoadedScene { get; private set; }
        internal static int LoadedIndex { get; private set; }

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            scenes.RemoveAll(s => s.name == name && s.index == buildIndex);
            scenes.Add(new Scene { name = name, index = buildIndex, build = build });
        }

        public static GameObject CreatePrefab(string name)
        {
            GameObject go = new GameObject(name);
            go.isPrefab = true;
            return go;
        }

        // Tears the whole world down, as quitting the game would; saves are written and read again afterwards.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.destroyed) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            waking.Clear();
            keysDown.Clear();
            building = 0;
            pendingScene = null;
            pendingLoad = null;
            QuitRequested = false;
            LoadedScene = null;
            Time.Reset();
            PlayerPrefs.Unload();
            Physics.Reset();
        }

        public static void LoadScene(string name) { Application.LoadLevel(name); Frame(); }

        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        public static void Step(int frames)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Run(float seconds) { Step((int)Math.Round(seconds / FrameStep)); }

        // One frame: Start, FixedUpdate and triggers, Update, invokes, coroutines, LateUpdate, then destroys and level loads.
        public static void Frame()
        {
            Time.Advance();
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list) StartIfDue(b);
            if (Time.timeScale > 0f)
            {
                // FixedUpdate runs exactly once per frame while timeScale is above zero; Unity
                // runs it zero or more times per frame on its own fixed timestep.
                foreach (MonoBehaviour b in list) if (Runs(b)) Call(b, "FixedUpdate", null);
                Physics.Step();
            }
            foreach (MonoBehaviour b in list)
            {
                if (!Runs(b)) continue;
                StartIfDue(b);
                Call(b, "Update", null);
            }
            RunInvokes();
            RunCoroutines();
            foreach (MonoBehaviour b in list) if (Runs(b)) Call(b, "LateUpdate", null);
            keysDown.Clear();
            RunDestroys();
            if (pendingScene != null) DoLoad();
            PlayerPrefs.Flush();
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabledFlag && b.awoken && b.gameObject.activeInHierarchy; }

        static void StartIfDue(MonoBehaviour b)
        {
            if (b.started || !Runs(b)) return;
            b.started = true;
            object r = CallForResult(b, "Start", null);
            if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r, null);
        }

        // ---- scenes

        internal static void RequestLoad(string name, int index, AsyncOperation op)
        {
            Scene s = scenes.Find(x => name != null ? x.name == name : x.index == index);
            if (s == null)
            {
                Debug.LogError("Level '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            pendingScene = s;
            pendingLoad = op;
        }

        static void DoLoad()
        {
            Scene s = pendingScene;
            AsyncOperation op = pendingLoad;
            pendingScene = null;
            pendingLoad = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad && !go.isPrefab && !go.destroyed) DestroyNow(go);
            foreach (GameObject go in objects.ToArray())
                if (go.isPrefab && !go.keepOnLoad && go.transform.parent == null) DestroyNow(go);
            Compact();
            LoadedScene = s.name;
            LoadedIndex = s.index;
            BeginBuild();
            s.build();
            EndBuild();
            // An asynchronous load is built and marked done in the same frame as a plain one;
            // Unity spreads such a load over later frames.
            if (op != null) op.done = true;
        }

        // While a scene or a copy is built, Awake waits until every object of it exists.
        internal static void BeginBuild() { building++; }

        internal static void EndBuild()
        {
            if (--building > 0) return;
            MonoBehaviour[] list = waking.ToArray();
            waking.Clear();
            foreach (MonoBehaviour b in list) Wake(b);
        }

        // ---- lifecycle

        internal static void Register(GameObject go) { objects.Add(go); }

        // The root objects of the world, active or not (prefabs aside).
        public static GameObject[] Roots()
        {
            return objects.FindAll(go => !go.destroyed && !go.isPrefab && go.transform.parent == null).ToArray();
        }

        internal static IEnumerable<GameObject> Objects()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed) yield return go;
        }

        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null) behaviours.Add(b);
            if (c is Collider) Physics.Add((Collider)c);
            if (b != null && c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                if (building > 0)
                {
                    if (!waking.Contains(b)) waking.Add(b);
                    return;
                }
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b.enabledFlag && !b.onEnabled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.onEnabled = true;
                Call(b, "OnEnable", null);
            }
        }

        static void Sleep(MonoBehaviour b)
        {
            if (!b.onEnabled) return;
            b.onEnabled = false;
            Call(b, "OnDisable", null);
        }

        internal static void Refresh(Behaviour c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            if (b.enabledFlag) Wake(b);
            else Sleep(b);
        }

        // The object's activeInHierarchy changed: wake or put to sleep its scripts and its children's.
        internal static void Refresh(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.destroyed) continue;
                if (active) Wake(b);
                else
                {
                    Sleep(b);
                    StopCoroutines(b, null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf_) Refresh(child.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, delay <= 0f ? -1f : Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroys.Remove(d);
                if (!d.Key.destroyed) DestroyNow(d.Key);
            }
            Compact();
        }

        static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (ReferenceEquals(go, null))
            {
                Component c = (Component)obj;
                // Destroying a Transform takes its whole GameObject down here; Unity refuses to
                // destroy a Transform component and logs an error instead.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                Sleep(b);
                if (b.awoken) Call(b, "OnDestroy", null);
                StopCoroutines(b, null);
                CancelInvoke(b, null);
            }
            c.destroyed = true;
        }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            Physics.Compact();
        }

        // ---- messages

        static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
            methods[key] = m;
            return m;
        }

        // Calls a message by name, private methods included; an exception is logged and the loop goes on.
        internal static bool Call(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null) return false;
            Invoke(b, m, value);
            return true;
        }

        internal static object CallForResult(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = Find(b.GetType(), name);
            return m == null ? null : Invoke(b, m, value);
        }

        static object Invoke(MonoBehaviour b, MethodInfo m, object value)
        {
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                return m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // ---- invokes

        internal static void AddInvoke(MonoBehaviour b, string method, float time, float repeat)
        {
            if (Find(b.GetType(), method) == null)
            {
                Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            invokes.Add(new Invocation { target = b, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour b, string method)
        {
            invokes.RemoveAll(i => i.target == (object)b && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour b, string method)
        {
            return invokes.Exists(i => i.target == (object)b && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.at > Time.time + 1e-5f || !invokes.Contains(i)) continue;
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0f) i.at += i.repeat;
                else invokes.Remove(i);
                Call(i.target, i.method, null);
            }
        }

        // ---- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { owner = b, methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour b, string methodName)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == (object)b && (methodName == null || c.methodName == methodName))
                {
                    c.done = true;
                    coroutines.Remove(c);
                }
        }

        static void Advance(Coroutine c)
        {
            c.waitFor = null;
            while (true)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    c.stack.Clear();
                }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                        coroutines.Remove(c);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                c.waitFor = y;
                c.yieldedFrame = Time.frameCount;
                if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            object w = c.waitFor;
            if (w is WaitForSeconds) return Time.time + 1e-5f >= c.resumeAt;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).done;
            // Any other yielded value, null included, resumes on the next frame after Update;
            // Unity resumes WaitForFixedUpdate after the physics step and WaitForEndOfFrame after
            // rendering, which this loop never tells apart.
            return Time.frameCount > c.yieldedFrame;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !coroutines.Contains(c)) continue;
                if (c.owner.destroyed) { coroutines.Remove(c); continue; }
                if (Ready(c)) Advance(c);
            }
        }
    }
}
