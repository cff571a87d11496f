using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as a person would: commands in, what it prints out.</summary>
public static class Game
{
    static bool started;

    /// <summary>A fresh install at the menu: no saved data, the script statics as at start.</summary>
    public static void Fresh()
    {
        if (!started)
        {
            Program.Start();
            started = true;
        }
        PlayerPrefs.DeleteAll();
        UIBTNPauseGame.Paused = 1;
        Time.timeScale = 1;
        Notification.NotificationShowing = false;
        Engine.QuitRequested = false;
        Engine.Errors.Clear();
        UnityEngine.Random.InitState(7);
        Run("frames 1");
        SceneManager.LoadScene("Menu");
        Run("frames 2");
    }

    /// <summary>Runs the commands; returns what the program printed.</summary>
    public static string Run(params string[] lines)
    {
        var previous = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (var line in lines) Program.Execute(line);
        }
        finally { Console.SetOut(previous); }
        Assert.Empty(Engine.Errors);
        return output.ToString();
    }

    public static string Show() { return Run("show"); }

    /// <summary>A fresh install that buys ships 1 up to the one it flies and opens the map through the map list.</summary>
    public static void ToMap(int map = 1, int ship = 1)
    {
        Fresh();
        LocalVariable.MainCoin = 1000;
        Run("click Ships", "frames 2", "click Ship 1", "frames 2");
        for (int i = 2; i <= ship; i++) Run("click Next", "frames 1", "click Ship " + i, "frames 1");
        LocalVariable.LastMapNo = map;
        LocalVariable.Player4Buying = map > 12 ? 1 : 0;
        LocalVariable.Player3Buying = map > 8 ? 1 : 0;
        LocalVariable.Player2Buying = map > 4 ? 1 : 0;
        Run("click Go to Map", "frames 2", "click Map " + map, "frames 2");
        Assert.Equal("Map_" + map, SceneManager.GetActiveScene().name);
    }

    /// <summary>The names of the objects that PlayToResult saw.</summary>
    public static readonly System.Collections.Generic.HashSet<string> Seen = new System.Collections.Generic.HashSet<string>();

    public static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

    /// <summary>Plays on until a result panel shows.</summary>
    public static string PlayToResult(int maxFrames = 8000)
    {
        var output = new StringWriter();
        Seen.Clear();
        for (int f = 0; f < maxFrames && Find("Finished") == null; f += 20)
        {
            output.Write(Run("frames 20"));
            foreach (var g in Engine.Objects) Seen.Add(g.name);
        }
        return output.ToString();
    }

    public static GameObject FindPrefab(string name) { return System.Linq.Enumerable.Last(Engine.Prefabs, g => g.name == name); }

    public static int Count(string name) { return System.Linq.Enumerable.Count(Engine.Objects, g => g.name == name); }

    public static GameObject Find(string name) { return GameObject.Find(name); }
}
