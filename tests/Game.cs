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

    public static GameObject Find(string name) { return GameObject.Find(name); }
}
