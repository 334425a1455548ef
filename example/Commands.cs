// The host's part of the game: reads the player's input, one command a line (see README), runs the
// engine stand-in's frames and prints what the loaded scene shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Instance members of either visibility, so Click and Set can reach private handlers and
    /// [SerializeField] fields; static members are never found.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// Each simulated frame lasts a tenth of a second, and wait turns its seconds into a count of
    /// these frames.
    /// </summary>
    const float FrameTime = 0.1f;

    static void Main()
    {
        // Registration must come before any load command, because LoadScene looks the name up in
        // EngineLoop.Scenes.
        Scenes.Register();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Echoing the command first puts each command's own log lines directly under it.
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // At most four pieces, so the last one keeps its inner spaces: "set Title text Hello
        // there" gives words[3] = "Hello there".
        string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line splits into no words, so FirstOrDefault is null and the line
        // is skipped.
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "load":
                EngineLoop.LoadScene(words[1]);
                break;
            case "pref":
                // A whole number is saved as an int and anything else as a string; the stub's
                // GetInt and GetString each return their default for a value of the other kind.
                if (int.TryParse(words[2], out int number))
                {
                    PlayerPrefs.SetInt(words[1], number);
                }
                else
                {
                    PlayerPrefs.SetString(words[1], words[2]);
                }
                break;
            case "click":
                // Start runs first so that objects made by the last load or frame have had Start
                // before the input reaches them.
                EngineLoop.RunStarts();
                // The optional fourth word is the one argument, converted for every parameter of
                // the method.
                Click(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "set":
                EngineLoop.RunStarts();
                Set(Find(words[1]), words[2], words[3]);
                break;
            case "wait":
                // Seconds are rounded to whole frames: "wait 1" runs 10 frames and "wait 0.26"
                // gives 2.6, so 3 frames.
                for (int i = 0; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); i++)
                {
                    EngineLoop.Frame(FrameTime);
                }
                break;
            case "show":
                Console.WriteLine("AudioListener.volume " + AudioListener.volume);
                // Only root objects start a walk; Show recurses into children, so each object
                // prints once, inactive ones included.
                foreach (GameObject root in EngineLoop.Objects.Where(o => o.transform.parent == null).ToList())
                {
                    Show(root, "");
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// The loaded scene's object of that name, active or not.
    /// </summary>
    public static GameObject Find(string name)
    {
        // When names repeat, the object created first wins, since Objects keeps creation order.
        return EngineLoop.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name + " in the scene");
    }

    /// <summary>
    /// A button's persistent call: the method on the first of the object's components that has it.
    /// </summary>
    static void Click(GameObject target, string method, string argument)
    {
        // Components are tried in the order they were added, so the Transform comes first.
        foreach (Component component in target.GetComponents())
        {
            MethodInfo call = component.GetType().GetMethod(method, Members);
            if (call != null)
            {
                // With no argument given, a string parameter receives null, and a method without
                // parameters ignores the argument.
                call.Invoke(component, call.GetParameters().Select(p => Convert(argument, p.ParameterType)).ToArray());
                return;
            }
        }
        Console.WriteLine("no " + method + " on " + target.name);
    }

    /// <summary>
    /// What input, physics or animation change: a field or property of one of the object's components.
    /// </summary>
    static void Set(GameObject target, string member, string value)
    {
        foreach (Component component in target.GetComponents())
        {
            FieldInfo field = component.GetType().GetField(member, Members);
            PropertyInfo property = component.GetType().GetProperty(member, Members);
            // Within one component a field wins over a property of the same name, but an earlier
            // component's property still beats a later component's field.
            if (field != null)
            {
                field.SetValue(component, Convert(value, field.FieldType));
                return;
            }
            if (property != null)
            {
                property.SetValue(component, Convert(value, property.PropertyType));
                return;
            }
        }
        Console.WriteLine("no " + member + " on " + target.name);
    }

    /// <summary>
    /// Known value types are parsed first, then component types are resolved by object name, and
    /// anything else is looked up by name in Scenes.Assets, which throws KeyNotFoundException on an
    /// unknown name.
    /// </summary>
    static object Convert(string value, Type type)
    {
        if (type == typeof(string))
        {
            return value;
        }
        if (type == typeof(int))
        {
            return int.Parse(value);
        }
        if (type == typeof(float))
        {
            // Invariant culture makes the decimal separator a dot on every machine.
            return float.Parse(value, CultureInfo.InvariantCulture);
        }
        if (type == typeof(bool))
        {
            return bool.Parse(value);
        }
        if (type == typeof(Vector3))
        {
            float[] xyz = value.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            // The value names an object, and its first component of the wanted type is passed, or
            // null if it has none.
            return Find(value).GetComponent(type);
        }
        return Scenes.Assets[value];
    }

    static void Show(GameObject shown, string indent)
    {
        // "(off)" follows the object's own flag, so a child that is on under an inactive parent
        // shows no mark.
        Console.WriteLine(indent + shown.name + (shown.activeSelf ? "" : " (off)") + string.Concat(shown.GetComponents().Select(Describe)));
        for (int i = 0; i < shown.transform.childCount; i++)
        {
            Show(shown.transform.GetChild(i).gameObject, indent + "  ");
        }
    }

    static string Describe(Component component)
    {
        switch (component)
        {
            case Text text:
                return " | Text \"" + text.text + "\"";
            case Toggle toggle:
                return " | Toggle isOn " + toggle.isOn + ", interactable " + toggle.interactable;
            case Slider slider:
                return " | Slider " + slider.value.ToString(CultureInfo.InvariantCulture);
            case Image image:
                return " | Image " + image.color;
            case Renderer renderer:
                return " | Renderer " + string.Join(", ", renderer.materials.Select(m => m.name));
            case Animator animator:
                return " | Animator state \"" + animator.state + "\"" + (animator.enabled ? "" : " (disabled)");
            // A Transform is described only when it is moved or rotated, so objects left at the
            // origin print just their name.
            case Transform place when place.position.magnitude > 0 || place.rotation.eulerAngles.magnitude > 0:
                return " | position " + place.position + ", rotation " + place.rotation.eulerAngles;
            default:
                return "";
        }
    }
}
