// Stand-in for the Unity engine's objects and services that the game's scripts use: GameObject,
// components, Transform, Rigidbody, colliders, audio, PlayerPrefs, Time, Input, Application, Debug.
// Plain, with no rendering or physics; Engine.cs runs the life cycle, the frames and the coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        /// <summary>
        /// Only a null reference is false here. In Unity, an object that has been destroyed also
        /// tests as false.
        /// </summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            if (value)
                Engine.Awaken(this);
            else
                Engine.EndRoutinesOfInactive();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t)
                    found.Add(t);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour)
                Engine.Awaken(this);
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
                if (g.name == name && g.activeInHierarchy)
                    return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    /// <summary>
    /// Awake, Start, Update, FixedUpdate and the trigger and collision messages are private methods
    /// of the scripts: the engine finds and calls them by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return Engine.Run(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) { Engine.Stop(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>
    /// Position and rotation. A child's position follows its parent's position; rotations are world
    /// rotations and are not inherited.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        public void SetParent(Transform p)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null)
                p.children.Add(this);
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public int childCount { get { return children.Count; } }
        public int GetChildCount() { return children.Count; }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
            rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    /// <summary>
    /// Not simulated: it adds up the forces and torques it is given, so they can be shown.
    /// </summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public Vector3 addedForce, addedTorque;
        public void AddForce(Vector3 force) { addedForce += force; }
        /// <summary>
        /// The mode is ignored and the force is only added. In Unity, the mode decides whether mass
        /// and the time step apply.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { addedForce += force; }
        public void AddRelativeTorque(float x, float y, float z) { addedTorque += new Vector3(x, y, z); }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Only writes a line. Unity plays the clip from a temporary object at that position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Write("PlayClipAtPoint " + clip.name); }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory for the run only. Unity keeps PlayerPrefs in persistent storage between
        /// runs.
        /// </summary>
        internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return Engine.Step * timeScale; } }
        public static float fixedDeltaTime { get { return Engine.Step; } }
    }

    public static class Input
    {
        public static Vector3 acceleration { get; set; }
        /// <summary>
        /// Always 0 in this stub. Unity returns the current value of the named input axis.
        /// </summary>
        public static float GetAxis(string axisName) { return 0; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(int index) { Engine.pending = index; }
        public static void LoadLevel(string name) { Engine.pending = Engine.IndexOf(name); }
        /// <summary>
        /// Writes a line instead of opening the URL as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Engine.Write("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do
                    v = new Vector3(Next(), Next(), Next());
                while (v.magnitude > 1);
                return v;
            }
        }

        static float Next() { return (float)(source.NextDouble() * 2 - 1); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so nothing is added. Unity adds the required component when the
        /// script is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
