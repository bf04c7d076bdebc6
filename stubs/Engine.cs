// Stand-in for the Unity engine's player loop, driven by the host and the tests: the build's scene
// list, loading a scene at the end of a frame, Awake, Start, Update and FixedUpdate called by name,
// fixed 0.02 s frames in scaled time, coroutines, and the trigger and collision messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator body;
        internal double resumeAt;
        internal int resumeFrame;
        internal bool ended;
    }

    public static class Engine
    {
        public const float Step = 0.02f;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building;
        static int frame;
        internal static double time;
        static double fixedTime;
        internal static int pending = -1;

        /// <summary>Every line the game writes: log lines, ad requests, opened URLs, exceptions.</summary>
        public static readonly List<string> Lines = new List<string>();
        public static Action<string> Output;

        public static IList<GameObject> Objects { get { return objects; } }
        public static IDictionary<string, int> Prefs { get { return PlayerPrefs.ints; } }

        /// <summary>Adds a scene to the build's list: its index is its place in the list.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Clears what the engine keeps between runs: the scene, PlayerPrefs, time scale, tilt.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            Lines.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Input.acceleration = Vector3.zero;
            RenderSettings.skybox = null;
            pending = -1;
        }

        internal static int IndexOf(string name)
        {
            return scenes.FindIndex(s => s.Key == name);
        }

        /// <summary>Unloads the scene and loads the given one now, as the end of a frame does.</summary>
        public static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            Application.loadedLevelName = scenes[index].Key;
            foreach (GameObject g in objects.ToArray())
                Awaken(g);
        }

        public static void Frame()
        {
            frame++;
            time += Step * Time.timeScale;
            fixedTime += Step * Time.timeScale;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
                live.AddRange(g.GetComponents<MonoBehaviour>());
            foreach (MonoBehaviour b in live)
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            for (; fixedTime >= Step - 1e-9; fixedTime -= Step)
                foreach (MonoBehaviour b in live)
                    if (b.started && b.isActiveAndEnabled)
                        Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in live)
                if (b.started && b.isActiveAndEnabled)
                    Call(b, "Update");
            foreach (Coroutine r in routines.ToArray())
                if (!r.ended && frame >= r.resumeFrame && time >= r.resumeAt - 1e-6)
                    Resume(r);
            if (pending >= 0)
            {
                int index = pending;
                pending = -1;
                Load(index);
            }
        }

        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Step); n > 0; n--)
                Frame();
        }

        /// <summary>A and B touch: "OnTriggerEnter", "OnTriggerStay" or "OnTriggerExit" goes to the
        /// scripts of both, each given the other's collider. False when either is not active.</summary>
        public static bool Trigger(string message, GameObject a, GameObject b)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy)
                return false;
            Send(a, message, b.GetComponent<Collider>());
            Send(b, message, a.GetComponent<Collider>());
            return true;
        }

        public static bool Collide(GameObject a, GameObject b)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy)
                return false;
            Send(a, "OnCollisionEnter", new Collision(b));
            Send(b, "OnCollisionEnter", new Collision(a));
            return true;
        }

        /// <summary>The message, by name, to the scripts of g.</summary>
        public static void Send(GameObject g, string message, object argument)
        {
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                Call(b, message, argument);
        }

        internal static void Write(string line)
        {
            Lines.Add(line);
            if (Output != null)
                Output(line);
        }

        /// <summary>Awake, once, for the scripts of g and its children that are now active in hierarchy.</summary>
        internal static void Awaken(GameObject g)
        {
            if (building || !g.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            for (int i = 0; i < g.transform.childCount; i++)
                Awaken(g.transform.GetChild(i).gameObject);
        }

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            Type type = b.GetType();
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                m = null;
                foreach (MethodInfo found in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (found.Name == name && found.GetParameters().Length == args.Length)
                        m = found;
                methods[key] = m;
            }
            if (m == null)
                return;
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException, type.Name + "." + name);
            }
        }

        static void Fail(Exception e, string where)
        {
            Write("Exception " + e.GetType().Name + " in " + where + ": " + e.Message);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator body, string name)
        {
            Coroutine r = new Coroutine { owner = owner, body = body, name = name };
            routines.Add(r);
            Resume(r);
            return r;
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
        static void Resume(Coroutine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Fail(e, r.owner.GetType().Name + " coroutine");
                more = false;
            }
            if (!more || r.ended)
            {
                r.ended = true;
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.resumeFrame = frame + 1;
            r.resumeAt = wait == null ? 0 : time + wait.seconds;
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (Coroutine r in routines.ToArray())
                if (r.owner == owner && r.name == name)
                {
                    r.ended = true;
                    routines.Remove(r);
                }
        }

        /// <summary>A coroutine ends when its object is no longer active in hierarchy.</summary>
        internal static void EndRoutinesOfInactive()
        {
            foreach (Coroutine r in routines.ToArray())
                if (!r.owner.gameObject.activeInHierarchy)
                {
                    r.ended = true;
                    routines.Remove(r);
                }
        }
    }
}
