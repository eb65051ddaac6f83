// Stand-in for the Unity player loop: scene registry, lifecycle messages, Invoke, coroutines, Destroy and the frame clock (host API: Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameTime = 1f / 30f;

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        class InvokeEntry { public MonoBehaviour mb; public string name; public float due, rate; }
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        class PendingDestroy { public Object obj; public float due; }
        static readonly List<PendingDestroy> pending = new List<PendingDestroy>();
        internal static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
        static int frame;
        static bool inFrame;

        // ---- host API ----
        public static void Tick(float seconds)
        {
            float end = Time.unscaledTime + seconds;
            do Frame(); while (Time.unscaledTime < end - 1e-5f);
        }

        public static void Reset()
        {
            foreach (var go in scene.ToArray()) if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
            foreach (var go in scene.ToArray()) if (!go.destroyed) DestroyNow(go);
            scene.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); pending.Clear();
            keysNext.Clear(); keysNow.Clear();
            Resources.Clear();
            Time.Reset();
            frame = 0;
            Application.isQuitRequested = false;
        }

        public static void PressKey(KeyCode key) { keysNext.Add(key); }

        static void Frame()
        {
            frame++;
            Time.Advance(frameTime);
            keysNow.Clear(); keysNow.UnionWith(keysNext); keysNext.Clear();
            inFrame = true;
            try
            {
                foreach (var mb in behaviours.ToArray())
                    if (Live(mb) && !mb.started) { mb.started = true; CallStart(mb); }
                foreach (var mb in behaviours.ToArray())
                    if (Live(mb) && mb.started) Message(mb, "Update");
                RunInvokes();
                RunCoroutines(false);
                foreach (var mb in behaviours.ToArray())
                    if (Live(mb) && mb.started) Message(mb, "LateUpdate");
                RunCoroutines(true);
                RunDestroys();
            }
            finally { inFrame = false; keysNow.Clear(); }
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled0 && mb.go.inScene && mb.go.activeInHierarchy; }

        static void CallStart(MonoBehaviour mb)
        {
            var mi = FindMethod(mb.GetType(), "Start");
            if (mi == null) return;
            var r = Call(mb, mi, null);
            if (r is IEnumerator it) StartCoroutine(mb, it);
        }

        // ---- scene ----
        internal static IEnumerable<GameObject> SceneObjects() { foreach (var go in scene.ToArray()) if (!go.destroyed && go.inScene) yield return go; }

        internal static void AddToScene(GameObject root)
        {
            var all = new List<GameObject>(); Gather(root, all);
            foreach (var go in all)
            {
                if (go.inScene) continue;
                go.inScene = true; scene.Add(go);
                foreach (var c in go.components) if (c is MonoBehaviour mb) behaviours.Add(mb);
            }
            Refresh(root);
        }

        static void Gather(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var c in go.transform.children.ToArray()) Gather(c.gameObject, into);
        }

        internal static void Register(MonoBehaviour mb) { if (!behaviours.Contains(mb)) behaviours.Add(mb); }

        // Brings Awake/OnEnable/OnDisable state of a hierarchy in line with activation.
        internal static void Refresh(GameObject go)
        {
            if (go.destroyed || !go.inScene) return;
            foreach (var c in go.components.ToArray()) if (c is MonoBehaviour mb) RefreshOne(mb);
            foreach (var ch in go.transform.children.ToArray()) Refresh(ch.gameObject);
        }

        internal static void RefreshOne(MonoBehaviour mb)
        {
            var go = mb.go;
            if (mb.destroyed || go == null || !go.inScene) return;
            if (go.activeInHierarchy)
            {
                if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
                bool want = mb.enabled0 && !mb.destroyed && go.activeInHierarchy;
                if (want && !mb.enabledState) { mb.enabledState = true; Message(mb, "OnEnable"); }
                else if (!want && mb.enabledState) { mb.enabledState = false; Message(mb, "OnDisable"); }
            }
            else
            {
                if (mb.enabledState) { mb.enabledState = false; Message(mb, "OnDisable"); }
                StopCoroutines(mb, k => true);
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj is GameObject g && !g.inScene && !inFrame && t <= 0f) { DestroyNow(obj); return; }
            pending.Add(new PendingDestroy { obj = obj, due = Time.time + Math.Max(0f, t) });
        }

        static void RunDestroys()
        {
            foreach (var p in pending.ToArray())
            {
                if (p.due > Time.time + 1e-6f) continue;
                pending.Remove(p);
                if (!p.obj.destroyed) DestroyNow(p.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var all = new List<GameObject>(); Gather(go, all);
                foreach (var g in all)
                    foreach (var c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabledState) { mb.enabledState = false; Message(mb, "OnDisable"); }
                foreach (var g in all)
                    foreach (var c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Message(mb, "OnDestroy");
                if (go.transform.parent != null) go.transform.SetParentRaw(null);
                foreach (var g in all)
                {
                    g.destroyed = true; g.inScene = false; scene.Remove(g);
                    foreach (var c in g.components) { c.destroyed = true; if (c is MonoBehaviour mb) Forget(mb); }
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.enabledState) { mb.enabledState = false; Message(mb, "OnDisable"); }
                    if (mb.awoken) Message(mb, "OnDestroy");
                    Forget(mb);
                }
                c.destroyed = true;
                c.gameObject?.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Forget(MonoBehaviour mb)
        {
            behaviours.Remove(mb);
            invokes.RemoveAll(i => i.mb == mb);
            foreach (var k in coroutines) if (k.owner == mb) k.done = true;
            coroutines.RemoveAll(k => k.owner == mb);
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float t, float rate)
        {
            invokes.Add(new InvokeEntry { mb = mb, name = name, due = Time.time + Math.Max(0f, t), rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name) { invokes.RemoveAll(i => i.mb == mb && (name == null || i.name == name)); }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.due > Time.time + 1e-6f || !invokes.Contains(inv)) continue;
                if (inv.mb.destroyed) { invokes.Remove(inv); continue; }
                if (inv.rate > 0f) inv.due += inv.rate; else invokes.Remove(inv);
                var mi = FindMethod(inv.mb.GetType(), inv.name);
                if (mi == null) { Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.name + " couldn't be called."); continue; }
                Call(inv.mb, mi, null);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (mb.go == null || !mb.go.activeInHierarchy || mb.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb };
            co.stack.Push(routine);
            if (mb.go.inScene) coroutines.Add(co);
            Step(co);
            if (co.done) coroutines.Remove(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
        {
            foreach (var k in coroutines.ToArray())
                if (k.owner == mb && match(k)) { k.done = true; coroutines.Remove(k); }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            var w = co.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame && frame >= co.waitFrame - 1;
            if (endOfFrame) return false;
            if (frame < co.waitFrame) return false;
            if (w is WaitForSeconds) return Time.time >= co.waitUntil - 1e-6f;
            if (w is Coroutine other) return other.done;
            if (w is WWW www) return www.isDone;
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) { coroutines.Remove(co); continue; }
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
                if (!Ready(co, endOfFrame)) continue;
                Step(co);
                if (co.done) coroutines.Remove(co);
            }
        }

        static void Step(Coroutine co)
        {
            co.waitFor = null;
            while (co.stack.Count > 0 && !co.done)
            {
                var it = co.stack.Peek();
                bool more;
                try { more = it.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; break; }
                if (!more) { co.stack.Pop(); continue; }
                var y = it.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitFor = y;
                co.waitFrame = frame + 1;
                if (y is WaitForSeconds ws) co.waitUntil = Time.time + ws.seconds;
                return;
            }
            co.done = true;
        }

        // ---- reflection helpers ----
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var mi)) return mi;
            for (var t = type; t != null && mi == null; t = t.BaseType)
                foreach (var m in t.GetMethods(All))
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) { mi = m; break; }
            methodCache[(type, name)] = mi;
            return mi;
        }

        internal static MethodInfo FindMessage(Type type, string name, object arg)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                MethodInfo zero = null;
                foreach (var m in t.GetMethods(All))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType || Nullable.GetUnderlyingType(ps[0].ParameterType) != null : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
                    if (ps.Length == 0) zero = m;
                }
                if (zero != null) return zero;
            }
            return null;
        }

        static void Message(MonoBehaviour mb, string name)
        {
            var mi = FindMethod(mb.GetType(), name);
            if (mi != null) Call(mb, mi, null);
        }

        internal static object Call(object target, MethodInfo mi, object[] args)
        {
            try { return mi.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt; unscaledTime += dt;
            deltaTime = dt; time += deltaTime;
        }
        internal static void Reset() { deltaTime = time = unscaledDeltaTime = unscaledTime = 0f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
        public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + Text(message)); }
        public static void LogError(object message) { Console.Out.WriteLine("Error: " + Text(message)); }
        public static void LogException(Exception exception) { Console.Out.WriteLine("Exception: " + exception); }
        static string Text(object m) { return m == null ? "Null" : m.ToString(); }
    }
}
