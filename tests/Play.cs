using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example host as a user would, from fresh stored preferences, and
/// keeps what it printed.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameController.DestinationClear = false;
        Console.SetOut(output);
    }

    /// <summary>
    /// Runs host commands and returns what they printed.
    /// </summary>
    protected string Run(params string[] commands)
    {
        var start = output.GetStringBuilder().Length;
        foreach (var command in commands)
            Host.Execute(command);
        return output.ToString()[start..];
    }

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    /// <summary>
    /// Starts the gameplay scene on level n, as LevelSelection leaves it.
    /// </summary>
    protected static void Level(int n)
    {
        PlayerPrefs.SetInt("LevelNo", n);
        Host.Start("Zombies Bus Attack");
    }
}
