// The start: a console host that does the engine's part. It registers a builder for each scene,
// loads the menu, then reads a player's commands from standard input, one a line, and runs frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        EngineHost.LoadScene("MenuMultiVechicles");
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Runs one command; an error in it prints a message and play goes on.</summary>
    public static void Run(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        try
        {
            switch (w[0])
            {
                case "load": EngineHost.LoadScene(w[1]); break;
                case "wait": EngineHost.Run(Number(w[1])); break;
                case "call": Call(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
                case "move": Move(w); break;
                case "press": EngineHost.Press(w[1]); break;
                case "hold": EngineHost.Hold(w[1], Number(w[2])); break;
                case "tap": EngineHost.Tap(Number(w[1]), Number(w[2])); break;
                case "show": Console.WriteLine(w.Length > 1 ? Show(w[1]) : Show()); break;
                case "net": Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; break;
                default: Console.WriteLine("! unknown command: " + w[0]); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("! " + e.Message);
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        return EngineHost.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name)
            ?? throw new ArgumentException("no active object named " + name);
    }

    /// <summary>Calls a public method of the active script of that type, as a button's OnClick does.</summary>
    static void Call(string type, string method, string arg)
    {
        MonoBehaviour script = EngineHost.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
            .FirstOrDefault(m => m.enabled && m.GetType().Name == type) ?? throw new ArgumentException("no active script " + type);
        MethodInfo m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new ArgumentException("no method " + type + "." + method + (arg == null ? "()" : "(arg)"));
        object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        try { m.Invoke(script, args); }
        catch (TargetInvocationException e) { Console.WriteLine("! " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
    }

    static void Move(string[] w)
    {
        Transform t = Find(w[1]).transform;
        t.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
        if (w.Length > 5) t.rotation = Quaternion.Euler(0, Number(w[5]), 0);
    }

    /// <summary>What the screen holds: texts, pages, part-filled images, GUI labels and the objects
    /// with colliders, so a player knows where to drive.</summary>
    public static string Show()
    {
        var live = EngineHost.Objects.Where(g => g.activeInHierarchy).ToList();
        var lines = live.Select(g => g.GetComponent<Text>()).Where(t => t && t.enabled).Select(t => t.name + ": " + t.text.Replace("\n", " ")).ToList();
        lines.AddRange(live.Where(g => g.GetComponent<PageAnimHandler>()).Select(g => "page " + g.name));
        lines.AddRange(live.Select(g => g.GetComponent<Image>()).Where(i => i && i.fillAmount < 1).Select(i => i.name + " fill " + i.fillAmount.ToString("0.00")));
        lines.AddRange(EngineHost.Gui.Select(s => "gui: " + s));
        lines.AddRange(live.Where(g => g.GetComponent<Collider>()).Select(g => g.name + " at " + g.transform.position));
        return string.Join("\n", lines);
    }

    /// <summary>Each active object of that name: where it stands, how it turns, its image and text.</summary>
    public static string Show(string name)
    {
        var lines = EngineHost.Objects.Where(g => g.activeInHierarchy && g.name == name).Select(g =>
        {
            string line = name + " at " + g.transform.position + " rot " + g.transform.eulerAngles;
            Image i = g.GetComponent<Image>();
            Text t = g.GetComponent<Text>();
            if (i) line += " image " + (i.enabled ? "on" : "off");
            if (t) line += " text " + t.text.Replace("\n", " ");
            return line;
        }).ToList();
        return lines.Count > 0 ? string.Join("\n", lines) : "! no active object named " + name;
    }
}
