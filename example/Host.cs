using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: opens scenes, runs frames of 1/30 s, and turns typed commands
/// into the button presses and clicks that a user would make.
/// </summary>
public class Host
{
    public const float step = 1 / 30f;

    public Host()
    {
        // The player's culture: DateTime prints as "month/day/year hour:min:sec", as PDTimes reads it.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.quit = false;
    }

    public void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        string name = words.ElementAtOrDefault(1);
        if ((command == "press" || command == "click") && Find("canvas") != null)
        {
            Console.WriteLine("the expiry notice covers Main: " + command + " refused");
        }
        else if (command == "press" && (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out _)))
        {
            Press(name, words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
        }
        else if (command == "click" && name != null)
        {
            Click(name);
        }
        else if (command == "wait" && double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            Wait(seconds);
        }
        else if (command == "load" && name != null)
        {
            Load(name);
        }
        else if (command == "show")
        {
            Show();
        }
        else if (command != null)
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    /// <summary>
    /// What a UI button's On Click does: calls the public method on the scene's script that has
    /// it, then runs a frame.
    /// </summary>
    void Press(string method, object[] args)
    {
        foreach (MonoBehaviour script in Engine.All<MonoBehaviour>())
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (found != null && found.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a.GetType())))
            {
                found.Invoke(script, args);
                Frame();
                return;
            }
        }
        Console.WriteLine("no script in " + Engine.sceneName + " has a button method " + method + (args.Length > 0 ? "(int)" : "()"));
    }

    /// <summary>
    /// Puts the pointer on the active object of that name, presses the left button for one frame
    /// and lets go the next.
    /// </summary>
    void Click(string name)
    {
        GameObject target = Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object named " + name);
            return;
        }
        Input.mousePosition = target.transform.position;
        Input.mouseDown = Input.mouseHeld = true;
        Frame();
        Input.mouseDown = Input.mouseHeld = false;
        Frame();
    }

    public void Wait(double seconds)
    {
        for (int i = 0; i < Math.Round(seconds / step) && !Engine.quit; i++)
        {
            Frame();
        }
    }

    /// <summary>
    /// One frame; a scene that a script loaded opens at its end.
    /// </summary>
    public void Frame()
    {
        Engine.Frame(step);
        if (Engine.sceneToLoad != null)
        {
            Load(Engine.sceneToLoad);
        }
    }

    /// <summary>
    /// Opens a scene by its build name and runs its first frame.
    /// </summary>
    public void Load(string scene)
    {
        Engine.sceneToLoad = null;
        if (!Scenes.Build(scene))
        {
            Console.WriteLine("no scene named " + scene + " in the build");
            return;
        }
        Console.WriteLine("scene " + scene + (Scenes.empty.Contains(scene) ? ": its scripts are not part of this project, so it opens empty" : ""));
        Frame();
    }

    public static GameObject Find(string name) => Engine.objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);

    /// <summary>
    /// Prints each object active in hierarchy, indented under its parent, with what it shows.
    /// </summary>
    void Show()
    {
        Console.WriteLine("scene " + Engine.sceneName);
        foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null))
        {
            Show(root.transform, 1);
        }
    }

    static void Show(Transform shown, int depth)
    {
        if (!shown.gameObject.activeSelf)
        {
            return;
        }
        var says = new List<string>();
        if (shown.GetComponent<Collider>()?.enabled == true)
        {
            says.Add("collider on");
        }
        if (shown.GetComponent<HighlightableObject>()?.flashing == true)
        {
            says.Add("flashing");
        }
        if (shown.GetComponent<Animation>() is Animation clips)
        {
            foreach (AnimationState state in clips)
            {
                if (clips.IsPlaying(state.name))
                {
                    says.Add("playing " + state.name + " " + state.normalizedTime.ToString("0.00"));
                }
            }
        }
        Material[] materials = shown.GetComponent<MeshRenderer>()?.materials ?? new Material[0];
        if (materials.Any(m => m.colorSet))
        {
            says.Add("alpha " + string.Join("/", materials.Select(m => m.color.a)));
        }
        if (shown.GetComponent<Text>() is Text text)
        {
            says.Add("text \"" + text.text + "\"");
        }
        if (shown.GetComponent<Image>() is Image image)
        {
            Vector2 size = shown.GetComponent<RectTransform>().sizeDelta;
            says.Add("sprite " + (image.sprite?.name ?? "none") + " size " + size.x + "x" + size.y);
        }
        if (shown.GetComponent<Scrollbar>() is Scrollbar bar)
        {
            says.Add("scrollbar " + bar.value);
        }
        Console.WriteLine(new string(' ', depth * 2) + shown.name + (says.Count > 0 ? ": " + string.Join(", ", says) : ""));
        for (int i = 0; i < shown.childCount; i++)
        {
            Show(shown.GetChild(i), depth + 1);
        }
    }
}
