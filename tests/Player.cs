using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example as a player does: loads the menu, types commands and reads the screen and the sounds.
/// </summary>
public static class Player
{
    private static readonly string _prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());

    static Player() => Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", _prefs);

    public static readonly string[] Level1 = { "click Play", "click Level 1" };

    public static string Screen => Game.Screen();

    public static string Start(params string[] commands)
    {
        File.Delete(_prefs);
        return Restart(commands);
    }

    /// <summary>
    /// Starts the game again as a new run, with what the run before saved.
    /// </summary>
    public static string Restart(params string[] commands)
    {
        Game.Load();
        return Do(commands);
    }

    /// <summary>
    /// Runs the commands and returns what they printed: sounds and log lines.
    /// </summary>
    public static string Do(params string[] commands)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try
        {
            foreach (var command in commands)
            {
                Game.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }

        return printed.ToString();
    }

    public static T[] All<T>() => UnityEngine.Object.FindObjectsOfType<T>();
}
