// The start: loads the scene "Space" and plays the player's side from standard input, one line at a
// time. A public method of the scene's scripts is clicked as a Unity button calls it, with an
// optional number or word; "wait SECONDS" runs frames, "key NAME" presses a key for the next frame,
// "hit" is an obstacle reaching the ship in play. Each line shows what the scripts printed, then
// what a player sees.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine(Session.Start());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Session.Do(line));
        }
    }
}

public static class Session
{
    public static string Start()
    {
        return Captured(() =>
        {
            if (Engine.sceneNames.Count == 0) Engine.RegisterScene("Space", SpaceScene.Build);
            Engine.quit = false;
            Engine.LoadScene(0);
        });
    }

    public static string Do(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Status();
        string arg = words.Length > 1 ? words[1].Trim() : null;
        return Captured(() =>
        {
            if (words[0] == "wait")
            {
                Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
            }
            else if (words[0] == "key")
            {
                Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
            }
            else if (words[0] == "hit")
            {
                GameObject ship = GameObject.FindGameObjectWithTag("Player");
                if (ship == null) Console.WriteLine("No ship is in play.");
                else if (!Engine.Trigger(ship, SpaceScene.obstacle.GetComponent<Collider>())) Console.WriteLine("The obstacle passes through the ship.");
                Engine.Frame();
            }
            else if (Click(words[0], arg))
            {
                Engine.Frame();
            }
            else
            {
                Console.WriteLine("No button calls " + words[0] + ".");
            }
        });
    }

    // Calls the public method of that name on the first script that has it, active objects first.
    static bool Click(string name, string arg)
    {
        foreach (GameObject o in Engine.scene.OrderBy(o => !o.activeInHierarchy).ToList())
        {
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
            {
                MethodInfo m = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (m == null || m.GetParameters().Length > 1) continue;
                try
                {
                    object[] args = m.GetParameters().Select(p => Value(arg, p.ParameterType)).ToArray();
                    object result = m.Invoke(m.IsStatic ? null : script, args);
                    if (m.ReturnType != typeof(void)) Console.WriteLine("-> " + result);
                }
                catch (TargetInvocationException e)
                {
                    Engine.Report(e.InnerException);
                }
                catch (Exception e)
                {
                    Console.WriteLine(name + " takes one " + m.GetParameters()[0].ParameterType.Name + ": " + e.Message);
                }
                return true;
            }
        }
        return false;
    }

    static object Value(string arg, Type type)
    {
        if (arg == null) throw new ArgumentException("none was given");
        if (type == typeof(string)) return arg;
        if (type.IsEnum) return Enum.Parse(type, arg, true);
        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            UnityEngine.Object found = Engine.scene.Concat(SpaceScene.assets).FirstOrDefault(a => a.name == arg && type.IsInstanceOfType(a));
            if (found == null) throw new ArgumentException("nothing is named " + arg);
            return found;
        }
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static string Captured(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed + Status();
    }

    // One line of what a player sees: what is showing, the labels, and what the scripts made in play.
    public static string Status()
    {
        List<string> showing = new List<string>();
        foreach (GameObject o in SpaceScene.shown)
        {
            if (!o.activeInHierarchy) continue;
            showing.Add(o.tag == "Player" ? o.name + " (height " + o.transform.position.y.ToString("0.0", CultureInfo.InvariantCulture) + ")" : o.name);
        }
        List<string> texts = new List<string>();
        foreach (Component label in SpaceScene.labels)
        {
            string text = label is UILabel ? ((UILabel)label).text : ((UnityEngine.UI.Text)label).text;
            if (label.gameObject.activeInHierarchy && text != string.Empty) texts.Add(label.gameObject.name + " " + text);
        }
        IEnumerable<string> made = Engine.scene.Where(o => o.name.EndsWith("(Clone)")).GroupBy(o => o.name.Replace("(Clone)", "")).Select(g => g.Key + " x" + g.Count());
        string line = "[" + string.Join(", ", showing) + "] " + string.Join(" | ", texts);
        if (made.Any()) line += " | made: " + string.Join(", ", made);
        if (Time.timeScale == 0) line += " | paused";
        return line;
    }
}
