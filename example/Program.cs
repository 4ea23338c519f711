/*
 * Plays the game without a screen. Main registers the scene builders, loads the scene from the
 * first argument or the menu, then reads standard input one line at a time, echoing each non-blank
 * line and passing its words to Run. Run turns the words into calls of Tap, Drag, Back, Engine.Run
 * or the two printers. The input helpers convert world points to screen points and call
 * Engine.Frame after every press, move or release. A bad command prints the usage line and the
 * loop goes on, and when input ends Show prints the scene once more.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in, at scene 0 or the scene given, and plays it on the
/// commands read from standard input: tap X Y, drag X1 Y1 X2 Y2, wait SECONDS, back, show, show NAME.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Builders must be registered before Engine.Load asks for one. A non-numeric first
        // argument throws from int.Parse here, outside the loop's catch.
        Scenes.Register();
        Engine.Load(args.Length > 0 ? int.Parse(args[0]) : Scenes.Menu);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words. A line of only spaces gives no words at all, so
            // it is skipped without an echo.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | wait SECONDS | back | show [NAME]");
            }
        }
        Show();
    }

    static void Run(string[] words)
    {
        // Every word after the command is parsed, and one that is not a float becomes NaN instead
        // of throwing, so show NAME passes through and Screen rejects the NaN later. For tap 1 x,
        // n is [1, NaN] and Tap throws FormatException.
        float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
        switch (words[0])
        {
            case "tap": Tap(n[0], n[1]); break;
            case "drag": Drag(n[0], n[1], n[2], n[3]); break;
            case "wait": Engine.Run(n[0]); break;
            case "back": Back(); break;
            case "show":
                // Words are rejoined with single spaces, so show Main Camera finds the object
                // named Main Camera.
                if (words.Length > 1) ShowObject(string.Join(" ", words.Skip(1)));
                else Show();
                break;
            default: throw new FormatException();
        }
    }

    static Vector3 Screen(float x, float y)
    {
        if (float.IsNaN(x) || float.IsNaN(y)) throw new FormatException();
        // Commands give world points, and Input.Mouse is fed the screen point of the main camera.
        return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
    }

    /// <summary>Press, then release, at a world point: a frame each.</summary>
    public static void Tap(float x, float y)
    {
        Input.Mouse(Screen(x, y), true);
        Engine.Frame();
        Input.Mouse(Screen(x, y), false);
        Engine.Frame();
    }

    /// <summary>Press at one world point, move to the other, release there: a frame each.</summary>
    public static void Drag(float x1, float y1, float x2, float y2)
    {
        Input.Mouse(Screen(x1, y1), true);
        Engine.Frame();
        // Only the position changes here, with the button still held, so the middle frame sees a
        // move between press and release.
        Input.mousePosition = Screen(x2, y2);
        Engine.Frame();
        Input.Mouse(Screen(x2, y2), false);
        Engine.Frame();
    }

    /// <summary>The Android back key, down for one frame and up the next.</summary>
    public static void Back()
    {
        Input.Key(KeyCode.Escape, true);
        Engine.Frame();
        Input.Key(KeyCode.Escape, false);
        Engine.Frame();
    }

    static void Show()
    {
        var objects = Engine.Objects;
        Console.WriteLine("scene " + Engine.scene + ", camera y " + Format(Camera.main.transform.position.y));
        foreach (GameObject go in objects)
        {
            GUIText text = go.guiText;
            if (text != null) Console.WriteLine("  " + go.name + ": " + text.text + (text.enabled ? "" : " (hidden)"));
        }
        // Round and Help chips carry ButtonController and its state scripts, while the menu's
        // carry SpotMove and SpotSelect instead, so each kind gets its own summary.
        foreach (string name in new[] { "Blue", "Yellow", "Red" })
        {
            GameObject chip = GameObject.Find(name);
            if (chip == null) { Console.WriteLine("  " + name + ": gone"); continue; }
            string state;
            if (chip.GetComponent<ButtonController>() != null)
                state = chip.GetComponent<ButtonController>().currentState + ", " + chip.GetComponent<ButtonMoveStateController>().currentState
                    + ", " + chip.GetComponent<ButtonSelectionStateController>().currentState;
            else
                state = (chip.GetComponent<SpotMove>().isAlive ? "alive" : "dead") + (chip.GetComponent<SpotSelect>().isSelected ? ", selected" : "");
            Console.WriteLine("  " + name + " at " + chip.transform.position + ", sprite " + chip.GetComponent<SpriteRenderer>().sprite + ", " + state);
        }
        // Static members are read with a null target.
        Console.WriteLine("  GameController: " + Fields(typeof(GameController), null, BindingFlags.Static));
        Console.WriteLine("  objects: " + Count(objects.Select(go => go.name)));
        // Objects without a SpriteRenderer are dropped. Hidden renderers are marked, so shown and
        // hidden copies of one sprite are counted apart.
        Console.WriteLine("  sprites: " + Count(objects.Select(go => go.GetComponent<SpriteRenderer>()).Where(r => r != null).Select(r => r.sprite + (r.enabled ? "" : " (hidden)"))));
    }

    static void ShowObject(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) { Console.WriteLine("no object " + name); return; }
        Transform t = go.transform;
        Console.WriteLine(name + " at " + t.position + ", rotation " + t.rotation + ", scale " + t.localScale + ", layer " + go.layer);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
            Console.WriteLine("  " + c.GetType().Name + ": " + Fields(c.GetType(), c, BindingFlags.Instance));
    }

    // Public fields and properties of a type below Component (or its statics), as name=value.
    static string Fields(Type type, object target, BindingFlags kind)
    {
        var parts = new List<string>();
        // Walks from the type up its bases and stops at Component, or at object for a type outside
        // it. So Behaviour's enabled is listed, but gameObject, transform and name are not.
        // DeclaredOnly keeps each member to the one level that declares it.
        for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
        {
            foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.DeclaredOnly | kind))
            {
                object value;
                if (m is FieldInfo f) value = f.GetValue(target);
                else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0 && p.CanRead) value = p.GetValue(target);
                else continue;
                parts.Add(m.Name + "=" + Format(value));
            }
        }
        return string.Join(", ", parts);
    }

    static string Format(object value)
    {
        // Floats get at most two decimals: 1.5 gives 1.5, 2 gives 2 and 0.333 gives 0.33.
        if (value is float f) return f.ToString("0.##", CultureInfo.InvariantCulture);
        if (value is Array a) return "[" + string.Join(" ", a.Cast<object>().Select(Format)) + "]";
        return value is null ? "null" : value.ToString();
    }

    static string Count(IEnumerable<string> names)
    {
        // Equal names are counted together, in the order each first appears: a, b, a gives a x2, b
        // x1.
        return string.Join(", ", names.GroupBy(n => n).Select(g => g.Key + " x" + g.Count()));
    }
}
