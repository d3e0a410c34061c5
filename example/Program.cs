// The start: a text-mode player for the game. It does the host's part and no more: it builds each scene
// that the scripts load (Scenes.cs), reads touches, button presses and waits from standard input and
// prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Player.SceneLoaded += name => Console.WriteLine("scene " + name);
        Player.Start("menu");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
        Player.Quit();
    }

    /// <summary>
    /// One command: press Script.Method, tap X Y, key escape, type TEXT, wait S or show.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "press":
                Press(argument);
                break;
            case "tap":
                float[] point = argument.Split(' ').Select(Number).ToArray();
                Player.Tap(point[0], point[1]);
                break;
            case "key":
                if (argument == "escape")
                {
                    Player.Key(KeyCode.Escape);
                }
                break;
            case "type":
                foreach (InputField field in Player.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<InputField>()).Where(f => f != null))
                {
                    field.text = argument;
                }
                break;
            case "wait":
                Player.Wait(Number(argument));
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>A UI button: calls the public method on the active component of that type, then plays a frame.</summary>
    static void Press(string target)
    {
        string[] parts = target.Split('.');
        Type type = typeof(Menu).Assembly.GetType(parts[0]);
        Component script = type == null ? null : Player.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        if (script == null || parts.Length < 2 || type.GetMethod(parts[1]) == null)
        {
            Console.WriteLine("no button " + target);
            return;
        }
        type.GetMethod(parts[1]).Invoke(script, null);
        Player.Frame();
    }

    static void Show()
    {
        Console.WriteLine("scene " + Player.SceneName);
        foreach (GameObject o in Player.Objects.Where(o => o.activeSelf))
        {
            string text = o.GetComponent<Text>()?.text ?? o.GetComponent<InputField>()?.text;
            Console.WriteLine("  " + o.name + " " + o.transform.position + (text == null ? "" : " \"" + text + "\""));
        }
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
