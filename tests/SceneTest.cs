using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene and the saved prefs in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh play: nothing saved, sound on, level 0, English.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1;
        PlayerPositionManager.currentLevel = 0;
        Language.SwitchLanguage("EN");
    }

    /// <summary>
    /// Runs the example's commands and returns what they logged.
    /// </summary>
    protected static string Run(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Array.ForEach(lines, Commands.Run);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static bool Shown(string name)
    {
        return Commands.Find(name).activeSelf;
    }

    protected static T Get<T>(string name)
    {
        return Commands.Find(name).GetComponent<T>();
    }
}
