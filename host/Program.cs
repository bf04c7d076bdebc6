// The start: plays the engine's part. Loads scene 0 and runs its first frame, then reads lines from
// standard input, turns them into taps, presses, drags, tilts, waits and contacts, runs the frames and
// prints what changed. As in the engine, a finger reaches only what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Collects every line the engine writes during one step; Step prints and then empties it, so
    /// each step shows only its own lines.
    /// </summary>
    static readonly List<string> logged = new List<string>();

    public static void Main()
    {
        // Both the current thread and new threads use the invariant culture, so float.Parse reads
        // "0.5" and printed numbers use a dot whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The scene list must be filled before Load(0), which indexes it.
        Scenes.Register();
        Engine.Output = logged.Add;
        // Step sees the object list go from empty to the new scene, prints the scene name and then
        // runs one frame, so the scene's Start methods run before the first command.
        Step(() => Engine.Load(0));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            // A command read from a file is echoed so the transcript shows it above its output;
            // typed commands already show on the console.
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            // Empty entries are dropped, so extra spaces between words do no harm.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Step(() => Run(words));
        }
    }

    /// <summary>Does the step, then prints its log lines and what it changed.</summary>
    static void Step(Action step)
    {
        Dictionary<object, string> before = State();
        // Load clears and rebuilds the object list, so a different first object means a scene was
        // loaded during the step.
        GameObject first = Engine.Objects.FirstOrDefault();
        try
        {
            step();
        }
        catch (Exception e)
        {
            // A failed command, a missing argument included, prints its message and the step goes
            // on, so changes made before the failure still print.
            Console.WriteLine("cannot: " + e.Message);
        }
        // Identical lines are printed once in order of first appearance; three identical lines
        // print as the line followed by "(x3)".
        foreach (var group in logged.GroupBy(l => l))
            Console.WriteLine(group.Count() > 1 ? group.Key + "  (x" + group.Count() + ")" : group.Key);
        logged.Clear();
        bool loaded = Engine.Objects.FirstOrDefault() != first;
        if (loaded)
            Console.WriteLine("scene = " + Application.loadedLevelName);
        // After a load the old snapshot holds the old scene's objects, so only engine-wide values
        // such as timeScale can print here; the new scene's objects print from the following frame
        // on.
        Print(before, State());
        if (loaded)
            Step(Engine.Frame);
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "tap":
                Tap(w[1]);
                Engine.Frame();
                break;
            case "press":
            case "release":
                // Press and release reach only a shown object and deliver the pointer message by
                // name to each of its scripts.
                Engine.Send(Shown(w[1]), w[0] == "press" ? "OnPointerDown" : "OnPointerUp", new PointerEventData());
                Engine.Frame();
                break;
            case "set":
                Set(w[1], w[2]);
                Engine.Frame();
                break;
            case "tilt":
                // The reading stays until the next tilt command.
                Input.acceleration = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
                Engine.Frame();
                break;
            case "wait":
                // Runs round(seconds / 0.02) frames and no extra one: "wait 1" runs 50 frames,
                // "wait 0.01" runs none.
                Engine.Wait(float.Parse(w[1]));
                break;
            case "enter":
            case "exit":
            case "stay":
                // "stay a b 5" sends OnTriggerStay five times, each followed by a frame; enter and
                // exit always send once.
                int times = w[0] == "stay" && w.Length > 3 ? int.Parse(w[3]) : 1;
                for (int i = 0; i < times; i++)
                {
                    // Capitalises the command into the message name, for example "exit" gives
                    // "OnTriggerExit".
                    string message = "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1);
                    // Find rather than Shown, because Trigger checks that both objects are active
                    // in hierarchy and returns false otherwise.
                    if (!Engine.Trigger(message, Find(w[1]), Find(w[2])))
                        throw new Exception(w[1] + " and " + w[2] + " are not both active");
                    Engine.Frame();
                }
                break;
            case "hit":
                if (!Engine.Collide(Find(w[1]), Find(w[2])))
                    throw new Exception(w[1] + " and " + w[2] + " are not both active");
                Engine.Frame();
                break;
            case "load":
                int index;
                // A number selects the scene by its index in the list, any other word by its name.
                if (int.TryParse(w[1], out index))
                    Application.LoadLevel(index);
                else
                    Application.LoadLevel(w[1]);
                // Frame ends by loading a pending scene index, so a load requested by this command
                // takes place within the same step.
                Engine.Frame();
                break;
            case "show":
                // Show runs no frame, so no time passes.
                Show(Find(w[1]));
                break;
            default:
                throw new Exception("unknown command " + w[0]);
        }
    }

    /// <summary>The object of that name, the active one first.</summary>
    static GameObject Find(string name)
    {
        // When several objects share a name, GameObject.Find decides first and list order only
        // after that, which lets a tap reach the copy on the panel now shown.
        GameObject g = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
        if (g == null)
            throw new Exception("no object " + name);
        return g;
    }

    /// <summary>The object of that name that is shown (active in hierarchy), which a finger can reach.</summary>
    static GameObject Shown(string name)
    {
        GameObject g = Find(name);
        if (!g.activeInHierarchy)
            throw new Exception(name + " is not shown");
        return g;
    }

    /// <summary>A click on a shown, interactable button: its onClick, as the scene wired it.</summary>
    static void Tap(string name)
    {
        Button button = Shown(name).GetComponent<Button>();
        if (button == null)
            throw new Exception(name + " is not a button");
        if (!button.interactable)
            throw new Exception(name + " is not interactable");
        // The handler runs at once; Run then adds one frame.
        button.onClick();
    }

    /// <summary>Only what a finger drags or the car's motion sets: a slider's value, the car's speed and steering.</summary>
    static void Set(string target, string value)
    {
        // The target has the form Name.property, for example "UpDownSlider.value"; without a dot
        // the missing part makes the command fail.
        string[] p = target.Split('.');
        GameObject g = Shown(p[0]);
        Slider slider = g.GetComponent<Slider>();
        RCC_CarControllerV3 car = g.GetComponent<RCC_CarControllerV3>();
        if (slider != null && p[1] == "value")
            slider.value = float.Parse(value);
        else if (car != null && p[1] == "speed")
            car.speed = float.Parse(value);
        else if (car != null && p[1] == "steerInput")
            car.steerInput = float.Parse(value);
        else
            throw new Exception(target + " is not set by a finger or the car's motion");
    }

    static void Show(GameObject g)
    {
        Transform t = g.transform;
        // Reports the object's own active flag and adds a note when a parent hides it.
        Console.WriteLine(g.name + (g.activeSelf ? " active" : " inactive") + (g.activeInHierarchy ? "" : " (not in hierarchy)")
            + " position " + t.position + " euler " + t.eulerAngles);
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Type type = c.GetType();
            // Public instance fields are listed, inherited ones included, but only properties
            // declared on the component's own type and without indexers.
            var members = type.GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + " = " + Text(f.GetValue(c)))
                .Concat(type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + " = " + Text(p.GetValue(c))));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", members));
        }
    }

    /// <summary>
    /// Arrays print as element type and length, for example "GameObject[5]"; strings are quoted so
    /// an empty one is still visible.
    /// </summary>
    static string Text(object v)
    {
        if (v == null)
            return "null";
        if (v is Array a)
            return v.GetType().GetElementType().Name + "[" + a.Length + "]";
        if (v is string)
            return "\"" + v + "\"";
        return v.ToString();
    }

    /// <summary>What the host prints when it changes, keyed by object and property.</summary>
    static Dictionary<object, string> State()
    {
        // Keys are strings for engine-wide values and tuples of object and property name for
        // per-object values; tuples compare by their items, so the same object and property match
        // across two snapshots.
        Dictionary<object, string> s = new Dictionary<object, string>();
        s["timeScale"] = Time.timeScale.ToString();
        s["skybox"] = RenderSettings.skybox ? RenderSettings.skybox.name : "none";
        foreach (KeyValuePair<string, int> p in Engine.Prefs)
            s["PlayerPrefs " + p.Key] = p.Value.ToString();
        foreach (GameObject g in Engine.Objects)
        {
            // The empty property name holds the active flag, shown as "+ name" or "- name".
            s[Tuple.Create(g, "")] = g.activeSelf ? "+ " + g.name : "- " + g.name;
            foreach (Component c in g.GetComponents<Component>())
            {
                if (c is Text text)
                {
                    s[Tuple.Create(g, "text")] = g.name + ".text = \"" + text.text + "\"";
                    s[Tuple.Create(g, "color")] = g.name + ".color = " + text.color;
                }
                if (c is Slider slider)
                    s[Tuple.Create(g, "value")] = g.name + ".value = " + slider.value;
                if (c is Button button)
                    s[Tuple.Create(g, "interactable")] = g.name + ".interactable = " + button.interactable;
            }
        }
        return s;
    }

    static void Print(Dictionary<object, string> before, Dictionary<object, string> after)
    {
        foreach (KeyValuePair<object, string> p in after)
        {
            string old;
            bool known = before.TryGetValue(p.Key, out old);
            // String keys print when new or changed; tuple keys print only when they existed
            // before and changed, so new objects stay silent and removed keys never print.
            if (p.Key is string && old != p.Value)
                Console.WriteLine(p.Key + " = " + p.Value);
            else if (known && old != p.Value)
                Console.WriteLine(p.Value);
        }
    }
}
