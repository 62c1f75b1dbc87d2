// Stand-in for the Unity engine: the engine's own part around the scripts. It keeps the live objects,
// sends messages by name, and runs Awake, OnEnable, Start, FixedUpdate, Update, coroutines and Invoke
// on the frames that the host steps. No real clock: time moves only with Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every object of the loaded scene, in the order it was made.</summary>
        public static List<GameObject> objects = new List<GameObject>();

        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
        }

        static List<Timer> timers = new List<Timer>();
        static double now;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Calls the method of that name on the script, looking in the script's own class first and
        /// then in its base classes, private methods included. A script's error is logged, as Unity
        /// does, and the frame goes on.
        /// </summary>
        public static void Send(MonoBehaviour target, string message)
        {
            string key = target.GetType().FullName + "." + message;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type type = target.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        /// <summary>The enabled scripts under the object that are alive (active in the hierarchy).</summary>
        internal static List<MonoBehaviour> Live(GameObject root)
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            if (!root.activeInHierarchy)
                return live;
            foreach (Component component in root.components)
                if (component is MonoBehaviour && ((MonoBehaviour)component).enabled)
                    live.Add((MonoBehaviour)component);
            for (int i = 0; i < root.transform.childCount; i++)
                live.AddRange(Live(root.transform.GetChild(i).gameObject));
            return live;
        }

        static List<MonoBehaviour> LiveAll()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
                if (gameObject.transform.parent == null)
                    live.AddRange(Live(gameObject));
            return live;
        }

        internal static void Enable(List<MonoBehaviour> scripts)
        {
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.awake)
                {
                    script.awake = true;
                    Send(script, "Awake");
                }
                Send(script, "OnEnable");
            }
        }

        static bool Alive(MonoBehaviour script)
        {
            return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
        }

        static void StartPending()
        {
            Enable(LiveAll().FindAll(delegate(MonoBehaviour script) { return !script.awake; }));
            foreach (MonoBehaviour script in LiveAll())
                if (!script.started && Alive(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour script in LiveAll())
                if (script.started && Alive(script))
                    Send(script, message);
        }

        /// <summary>
        /// One frame: scripts come alive and start, then FixedUpdate, Update, and the coroutines and
        /// Invoke calls whose time has come. A key counts as down for this one frame.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            StartPending();
            Broadcast("FixedUpdate");
            StartPending();
            Broadcast("Update");
            foreach (Timer timer in timers.ToArray())
            {
                if (timer.due > now + 0.000001)
                    continue;
                timers.Remove(timer);
                if (timer.owner.destroyed || timer.owner.gameObject.destroyed)
                    continue;
                if (timer.routine == null)
                    Send(timer.owner, timer.method);
                else if (timer.owner.gameObject.activeInHierarchy)
                    Resume(timer);
            }
            Input.keysDown.Clear();
        }

        /// <summary>Destroys every object (OnDestroy runs) and drops the timers, as a level load does.</summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in objects.ToArray())
                if (gameObject.transform.parent == null && !gameObject.destroyed)
                    gameObject.DestroyTree();
            timers.Clear();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Timer timer = new Timer();
            timer.owner = owner;
            timer.routine = routine;
            Resume(timer);
        }

        static void Resume(Timer timer)
        {
            if (!timer.routine.MoveNext())
                return;
            WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
            timer.due = now + (wait != null ? wait.seconds : 0);
            timers.Add(timer);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            Timer timer = new Timer();
            timer.owner = owner;
            timer.method = method;
            timer.due = now + time;
            timers.Add(timer);
        }
    }
}
