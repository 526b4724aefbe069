/*
 * Runs the game as a console loop. Start registers the scenes and loads the main menu. Each line
 * read from standard input then goes to Run, until the line is quit, input ends or a script asks
 * to quit. Run turns the line's first word and up to three arguments into a click, a pointer enter
 * or leave, an Escape press, a link click, a drive or a count of fixed 0.02-second frames. Click,
 * hover, leave, key and link each end with one frame, and Run adds one more frame whenever a new
 * scene was loaded. Show prints the active objects' visible state and the saved PlayerPrefs.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// The start: does the engine's part. It loads the main menu, then turns each typed command into
/// clicks, pointer moves, key presses, frames and driving.
/// </summary>
public static class Game
{
    /// <summary>
    /// Length of each frame in unscaled seconds; wait and drive divide their seconds by it, so 1
    /// second is 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        // The assignment in the condition reads one line per pass. A null line means input ended,
        // and quit, even with spaces around it, stops the loop without being run.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    /// <summary>Registers the scenes and loads the main menu, as the player does at launch.</summary>
    public static void Start()
    {
        // Register returns at once when scenes already exist, so a second Start does not add the
        // scenes twice.
        Scenes.Register();
        Application.LoadLevel(1);
        // Engine.Frame loads a pending scene only at its end, so the first frame loads the menu
        // and the second is the menu's first frame, where its Start methods run.
        Engine.Frame(FrameTime);
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Gives the first active object with this exact name, in Engine.Objects order, or null.
    /// Inactive objects are skipped, so a hidden pop-up's buttons can't be reached.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one separator; words after the fourth are ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1] : "";
        // Load rebuilds Engine.Objects from scratch, so a different first object after the command
        // shows that a scene was loaded during it.
        GameObject first = Engine.Objects.FirstOrDefault();
        switch (words[0])
        {
            case "click": Click(arg); break;
            case "hover": Point(arg, true); break;
            case "leave": Point(arg, false); break;
            case "key":
                if (arg != "escape")
                {
                    Console.WriteLine("only the escape key is known");
                    return;
                }
                // PressKey holds the key only for the next frame, which Frames(1) then runs.
                Engine.PressKey(KeyCode.Escape);
                Frames(1);
                break;
            case "wait": Frames((int)Math.Round(Number(arg) / FrameTime)); break;
            // A missing argument reads as 0; Drive refuses 0 seconds, so SECONDS must be given.
            case "drive": Drive(Number(arg), Number(words.Length > 2 ? words[2] : ""), Number(words.Length > 3 ? words[3] : "")); break;
            case "link": Link(arg); break;
            case "show": Show(); break;
            default: Console.WriteLine("commands: click, hover, leave NAME; key escape; wait S; drive X Z S; link NAME; show; quit"); break;
        }
        // A scene loaded at the end of the last frame gets its first frame, where its scripts start.
        if (Engine.Objects.FirstOrDefault() != first) Frames(1);
    }

    static float Number(string text)
    {
        // Uses the invariant culture so that 1.5 parses the same under any locale; unparsable text
        // gives 0, not an error.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(FrameTime);
            // Ends a long wait early once a script has asked to quit.
            if (Engine.QuitRequested) return;
        }
    }

    static void Click(string name)
    {
        GameObject o = Find(name);
        Button button = o ? o.GetComponent<Button>() : null;
        Image image = o ? o.GetComponent<Image>() : null;
        // The first active child whose Image is a raycast target counts as covering the button,
        // since it would catch a real click first.
        Transform cover = o ? Enumerable.Range(0, o.transform.childCount).Select(o.transform.GetChild)
            .FirstOrDefault(c => c.gameObject.activeInHierarchy && c.GetComponent<Image>() && c.GetComponent<Image>().raycastTarget) : null;
        // Only the first failing check is reported, in this order: no button, disabled Button,
        // Image that is not hit, covering child.
        if (!button) Console.WriteLine(name + " is not a button on screen");
        else if (!button.enabled) Console.WriteLine(name + " does nothing: its Button is disabled");
        else if (image && !image.raycastTarget) Console.WriteLine(name + " does nothing: its Image is no raycast target");
        else if (cover) Console.WriteLine(name + " does nothing: " + cover.name + " covers it");
        else
        {
            Console.WriteLine("clicked " + name);
            // The listeners run in the order Scenes added them; for example, Play calls
            // gameMode(0) before getChioce.
            button.onClick.Invoke();
        }
        Frames(1);
    }

    static void Point(string name, bool enter)
    {
        GameObject o = Find(name);
        // Unlike Click, this ignores disabled buttons and covering children; only a PointerEvents
        // component is needed.
        PointerEvents events = o ? o.GetComponent<PointerEvents>() : null;
        if (!events) Console.WriteLine(name + " does not react to the pointer");
        else if (enter) events.enter.Invoke();
        else events.leave.Invoke();
        Frames(1);
    }

    static void Link(string name)
    {
        // Only the first active object with a TextPic, in Engine.Objects order, is reachable.
        TextPic text = Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<TextPic>()).FirstOrDefault(t => t);
        if (!text) Console.WriteLine("no text with links on screen");
        else text.ClickHref(name);
        Frames(1);
    }

    /// <summary>Drives the player's car in a straight line to (x, z), frame by frame in scaled time.</summary>
    static void Drive(float x, float z, float seconds)
    {
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        if (!car || seconds <= 0)
        {
            Console.WriteLine(car ? "drive X Z SECONDS, with SECONDS above 0" : "no car to drive");
            return;
        }
        // The car keeps its height; only x and z move toward the target.
        Vector3 from = car.transform.position, to = new Vector3(x, from.y, z);
        float driven = 0;
        // The frame count comes from unscaled seconds: drive 0 60 2 runs 100 frames.
        for (int i = 0; i < Math.Round(seconds / FrameTime) && !Engine.QuitRequested; i++)
        {
            // Progress uses scaled time. At timeScale 1 the 100 frames add up to 2 and the car
            // ends at (0, y, 60); at 0.5 it stops halfway, and at 0 it doesn't move.
            driven += FrameTime * Time.timeScale;
            // The position is set before each frame, so that frame's scripts, such as
            // CarController's speed measure, see the move.
            car.transform.position = Vector3.Lerp(from, to, driven / seconds);
            Engine.Frame(FrameTime);
        }
        Console.WriteLine(car.name + " at " + car.transform.position);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " " + SceneManager.GetSceneName(Application.loadedLevel) + ", timeScale " + Time.timeScale);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string line = o.name;
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            if (text) line += " text \"" + text.text + "\"";
            if (image && image.sprite) line += " sprite " + image.sprite.name;
            // Only values off their defaults are printed: fill other than 1, scale other than one,
            // angles other than zero.
            if (image && image.fillAmount != 1) line += " fill " + image.fillAmount;
            if (o.GetComponent<Button>() && !o.GetComponent<Button>().enabled) line += " disabled";
            if ((o.GetComponent<AudioSource>() && o.GetComponent<AudioSource>().isPlaying) || (o.GetComponent<Animation>() && o.GetComponent<Animation>().isPlaying)) line += " playing";
            if (o.GetComponent<Skybox>()) line += " material " + o.GetComponent<Skybox>().material.name;
            if (!o.transform.localScale.Equals(Vector3.one)) line += " scale " + o.transform.localScale;
            if (!o.transform.eulerAngles.Equals(Vector3.zero)) line += " angles " + o.transform.eulerAngles;
            // World position is printed only for root objects that are not UI.
            if (!(o.transform is RectTransform) && o.transform.parent == null) line += " at " + o.transform.position;
            Console.WriteLine("  " + line);
        }
        Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
    }
}
