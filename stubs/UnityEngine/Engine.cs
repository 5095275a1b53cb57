// The host's handle on the engine stand-in (not a Unity API): the scene load, the frame loop in game
// time, the registry of live objects, and the record of exceptions that Unity would log and go on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float FrameStep = 0.05f;
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static bool QuitRequested { get; internal set; }
        public static List<Exception> Exceptions = new List<Exception>();

        internal static bool loading;
        internal static int frame;
        internal static double time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysPending = new HashSet<KeyCode>();

        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal bool cancelled;
        }

        public static void Reset(string persistentDataPath)
        {
            foreach (var g in objects) g.destroyed = true;
            foreach (var c in components) c.destroyed = true;
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            invokes.Clear();
            toDestroy.Clear();
            keysDown.Clear();
            keysPending.Clear();
            Exceptions.Clear();
            Resources.cache.Clear();
            Application.openedURLs.Clear();
            loading = false;
            frame = 0;
            time = 0;
            QuitRequested = false;
            Application.SetDataPath(persistentDataPath);
            PlayerPrefs.Load();
            // A fixed seed makes the random numbers repeat from run to run, unlike Unity, which
            // seeds differently each run.
            Random.InitState(0);
        }

        public static void BeginScene() => loading = true;

        public static void EndScene()
        {
            for (int i = 0; i < components.Count; i++)
                if (components[i] is MonoBehaviour mb && mb.Alive) Layout.Fill(mb);
            loading = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
                if (mb.Alive && mb.go.activeInHierarchy) UpdateState(mb);
        }

        public static void Frame()
        {
            (keysDown, keysPending) = (keysPending, keysDown);
            keysPending.Clear();
            int count = components.Count;
            for (int i = 0; i < count; i++)
                if (components[i] is MonoBehaviour mb && !mb.started && mb.onEnabled && mb.Alive)
                {
                    mb.started = true;
                    Messages.Send(mb, "Start");
                }
            count = components.Count;
            for (int i = 0; i < count; i++)
                if (components[i] is MonoBehaviour mb && mb.started && mb.onEnabled && mb.Alive)
                    Messages.Send(mb, "Update");
            // Trigger contacts are found once a frame, after Update, not in Unity's fixed-rate
            // physics step that runs before Update.
            Collider2D.Step();
            count = invokes.Count;
            for (int i = 0; i < count; i++)
            {
                var inv = invokes[i];
                if (inv.cancelled || time < inv.due - 1e-6) continue;
                if (!inv.owner.Alive) { inv.cancelled = true; continue; }
                inv.cancelled = true;
                if (!Messages.Send(inv.owner, inv.method))
                    Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
            }
            for (int i = 0; i < coroutines.Count; i++)
            {
                var c = coroutines[i];
                if (!c.done && !c.endOfFrame && Live(c) && c.Ready) c.Step();
            }
            foreach (var c in coroutines.Where(c => c.endOfFrame && !c.done).ToArray())
            {
                c.endOfFrame = false;
                if (Live(c)) c.Step();
            }
            DestroyPending();
            coroutines.RemoveAll(c => c.done);
            invokes.RemoveAll(i => i.cancelled);
            keysDown.Clear();
            frame++;
            // Each frame adds exactly FrameStep of game time however long it took, unlike Unity's
            // measured frame time.
            time += FrameStep;
        }

        public static void Run(float seconds)
        {
            double end = time + seconds;
            while (!QuitRequested && time < end - 1e-6) Frame();
        }

        public static void PressKey(KeyCode key) => keysPending.Add(key);

        public static IEnumerable<T> All<T>() where T : Component =>
            components.Where(c => c.Alive).OfType<T>().ToList();

        public static string PathOf(Transform t) => t.parentT == null ? t.go.name : PathOf(t.parentT) + "/" + t.go.name;

        internal static void Register(Component c) => components.Add(c);

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Exceptions.Add(e);
            Debug.LogError(e);
        }

        static bool Live(Coroutine c)
        {
            if (c.owner.Alive && c.owner.go.activeInHierarchy) return true;
            c.done = true;
            return false;
        }

        // Sends Awake/OnEnable/OnDisable as the activation of a subtree changed; stops the coroutines of
        // what became inactive.
        internal static void Refresh(GameObject g)
        {
            if (loading || g.destroyed) return;
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb) UpdateState(mb);
            foreach (var child in g.tr.children.ToArray()) Refresh(child.go);
        }

        internal static void UpdateState(MonoBehaviour mb)
        {
            if (loading || !mb.Alive) return;
            if (!mb.awoken && mb.go.activeInHierarchy)
            {
                mb.awoken = true;
                Messages.Send(mb, "Awake");
            }
            bool active = mb.Alive && mb.go.activeInHierarchy;
            if (active && mb.enabled && !mb.onEnabled && mb.awoken)
            {
                mb.onEnabled = true;
                Messages.Send(mb, "OnEnable");
            }
            else if ((!active || !mb.enabled) && mb.onEnabled)
            {
                mb.onEnabled = false;
                Messages.Send(mb, "OnDisable");
            }
            if (!active) mb.StopAllCoroutines();
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                var list = toDestroy;
                toDestroy = new List<Object>();
                foreach (var o in list)
                {
                    if (o.destroyed) continue;
                    if (o is GameObject g) { g.tr.parentT?.children.Remove(g.tr); DestroyTree(g); }
                    else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
                    else if (o is Component c) { DestroyComponent(c); c.go?.components.Remove(c); }
                    else o.destroyed = true;
                }
            }
            components.RemoveAll(c => c.destroyed);
            objects.RemoveAll(g => g.destroyed);
        }

        static void DestroyTree(GameObject g)
        {
            foreach (var c in g.components.ToArray()) DestroyComponent(c);
            foreach (var child in g.tr.children.ToArray()) DestroyTree(child.go);
            g.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnabled) { mb.onEnabled = false; Messages.Send(mb, "OnDisable"); }
                if (mb.awoken) Messages.Send(mb, "OnDestroy");
                mb.StopAllCoroutines();
                foreach (var i in invokes) if (i.owner == (object)mb) i.cancelled = true;
            }
            c.destroyed = true;
        }
    }

    // Messages found by name through the class hierarchy, private or public, without parameters.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, Type argument = null)
        {
            if (cache.TryGetValue((type, name), out var m)) return m;
            var arguments = argument == null ? Type.EmptyTypes : new[] { argument };
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, arguments, null);
            return cache[(type, name)] = m;
        }

        // Calls the message if the class has it (a routine it returns is started); an exception is
        // logged and recorded, and the caller goes on.
        internal static bool Send(MonoBehaviour mb, string name)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                if (m.Invoke(mb, null) is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (Exception e) { Engine.Report(e); }
            return true;
        }
    }
}
