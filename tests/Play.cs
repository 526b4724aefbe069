using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for each test, as a player launching it, and plays it through the
/// example's commands.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter Output = new StringWriter();

    protected Play()
    {
        Engine.Reset();
        ConstantClass.CarSelected = 0;
        Console.SetOut(Output);
        Console.SetError(TextWriter.Null);
        Game.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Game.Run(command);
    }

    protected static GameObject Find(string name)
    {
        return Game.Find(name);
    }

    protected static bool Shown(string name)
    {
        return Find(name) != null;
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static string SpriteOf(string name)
    {
        return Find(name).GetComponent<Image>().sprite.name;
    }

    protected static int Saved(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    /// <summary>Owns car 0, starts level 1 and closes the objectives panel.</summary>
    protected static void StartLevel()
    {
        PlayerPrefs.SetInt(ConstantClass.Car0PlayerPrefs, 1);
        Do("click Play", "click Go", "click NextButton", "click Level1", "wait 1", "click Start");
    }
}
