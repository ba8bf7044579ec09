// The example host: it plays Unity's part for the game's scripts and no more. It loads scene 0 of
// the build list, runs frames, and reads one command a line from standard input until its end.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Loads the main menu first, then runs one command per line of standard input until input ends
    /// or Engine.Quitting turns true.
    /// </summary>
    public static void Main()
    {
        Start("MainMenu");
        for (string line; !Engine.Quitting && (line = Console.ReadLine()) != null;)
            Execute(line);
    }

    /// <summary>
    /// Loads a scene of the build list and runs its first frame.
    /// </summary>
    public static void Start(string scene)
    {
        // With the invariant culture, int.Parse and float.Parse in Execute read a dot as the
        // decimal point, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Quitting = false;
        // The build list is filled only while it is empty, so a second Start does not append the
        // fourteen scenes again.
        if (Engine.BuildList.Count == 0)
        {
            Engine.BuildList.AddRange(Scenes.BuildList);
            Engine.BuildScene = Scenes.Build;
        }
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        // Runs of spaces give no empty words, so a blank line has no words and does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // Rejoining the words with single spaces lets a name that contains a space, such as Hud
        // Camera, reach Named intact.
        var rest = string.Join(" ", words.Skip(1));
        try
        {
            switch (words[0])
            {
                case "frames":
                    // Runs at most n frames and stops as soon as Engine.Quitting is set; a zero or
                    // negative count runs none.
                    for (int i = int.Parse(words[1]); i > 0 && !Engine.Quitting; i--)
                        Engine.Frame();
                    break;
                case "press":
                    // The last word is the method, and the words between it and the command form
                    // the object name, so "press Hud Camera Go" means object Hud Camera, method
                    // Go. A bare "press" makes the range 1..^1 throw ArgumentOutOfRangeException,
                    // which the catch below handles.
                    Press(Named(string.Join(" ", words[1..^1])), words[^1]);
                    break;
                case "key":
                    // Key names are lowercased, so Space and space tap the same key; axis names
                    // are passed on as written.
                    Input.Tap(rest.ToLowerInvariant());
                    break;
                case "hold":
                    Input.Hold(rest.ToLowerInvariant());
                    break;
                case "release":
                    Input.Release(rest.ToLowerInvariant());
                    break;
                case "axis":
                    Input.SetAxis(words[1], float.Parse(words[2]));
                    break;
                case "click":
                    var clicked = Named(rest);
                    if (clicked)
                        Input.Click(Camera.main.WorldToScreenPoint(clicked.transform.position));
                    break;
                case "move":
                    // The last three words are x, y and z, and the words before them are the name,
                    // so "move Hud Camera 1 2 3" puts Hud Camera at world (1, 2, 3).
                    var moved = Named(string.Join(" ", words[1..^3]));
                    if (moved)
                        moved.transform.position = new Vector3(float.Parse(words[^3]), float.Parse(words[^2]), float.Parse(words[^1]));
                    break;
                case "show":
                    Show(Named(rest));
                    break;
                case "prefs":
                    foreach (var pref in PlayerPrefs.All)
                        Console.WriteLine($"{pref.Key} = {pref.Value}");
                    break;
                case "scene":
                    Console.WriteLine(Engine.Scene);
                    break;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    /// <summary>
    /// Any object of the loaded scene, active or not.
    /// </summary>
    static GameObject Named(string name)
    {
        // Names match exactly and case-sensitively; if several objects share a name, the first in
        // Engine.Objects is used.
        var found = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (!found)
            Console.WriteLine("no object " + name);
        return found;
    }

    /// <summary>
    /// Calls a script's public method as a UI button does; an AudioClip parameter gets the button
    /// clip.
    /// </summary>
    static void Press(GameObject target, string method)
    {
        if (!target)
            return;
        // Takes the first script, in the order components were added, whose type has a public
        // method with that name.
        var script = target.Components.OfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(method) != null);
        if (!script)
            Console.WriteLine($"no method {method} on {target.name}");
        else
            Engine.Call(script, method, script.GetType().GetMethod(method).GetParameters().Select(p => (object)Scenes.ButtonClick).ToArray());
    }

    static void Show(GameObject target)
    {
        if (!target)
            return;
        Console.WriteLine($"{target.name} active {target.activeSelf} in scene {target.activeInHierarchy} tag {target.tag}");
        foreach (var component in target.Components)
            Console.WriteLine("  " + component);
    }
}
