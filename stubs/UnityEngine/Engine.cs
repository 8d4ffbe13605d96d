// Stand-in for the Unity engine (not Unity's code, and not Unity API): the engine's own frame loop,
// kept small. The host (example/, tests/) drives it: one Frame() is 0.02 s of game time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int frameCount;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<string> sceneOrder = new List<string>();
        internal static string sceneName = "";
        static string pendingScene;
        static AsyncOperation pendingOperation;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // A scene name and the builder that makes its objects; the order is the build order (Application.LoadLevel).
        public static void RegisterScene(string name, Action build)
        {
            if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
            scenes[name] = build;
        }

        // Loads a scene now (the host's first load); scripts load at the end of the frame.
        public static void LoadScene(string name) { pendingScene = name; LoadPendingScene(); }

        internal static AsyncOperation RequestLoad(string name)
        {
            pendingScene = name;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        // The pointer for the next frame: where it is, and whether the button came up.
        public static void SetInput(Vector3 mousePosition, bool up)
        {
            Input.mousePosition = mousePosition;
            Input.up = up;
        }

        // Every object of the scene, inactive ones too, for the host to show.
        public static IEnumerable<GameObject> AllObjects() { return objects.ToList(); }

        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.Advance(FrameTime);
            List<MonoBehaviour> scripts = objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in scripts)
                if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in scripts)
                if (Runs(b) && b.started) Call(b, "Update");
            foreach (MonoBehaviour b in scripts)
                foreach (MonoBehaviour.Invocation inv in b.invokes.ToList())
                    while (!b.destroyed && b.invokes.Contains(inv) && Time.scaledTime >= inv.time - 1e-6)
                    {
                        if (inv.repeat < 0) b.invokes.Remove(inv); else inv.time += inv.repeat > 0 ? inv.repeat : FrameTime;
                        Call(b, inv.method);
                    }
            foreach (MonoBehaviour b in scripts)
                foreach (Coroutine co in b.coroutines.ToList())
                {
                    if (!b || !b.gameObject.activeInHierarchy) { b.coroutines.Remove(co); continue; }
                    if (b.coroutines.Contains(co) && co.Due) co.Step();
                }
            // Overlaps are checked once per frame, after Update and the coroutines; Unity reports
            // triggers from its physics step, which runs before Update.
            CheckTriggers();
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Input.up = false;
            if (pendingScene != null) LoadPendingScene();
        }

        // Clears the whole world between tests: objects, scripts, time, input, prefs and the scene.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear();
            destroyQueue.Clear();
            touching.Clear();
            frameCount = 0;
            pendingScene = null;
            sceneName = "";
            Time.timeScale = 1f;
            Time.scaledTime = 0;
            SetInput(Vector3.zero, false);
            PlayerPrefs.DeleteAll();
        }

        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        internal static void Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name, args.Length);
            if (m == null) return;
            try { m.Invoke(b, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + e.InnerException.Message); }
        }

        // OnTriggerEnter2D goes to every script of both objects when two colliders start to overlap and either is a trigger.
        static void CheckTriggers()
        {
            // Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D and OnTriggerExit2D,
            // which have no counterpart here.
            List<Collider2D> live = objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    // Neither object needs a Rigidbody2D here, whereas Unity sends trigger
                    // messages only when at least one of the pair has one.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Bounds().Overlaps(b.Bounds())) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", b);
                    foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", a);
                }
            touching = now;
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            touching.Clear();
            sceneName = name;
            if (scenes.TryGetValue(name, out Action build)) build();
            if (pendingOperation != null) pendingOperation.isDone = true;
            pendingOperation = null;
        }
    }
}
