// Stand-in for Unity's player loop and scene: the host (example/) steps it a frame at a time.
// Awake, Start, Update and LateUpdate, Invoke, coroutines, tweens, Destroy and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, the loop never calls OnEnable, OnDisable, OnDestroy or FixedUpdate, and a
    /// coroutine keeps running while its object is inactive, stopping only once the object is
    /// destroyed.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Pending
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public readonly float time;
            public Pending(MonoBehaviour owner, string method, float time) { this.owner = owner; this.method = method; this.time = time; }
        }

        internal class Routine
        {
            public readonly MonoBehaviour owner;
            public readonly IEnumerator body;
            public float wakeTime;
            public Routine(MonoBehaviour owner, IEnumerator body) { this.owner = owner; this.body = body; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static string activeScene = "";
        private static string pendingScene;
        private static bool inFrame, building;

        /// <summary>The host's part: builds the named scene's objects in code.</summary>
        public static Action<string> sceneBuilder;

        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float dt)
        {
            inFrame = true;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            AwakePass();
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (Pending p in invokes.Where(p => p.time <= Time.time).ToList())
            {
                invokes.Remove(p);
                if (Alive(p.owner)) Call(p.owner, p.method);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "Update");
            foreach (Routine r in routines.Where(r => r.wakeTime <= Time.time).ToList())
            {
                routines.Remove(r);
                if (Alive(r.owner)) Step(r);
            }
            LeanTween.Update(Time.deltaTime);
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "LateUpdate");
            foreach (Object o in destroyQueue.ToList()) Remove(o);
            destroyQueue.Clear();
            keysDown.Clear();
            inFrame = false;
            if (pendingScene != null) LoadPendingScene();
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
            if (!inFrame) LoadPendingScene();
        }

        private static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            List<GameObject> old = objects.ToList();
            building = true;
            try { sceneBuilder(name); }
            catch (Exception e) { Debug.LogException(e); return; }
            finally { building = false; }
            foreach (GameObject g in old) g.destroyed = true;
            objects.RemoveAll(g => g.destroyed);
            invokes.Clear();
            routines.Clear();
            destroyQueue.Clear();
            activeScene = name;
            AwakePass();
        }

        internal static void AwakePass()
        {
            if (building) return;
            foreach (MonoBehaviour b in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                         .OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken).ToList();
        }

        private static bool Alive(Component c) { return !c.destroyed && !c.gameObject.destroyed; }

        private static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)o;
            foreach (Transform child in g.transform) Remove(child.gameObject);
            g.transform.parent = null;
            objects.Remove(g);
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e) { Debug.LogException(e); return; }
            // Any yield but WaitForSeconds, a nested coroutine or IEnumerator included, only waits
            // one frame, where Unity waits for the nested one to finish.
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wakeTime = Time.time + (wait == null ? 0 : wait.seconds);
            routines.Add(r);
        }

        /// <summary>Calls a script's method by name, private ones too; an exception prints and play goes on.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            var key = (target.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo info))
                methods[key] = info = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info == null) return null;
            // A Start written as an IEnumerator is only called and its returned routine dropped,
            // where Unity runs it as a coroutine.
            try { return info.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return null;
        }
    }
}
