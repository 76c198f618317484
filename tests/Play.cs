using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program anew on fresh saved prefs, at the MainMenu scene.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();
    protected readonly string prefsFile = Path.GetTempFileName();

    protected Play()
    {
        Console.SetOut(output);
        Restart();
        Host.Start();
    }

    /// <summary>What a restart of the program does to the game's state: singletons anew, prefs read from the file.</summary>
    protected void Restart()
    {
        PlayerPrefs.path = prefsFile;
        typeof(Preferences).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Soomla.Store.SoomlaStore.MarketPays = false;
        Time.timeScale = 1;
    }

    /// <summary>Everything printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
    }

    protected static GameObject O(string name) => Host.Find(name);
    protected static T C<T>(string name) => O(name).GetComponent<T>();
    protected static bool Shown(string name) => O(name).activeInHierarchy;
    protected static GameManager Game => GameManager.Instance;
    protected static Preferences Prefs => Preferences.Instance;

    /// <summary>Unlocks the level, picks it from the menu and reads its story
    /// (level 2's story button opens the help screen, which resume closes).</summary>
    protected static void StartLevel(int level)
    {
        Prefs.LevelUnlock = Math.Max(Prefs.LevelUnlock, level);
        Do("click MainMenuUI Play", "click levelSelection Level" + level, "click LevelManager btnPress");
        if (level == 2) Do("click GameLogic OnGameResume");
    }

    /// <summary>The menu again, as GameLogic.MainMenu loads it.</summary>
    protected static void VisitMenu()
    {
        Application.LoadLevel("MainMenu");
        Engine.Frame();
    }
}
