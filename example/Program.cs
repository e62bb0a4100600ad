// The example host: it plays the engine's part for the game's scripts. It builds the scenes, starts
// at build index 0 and reads commands from standard input, one a line, until the input ends or the
// game quits; see the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Set first, so int.Parse, Convert.ChangeType and every number printed use a point as
        // decimal separator on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        // Load only runs the scene builder; the scripts' Awake and Start wait for the first frame
        // that a command runs.
        Engine.Load(0);
        string line;
        // Quit is checked before each read, so no further line is read once a command has made the
        // game quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Commands.Execute(line);
        if (Engine.quit)
            Console.WriteLine("the game quit");
    }
}

public static class Commands
{
    public static void Execute(string line)
    {
        // Runs of spaces give no empty words, and a blank line gives no words at all, so the
        // switch sees null and does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null: break;
                case "frames": Run(int.Parse(w[1])); break;
                // Frames run at 50 a second, so "seconds 1.5" runs 75 frames and "seconds 0.005"
                // rounds 0.25 to no frame at all.
                case "seconds": Run((int)Math.Round(Number(w[1]) * 50)); break;
                // Each key is down for the next frame only, since Frame clears down at its end;
                // several keys on one line go down together.
                case "key": foreach (string k in w.Skip(1)) Engine.down.Add(Key(k)); break;
                case "hold": Engine.held.Add(Key(w[1])); break;
                case "release": Engine.held.Remove(Key(w[1])); break;
                case "touch": Engine.Touch(int.Parse(w[1]), new Vector2(Number(w[2]), Number(w[3]))); break;
                case "lift": Engine.Lift(int.Parse(w[1])); break;
                case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
                // The click lasts one frame; a GUI.Button drawn in that frame's OnGUI whose rect
                // contains it reports a press.
                case "click": Engine.click = new Vector2(Number(w[1]), Number(w[2])); break;
                case "hit": Find(w[1]).SendMessage("OnCollisionEnter", new Collision(Find(w[2]))); break;
                case "show": Show(); break;
                case "objects":
                    foreach (GameObject g in Engine.objects.Where(g => g.activeSelf))
                        Console.WriteLine($"{g.name} [{g.tag}] at {g.transform.position} velocity {(g.rigidbody ? g.rigidbody.velocity : Vector3.zero)}");
                    break;
                case "prefs": foreach (var p in PlayerPrefs.values) Console.WriteLine($"{p.Key} = {p.Value}"); break;
                // The last word is the value and the words between are joined back into the path,
                // so "set A.B.c 3" sets c to 3, and a name with spaces keeps them.
                case "set": Set(string.Join(" ", w[1..^1]), w[^1]); break;
                default: throw new FormatException("no such command");
            }
        }
        catch (Exception e)
        {
            // A missing word, a bad number or an unknown name lands here, so one bad line is
            // reported and the loop goes on.
            Console.WriteLine($"cannot read \"{line}\": {e.Message}");
        }
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Case is ignored; TryParse would read "1" as the key numbered 1 (Space) and "-1" as no key,
    /// which the digit and IsDefined checks refuse.
    /// </summary>
    static KeyCode Key(string name) => Enum.TryParse(name, true, out KeyCode key) && Enum.IsDefined(key) && !char.IsDigit(name[0])
        ? key : throw new FormatException("no key " + name);

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static void Show()
    {
        Console.WriteLine($"level {Application.loadedLevel}, time {Time.timeSinceLevelLoad:0.00} s" + (AudioListener.pause ? ", sound paused" : ""));
        // Frame clears drawn before OnGUI, so this is what the last frame drew.
        foreach (var d in Engine.drawn)
            Console.WriteLine($"  {d.what} at {d.rect}" + (d.angle != 0 ? $" rotated {d.angle:0.#}" : ""));
        foreach (GameObject g in Engine.objects.Where(g => g.activeSelf))
        {
            if (g.GetComponent(typeof(GUIText)) is GUIText text)
                Console.WriteLine($"  text {g.name}: {text.text}");
            if (g.GetComponent(typeof(GUITexture)) is GUITexture picture)
                Console.WriteLine($"  image {g.name}: alpha {picture.color.a:0.00} at {g.transform.position}");
        }
    }

    // OBJECT.SCRIPT.FIELD: a public field of a script (by its class name) on a named object.
    static void Set(string path, string value)
    {
        string[] p = path.Split('.');
        if (p.Length != 3)
            throw new FormatException("not OBJECT.SCRIPT.FIELD");
        // The runtime class name must match exactly, so a base class name finds nothing; the first
        // match wins.
        Component script = Find(p[0]).GetComponents(typeof(Component)).FirstOrDefault(c => c.GetType().Name == p[1])
            ?? throw new ArgumentException("no script " + p[1]);
        FieldInfo field = script.GetType().GetField(p[2]) ?? throw new ArgumentException("no field " + p[2]);
        // The text is converted to the field's type, so "3.5" fills a float and "true" a bool; a
        // type that cannot be converted throws and is reported.
        field.SetValue(script, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }
}
