// Stand-in for Unity's player loop, Time and Input (Unity can't be had here): the host program and the tests
// drive the scene through Engine (load the scene, frames of a given length, taps, pause, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const double Eps = 1e-4;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<Type, Hooks> hooks = new Dictionary<Type, Hooks>();
        static bool tapPending;
        internal static int frameCount;

        // The usual frame length (seconds): the default of Wait and Tap.
        public const float FrameTime = 0.05f;

        public static bool IsLoaded { get; private set; }

        // Exceptions thrown by game code the engine called (logged to stderr too, as Unity does).
        public static readonly List<Exception> Exceptions = new List<Exception>();

        // Marks the scene loaded and wakes everything built so far, in creation order.
        public static void LoadScene()
        {
            IsLoaded = true;
            foreach (MonoBehaviour m in Behaviours()) TryAwake(m);
        }

        public static void Frame(float dt)
        {
            if (!IsLoaded) LoadScene();
            frameCount++;
            // Unlike Unity, which clamps deltaTime to Time.maximumDeltaTime, this stub applies no
            // cap: Frame(1f) at timeScale 1 gives a deltaTime of 1.
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            Input.down = tapPending;
            tapPending = false;
            Physics2D.Step();
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour m in all)
                if (!m.started && m.awoken && m.enabled && Runs(m))
                {
                    m.started = true;
                    if (Call(m, HooksOf(m).Start) is IEnumerator routine) StartCoroutine(m, routine);
                }
            foreach (MonoBehaviour m in all)
                if (m.started && m.enabled && Runs(m)) Call(m, HooksOf(m).Update);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && !c.endOfFrame && c.frame < frameCount && Time.now + Eps >= c.resumeAt && Runs(c.owner)) Step(c);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.endOfFrame && Runs(c.owner)) Step(c);
            coroutines.RemoveAll(c => c.done);
            var due = doomed.FindAll(d => d.at <= Time.now + Eps);
            doomed.RemoveAll(d => d.at <= Time.now + Eps);
            foreach (var d in due) d.target.Kill();
            Input.down = false;
        }

        // Frames of FrameTime seconds (the last one shorter) until `seconds` have passed.
        public static void Wait(float seconds)
        {
            for (double left = seconds; left > Eps; left -= FrameTime) Frame((float)Math.Min(FrameTime, left));
        }

        // A tap at that screen point: mouse button 0 is down during the one frame this runs.
        public static void Tap(Vector2 screenPos, float frame = FrameTime)
        {
            Input.mousePosition = screenPos;
            tapPending = true;
            Frame(frame);
        }

        public static void Pause()
        {
            Broadcast(h => h.Pause, true);
            PlayerPrefs.Save();
        }

        public static void Resume() { Broadcast(h => h.Pause, false); }

        // The app closes: OnApplicationQuit, prefs saved, everything gone; ready for a new LoadScene.
        public static void Quit()
        {
            Broadcast(h => h.Quit);
            PlayerPrefs.Save();
            PlayerPrefs.Unload();
            foreach (GameObject go in objects.ToArray()) go.Kill();
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            Physics2D.pushed.Clear();
            Resources.Clear();
            IsLoaded = false;
            frameCount = 0;
            tapPending = false;
            Input.down = false;
            Input.mousePosition = Vector3.zero;
            Time.now = 0;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
        }

        // Marks go and its hierarchy as an asset (no lifecycle, never found); path registers it for Resources.Load.
        public static void Prefab(GameObject go, string path = null)
        {
            go.asset = true;
            StopCoroutinesUnder(go);
            if (path != null) Resources.Register(path, go);
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                if (go.IsLive)
                    foreach (Component c in go.components) if (c is MonoBehaviour m) list.Add(m);
            return list;
        }

        static bool Runs(MonoBehaviour m) { return !m.destroyed && m.gameObject.IsLive && m.gameObject.activeInHierarchy; }

        static void Broadcast(Func<Hooks, MethodInfo> pick, params object[] args)
        {
            foreach (MonoBehaviour m in Behaviours()) if (m.awoken && !m.destroyed) Call(m, pick(HooksOf(m)), args);
        }

        internal static void ScheduleDestroy(Object target, float delay) { doomed.Add((target, Time.now + delay)); }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            if (now) Awaken(go);
            else StopCoroutinesUnder(go);
        }

        // Awake for the behaviours of the hierarchy under root that are active in it, in hierarchy order.
        internal static void Awaken(GameObject root)
        {
            var list = new List<MonoBehaviour>();
            Collect(root, list);
            foreach (MonoBehaviour m in list) TryAwake(m);
        }

        static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            foreach (Component c in go.components) if (c is MonoBehaviour m) list.Add(m);
            for (int i = 0; i < go.transform.childCount; i++) Collect(go.transform.GetChild(i).gameObject, list);
        }

        internal static void TryAwake(MonoBehaviour m)
        {
            if (m.awoken || !IsLoaded || !Runs(m)) return;
            m.awoken = true;
            Call(m, HooksOf(m).Awake);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more || c.done) { c.done = true; return; }
            object yielded = c.routine.Current;
            c.frame = frameCount;
            c.endOfFrame = yielded is WaitForEndOfFrame;
            // Any other yielded value, a Coroutine included, resumes the routine on the next
            // frame, whereas Unity waits for a yielded Coroutine to finish.
            c.resumeAt = yielded is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }

        internal static void StopCoroutinesOf(Component owner)
        {
            foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner, owner)) c.done = true;
        }

        internal static void StopCoroutinesUnder(GameObject root)
        {
            foreach (Coroutine c in coroutines)
                for (Transform t = c.owner.transform; !(t is null); t = t.parent)
                    if (ReferenceEquals(t, root.transform)) { c.done = true; break; }
        }

        internal sealed class Hooks { internal MethodInfo Awake, Start, Update, Pause, Quit, Collision; }

        internal static Hooks HooksOf(MonoBehaviour m)
        {
            Type t = m.GetType();
            if (!hooks.TryGetValue(t, out Hooks h))
                hooks[t] = h = new Hooks
                {
                    Awake = Find(t, "Awake"), Start = Find(t, "Start"), Update = Find(t, "Update"),
                    Pause = Find(t, "OnApplicationPause", typeof(bool)), Quit = Find(t, "OnApplicationQuit"),
                    Collision = Find(t, "OnCollisionEnter2D", typeof(Collision2D)),
                };
            return h;
        }

        // Private or public, declared in the type or one of its bases.
        static MethodInfo Find(Type t, string name, params Type[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, flags, null, args, null);
                if (m != null) return m;
            }
            return null;
        }

        internal static object Call(MonoBehaviour m, MethodInfo method, params object[] args)
        {
            if (method == null) return null;
            try { return method.Invoke(m, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static void Report(Exception e)
        {
            Exceptions.Add(e);
            Console.Error.WriteLine(e);
        }
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        internal static bool down;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 can read as pressed in this stub; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
    }
}
