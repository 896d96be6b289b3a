using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as the example does.</summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    /// <summary>Loads the scene on a fresh install with these saved ints, and runs its first frame.</summary>
    public static void Load(string scene, params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        foreach ((string key, int value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        SceneManager.LoadScene(scene);
        PlayerLoop.Run(0);
    }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    public static bool Shown(string name) { return GameObject.Find(name).activeSelf; }
    public static bool Enabled(string name) { return Get<Button>(name).interactable; }
    public static string Text(string name) { return Get<Text>(name).text; }

    /// <summary>A tap, which needs the button shown and enabled, then a frame.</summary>
    public static void Press(string name)
    {
        Assert.True(Shown(name) && Enabled(name), name + " can't be tapped");
        Get<Button>(name).onClick.Invoke();
        PlayerLoop.Run(0);
    }

    public static string Printed(Action action)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }
}
