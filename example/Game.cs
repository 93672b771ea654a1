/*
 * Drives the game one 1/60-second frame at a time from text commands. Start registers the scenes,
 * loads MainMenu and runs a first frame, so it must come before any Run. Run splits a line into a
 * verb and the rest as its argument. It then advances frames, changes Input's key sets, clicks a
 * button, invokes a [ContextMenu] method, or describes the active scene. Press, click and menu end
 * with Step, so their effect has been through a frame before the next command is read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the frames and turns each typed command into a player's input.
/// </summary>
public static class Game
{
    public static void Start()
    {
        Scenes.Register();
        Application.isPlaying = true;
        Engine.Load("MainMenu");
        // Runs Start on the menu's scripts, so they have set up before the first command.
        Engine.Frame();
    }

    // A scene loaded at a frame's end gets its first frame before the player sees it.
    static void Step()
    {
        if (Engine.Frame())
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Runs one command and returns its answer, "" when it has none.
    /// </summary>
    public static string Run(string line)
    {
        // Splitting at the first space keeps the rest as one argument: "click Buy Hawk" gives the
        // verb "click" and the name "Buy Hawk", and an empty line gives the verb "".
        var words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "":
                return "";
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                {
                    return "wait takes seconds, as in: wait 1.5";
                }
                // Frames are 1/60 s, so wait 1.5 runs 90 frames, and a wait under about 1/120 s
                // runs none.
                for (int i = Mathf.RoundToInt(seconds * 60); i > 0; i--)
                {
                    Engine.Frame();
                }
                return "";
            case "press":
            case "hold":
            case "release":
                // TryParse also takes a number such as "7", which names no key, so IsDefined
                // rejects it; names must match case, as in Space.
                if (!Enum.TryParse(arg, out KeyCode key) || !Enum.IsDefined(key))
                {
                    return "no key " + arg + "; keys: " + string.Join(", ", Enum.GetNames<KeyCode>());
                }
                if (words[0] == "press")
                {
                    // A pressed key counts as down only during the frame Step runs, since each
                    // frame clears the down set; hold and release take effect at the next frame
                    // that a later command runs.
                    Input.Press(key);
                    Step();
                }
                else if (words[0] == "hold")
                {
                    Input.Hold(key);
                }
                else
                {
                    Input.Release(key);
                }
                return "";
            case "click":
                return Click(arg);
            case "menu":
                return Menu(arg);
            case "look":
                return Look();
            default:
                return "commands: wait S, press KEY, hold KEY, release KEY, click NAME, menu LABEL, look";
        }
    }

    static string Click(string name)
    {
        // Find searches inactive objects too, so a hidden button is found and reported as hidden
        // rather than missing.
        var button = Engine.Find(name)?.GetComponent<Button>();
        if (button == null)
        {
            return "no button " + name + " in " + SceneManager.GetActiveScene().name;
        }
        string answer = button.Click() ? "" : name + (button.gameObject.activeInHierarchy ? " is not interactable" : " is hidden");
        Step();
        return answer;
    }

    // Runs a [ContextMenu] action of a script in the scene, as the editor's context menu does.
    static string Menu(string label)
    {
        foreach (var script in Engine.Objects().SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            // Scripts are searched in object order, parents first and inactive ones included, and
            // the first method whose menu label matches is run with no arguments.
            var action = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetCustomAttribute<ContextMenuAttribute>()?.menuItem == label);
            if (action != null)
            {
                action.Invoke(script, null);
                Step();
                return "";
            }
        }
        return "no action " + label + " in " + SceneManager.GetActiveScene().name;
    }

    static string Look()
    {
        var lines = new List<string> { SceneManager.GetActiveScene().name };
        foreach (var o in Engine.Objects().Where(o => o.activeInHierarchy))
        {
            string line = "  " + o.name + " " + o.transform.position;
            if (o.GetComponent<Text>() is Text text)
            {
                line += " text=\"" + text.text + "\"";
            }
            if (o.GetComponent<Button>() is Button button)
            {
                line += button.interactable ? " button" : " button (not interactable)";
            }
            if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
            {
                line += " velocity=" + body.velocity + " gravity=" + body.gravityScale.ToString(CultureInfo.InvariantCulture);
            }
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer renderer)
            {
                line += " sprite=" + renderer.sprite?.name;
            }
            if (o.GetComponent<Animator>() is Animator animator)
            {
                line += " animator " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value));
            }
            if (o.GetComponent<AudioSource>() is AudioSource audio)
            {
                line += " plays=" + audio.plays;
            }
            lines.Add(line);
        }
        return string.Join(Environment.NewLine, lines);
    }
}
