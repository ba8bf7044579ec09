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

    protected string Capture(Action action)
    {
        var start = output.GetStringBuilder().Length;
        action();
        return output.ToString()[start..];
    }

    /// <summary>
    /// Runs host commands and returns what they printed.
    /// </summary>
    protected string Run(params string[] commands) => Capture(() => Array.ForEach(commands, Host.Execute));

    protected string Start(string scene) => Capture(() => Host.Start(scene));

    /// <summary>
    /// Drives the bus onto a place or an object, then runs two frames.
    /// </summary>
    protected string MoveBus(float x, float y, float z) => Run($"move Bus {x} {y} {z}", "frames 2");

    protected string MoveBus(string onto)
    {
        var p = Find(onto).transform.position;
        return MoveBus(p.x, p.y, p.z);
    }

    /// <summary>
    /// Runs over the first zombies still standing, one after another.
    /// </summary>
    protected string RunOver(int count) =>
        string.Concat(Enumerable.Range(0, count).Select(_ => MoveBus(Engine.Objects.First(o => o.name.StartsWith("Zombie") && o.activeInHierarchy).name)));

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    /// <summary>
    /// Starts the gameplay scene on level n, as LevelSelection leaves it.
    /// </summary>
    protected string Level(int n)
    {
        PlayerPrefs.SetInt("LevelNo", n);
        return Start("Zombies Bus Attack");
    }
}
