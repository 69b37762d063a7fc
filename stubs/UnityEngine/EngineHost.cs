// Stand-in for the Unity engine's player loop. EngineHost is NOT a Unity member: it is the host entry
// that the start example and the tests use in place of the engine's own loop, to reset the world and
// run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        private sealed class Timer
        {
            public float due;
            public int frame;
            public Action action;
            public Object owner;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<string, AsyncOperation>> sceneLoads = new List<KeyValuePair<string, AsyncOperation>>();
        private static readonly object logLock = new object();

        /// <summary>Exceptions thrown by scripts during frames: logged and kept, as Unity's console does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Every line the game logged since the last Reset.</summary>
        public static readonly List<string> LogLines = new List<string>();

        /// <summary>Runs once a frame after Update (tweens).</summary>
        internal static event Action Tick;

        /// <summary>Lets the other stand-ins clear their state on Reset.</summary>
        internal static event Action Resetting;

        /// <summary>Ends every object and pending call and starts a new world with an active scene of that name.</summary>
        public static void Reset(string sceneName)
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            timers.Clear();
            destroyQueue.Clear();
            sceneLoads.Clear();
            Resources.prefabs.Clear();
            PlayerPrefs.Forget();
            Time.time = 0f;
            Time.frameCount = 0;
            SceneManager.activeSceneName = sceneName;
            lock (logLock)
            {
                Exceptions.Clear();
                LogLines.Clear();
            }
            Resetting?.Invoke();
        }

        /// <summary>Makes a prefab that Resources.Load finds at that path; it is not in the scene.</summary>
        public static GameObject Prefab(string resourcePath)
        {
            var go = new GameObject(resourcePath.Substring(resourcePath.LastIndexOf('/') + 1)) { isAsset = true };
            Resources.prefabs[resourcePath] = go;
            return go;
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        /// <summary>Runs frames until that much game time has passed.</summary>
        public static void RunSeconds(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end) RunFrame();
        }

        /// <summary>
        /// Runs frames in real time (60 a second, as on a device, so web answers take the game time
        /// they take) until the condition holds, at most that many real seconds.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, double realSeconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            float start = Time.time;
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > realSeconds) return false;
                RunFrame();
                Thread.Sleep(Math.Max(1, (int)((Time.time - start) * 1000 - watch.ElapsedMilliseconds)));
            }
            return true;
        }

        /// <summary>One frame: Start, FixedUpdate, Update, due Invokes and coroutines, tweens, LateUpdate, OnGUI, then the destroys and scene loads.</summary>
        public static void RunFrame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours)
            {
                if (Live(b) && !b.startCalled)
                {
                    b.startCalled = true;
                    b.Message("Start");
                }
            }
            // FixedUpdate runs exactly once a frame here, unlike Unity, which runs it zero or more
            // times a frame to keep a fixed timestep.
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in behaviours)
                    if (Live(b) && b.startCalled) b.Message(message);
            RunTimers();
            RunCoroutines();
            Guard(() => Tick?.Invoke());
            // OnGUI is sent once a frame here, while Unity may call it several times a frame, once
            // per GUI event.
            foreach (string message in new[] { "LateUpdate", "OnGUI" })
                foreach (MonoBehaviour b in behaviours)
                    if (Live(b) && b.startCalled) b.Message(message);
            EndOfFrame();
        }

        private static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.awakeCalled && b.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    list.AddRange(go.components.OfType<MonoBehaviour>());
            return list;
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static List<GameObject> LiveObjects() { return objects.Where(go => !go.destroyed).ToList(); }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                lock (logLock) Exceptions.Add(inner);
                Debug.LogException(inner);
            }
        }

        internal static void Write(string kind, object message)
        {
            string line = kind == "Log" ? Convert.ToString(message) : kind + ": " + message;
            lock (logLock)
            {
                LogLines.Add(line);
                Console.WriteLine(line);
            }
        }

        // ---- Invoke and delayed calls ----

        internal static void Later(float seconds, Action action, Object owner = null)
        {
            timers.Add(new Timer { due = Time.time + seconds, frame = Time.frameCount, action = action, owner = owner });
        }

        internal static void CancelLater(Object owner) { timers.RemoveAll(t => ReferenceEquals(t.owner, owner)); }

        private static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (Time.time < t.due || Time.frameCount <= t.frame) continue;
                timers.Remove(t);
                if (t.owner is null || t.owner != null) Guard(t.action);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object key)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner != owner) continue;
                if (key == null || Equals(key, c.methodName) || ReferenceEquals(key, c.routine)) Stop(c);
            }
        }

        internal static void StopCoroutinesUnder(GameObject go)
        {
            foreach (Coroutine c in coroutines.ToArray())
                for (Transform t = c.owner.transform; t != null; t = t.parent)
                    if (t.gameObject == go) Stop(c);
        }

        private static void Stop(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        private static void Step(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) Stop(c);
            if (c.done) return;
            c.waitFor = c.routine.Current;
            c.yieldFrame = Time.frameCount;
            if (c.waitFor is WaitForSeconds w) c.resumeTime = Time.time + w.seconds;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
                {
                    Stop(c);
                    continue;
                }
                if (Time.frameCount <= c.yieldFrame || !Ready(c)) continue;
                Step(c);
            }
        }

        private static bool Ready(Coroutine c)
        {
            switch (c.waitFor)
            {
                case WaitForSeconds _: return Time.time >= c.resumeTime;
                case AsyncOperation op: return op.isDone;
                case Coroutine inner: return inner.done;
                case CustomYieldInstruction custom: return !custom.keepWaiting;
                // A yielded plain IEnumerator is not run here, and its caller resumes on the next
                // frame, unlike Unity, which runs it as a nested coroutine and waits for it to
                // end.
                default: return true;
            }
        }

        // ---- end of frame: destroys and scene loads ----

        internal static void QueueDestroy(Object obj)
        {
            if (obj.destroyQueued) return;
            obj.destroyQueued = true;
            destroyQueue.Add(obj);
        }

        internal static void QueueSceneLoad(string sceneName, AsyncOperation operation)
        {
            sceneLoads.Add(new KeyValuePair<string, AsyncOperation>(sceneName, operation));
        }

        private static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object obj in batch) DestroyNow(obj);
            }
            foreach (var load in sceneLoads.ToArray())
            {
                if (load.Value != null && !load.Value.allowSceneActivation) continue;
                sceneLoads.Remove(load);
                foreach (GameObject go in objects.ToArray())
                    if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad && !go.isAsset) DestroyNow(go);
                SceneManager.activeSceneName = load.Key;
                if (load.Value != null)
                {
                    load.Value.progress = 1f;
                    load.Value.isDone = true;
                }
                Debug.Log("[EngineHost] scene " + load.Key + " is active");
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // Destroying a Transform component does nothing here and logs no error, unlike Unity,
            // which logs an error for it.
            if (obj is GameObject go)
            {
                foreach (GameObject each in go.SelfAndDescendants().Reverse().ToList())
                {
                    foreach (Component c in each.components.ToArray()) DestroyComponent(c);
                    each.destroyed = true;
                    objects.Remove(each);
                }
                go.transform.parentValue?.children.Remove(go.transform);
                go.transform.parentValue = null;
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
        }

        private static void DestroyComponent(Component c)
        {
            // Only OnDestroy is sent here, while Unity first sends OnDisable to an enabled
            // component on an active object.
            if (c is MonoBehaviour mb && mb.awakeCalled) mb.Message("OnDestroy");
            c.destroyed = true;
            foreach (Coroutine routine in coroutines.ToArray())
                if (routine.owner == c) Stop(routine);
            CancelLater(c);
        }
    }
}
