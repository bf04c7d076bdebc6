// The start: plays the engine's part. Loads scene 0, then reads lines from standard input, turns them
// into taps, settings, tilts, waits and contacts, runs the frames and prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly List<string> logged = new List<string>();

    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Output = logged.Add;
        Engine.Load(0);
        Console.WriteLine("scene " + Application.loadedLevelName);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            Dictionary<object, string> before = State();
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
            foreach (var group in logged.GroupBy(l => l))
                Console.WriteLine(group.Count() > 1 ? group.Key + "  (x" + group.Count() + ")" : group.Key);
            logged.Clear();
            Print(before, State());
        }
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "tap":
                Tap(w[1], w.Length > 2 ? w[2] : null);
                Engine.Frame();
                break;
            case "set":
                Set(w[1], w[2]);
                Engine.Frame();
                break;
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
                Engine.Frame();
                break;
            case "wait":
                Engine.Wait(float.Parse(w[1]));
                break;
            case "enter":
            case "exit":
            case "stay":
                int times = w[0] == "stay" && w.Length > 3 ? int.Parse(w[3]) : 1;
                for (int i = 0; i < times; i++)
                {
                    string message = "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1);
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
                if (int.TryParse(w[1], out index))
                    Application.LoadLevel(index);
                else
                    Application.LoadLevel(w[1]);
                Engine.Frame();
                break;
            case "show":
                Show(Find(w[1]));
                break;
            default:
                throw new Exception("unknown command " + w[0]);
        }
    }

    /// <summary>The object of that name, the active one first.</summary>
    static GameObject Find(string name)
    {
        GameObject g = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
        if (g == null)
            throw new Exception("no object " + name);
        return g;
    }

    static void Tap(string target, string arg)
    {
        string[] p = target.Split('.');
        GameObject g = GameObject.Find(p[0]);
        if (g == null)
            throw new Exception("no active object " + p[0]);
        foreach (Component c in g.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == p[1] && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m != null)
            {
                m.Invoke(c, arg == null ? null : new object[] { Convert(arg, m.GetParameters()[0].ParameterType) });
                return;
            }
        }
        throw new Exception("no method " + target);
    }

    static void Set(string target, string value)
    {
        string[] p = target.Split('.');
        foreach (Component c in Find(p[0]).GetComponents<Component>())
        {
            FieldInfo f = c.GetType().GetField(p[1]);
            PropertyInfo prop = c.GetType().GetProperty(p[1]);
            if (f != null)
            {
                f.SetValue(c, Convert(value, f.FieldType));
                return;
            }
            if (prop != null && prop.CanWrite)
            {
                prop.SetValue(c, Convert(value, prop.PropertyType));
                return;
            }
        }
        throw new Exception("no member " + target);
    }

    static object Convert(string value, Type type)
    {
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    static void Show(GameObject g)
    {
        Transform t = g.transform;
        Console.WriteLine(g.name + (g.activeSelf ? " active" : " inactive") + (g.activeInHierarchy ? "" : " (not in hierarchy)")
            + " position " + t.position + " euler " + t.eulerAngles);
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Type type = c.GetType();
            var members = type.GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + " = " + Text(f.GetValue(c)))
                .Concat(type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + " = " + Text(p.GetValue(c))));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", members));
        }
    }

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
        Dictionary<object, string> s = new Dictionary<object, string>();
        s["scene"] = Application.loadedLevelName;
        s["timeScale"] = Time.timeScale.ToString();
        s["skybox"] = RenderSettings.skybox ? RenderSettings.skybox.name : "none";
        foreach (KeyValuePair<string, int> p in Engine.Prefs)
            s["PlayerPrefs " + p.Key] = p.Value.ToString();
        foreach (GameObject g in Engine.Objects)
        {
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
            if (p.Key is string && old != p.Value)
                Console.WriteLine(p.Key + " = " + p.Value);
            else if (known && old != p.Value)
                Console.WriteLine(p.Value);
        }
    }
}
