using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts the scene, then takes one command a line in place of the player's taps
/// and runs a frame after each.
/// </summary>
public static class Host
{
    public static void Start(string prefsFile)
    {
        Engine.Reset();
        if (prefsFile != null)
        {
            PlayerPrefs.Load(prefsFile);
        }
        GameScene.Build();
        Engine.Step();
    }

    /// <summary>
    /// Runs one command; false once the game quit.
    /// </summary>
    public static bool Execute(string line)
    {
        var words = line.Trim().Split(' ');
        string rest = string.Join(" ", words.Skip(2));
        switch (words[0])
        {
            case "click":
                Engine.Tap(Find(words[1]));
                break;
            case "type":
                Find(words[1]).GetComponent<TMP_Text>().text = rest;
                break;
            case "call":
                Call(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return true;
            case "pause":
            case "resume":
                Engine.SendApplicationPause(words[0] == "pause");
                break;
            case "look":
                Look(Find("Canvas").transform, "");
                return true;
            case "quit":
                Engine.SendApplicationQuit();
                return false;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
        Engine.Step();
        return true;
    }

    /// <summary>
    /// The active object with that name, or with that path of names ("Dinner/Accept": an Accept
    /// below a Dinner); a copy's "(Clone)" may be left out.
    /// </summary>
    public static GameObject Find(string path)
    {
        var names = path.Split('/');
        return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, names, names.Length - 1))
            ?? throw new ArgumentException("no active object " + path);
    }

    private static bool Matches(Transform transform, string[] names, int index)
    {
        if (transform.name != names[index] && transform.name != names[index] + "(Clone)")
        {
            return false;
        }
        for (var parent = transform.parent; index > 0 && parent != null; parent = parent.parent)
        {
            if (Matches(parent, names, index - 1))
            {
                return true;
            }
        }
        return index == 0;
    }

    /// <summary>
    /// Calls a public method of a component on the object, as the scene's FSMs and animation events
    /// would. The argument is converted to the parameter's type; for a component it names the
    /// object (a prefab too) that holds it. "COMPONENT.METHOD" names the component too.
    /// </summary>
    private static void Call(GameObject target, string methodName, string argument)
    {
        string componentName = methodName.Contains('.') ? methodName.Split('.')[0] : null;
        methodName = methodName.Split('.').Last();
        var found = target.GetComponents<Component>().Where(c => componentName == null || c.GetType().Name == componentName)
            .Select(c => Tuple.Create(c, c.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1))))
            .FirstOrDefault(t => t.Item2 != null) ?? throw new ArgumentException("no method " + methodName + " on " + target.name);
        var parameters = found.Item2.GetParameters();
        object value = null;
        if (argument != null)
        {
            var type = parameters[0].ParameterType;
            value = type.IsEnum ? Enum.Parse(type, argument)
                : typeof(Component).IsAssignableFrom(type) ? Engine.objects.First(g => g.name == argument).GetComponents<Component>().First(type.IsInstanceOfType)
                : Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
        }
        found.Item2.Invoke(found.Item1, value == null ? null : new[] { value });
    }

    private static void Look(Transform transform, string indent)
    {
        var gameObject = transform.gameObject;
        string text = gameObject.GetComponent<TMP_Text>() is TMP_Text t ? " \"" + t.text + "\"" : "";
        string image = gameObject.GetComponent<Image>()?.sprite is Sprite s ? " [" + s.name + "]" : "";
        string slider = gameObject.GetComponent<Slider>() is Slider v ? " " + v.value + "/" + v.maxValue : "";
        string toggle = gameObject.GetComponent<CustomToggle>() is CustomToggle c ? (c.isOn ? " on" : " off") : "";
        Engine.Print(indent + gameObject.name + text + image + slider + toggle);
        foreach (var child in Enumerable.Range(0, transform.childCount).Select(transform.GetChild).Where(c => c.gameObject.activeSelf))
        {
            Look(child, indent + "  ");
        }
    }
}
