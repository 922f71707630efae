using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: its own prefs folder, no objects, and the game's statics as at start-up.
public abstract class GameTest
{
    /// <summary>
    /// Snapshot of every settable static in the game's global types, taken once, before any test
    /// has run game code.
    /// </summary>
    static readonly List<(FieldInfo field, object value)> startStatics = new List<(FieldInfo, object)>();

    static GameTest()
    {
        // One prefs folder per test process, so two test runs at once never share saved values.
        string folder = Path.Combine(Path.GetTempPath(), "pet-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(folder);
        Host.SetPersistentDataPath(folder);
        Scenes.RegisterAll();
        // Only types with no namespace are the game's; types with open generic parameters are
        // skipped because their statics can't be read.
        foreach (Type type in typeof(Komunikacija).Assembly.GetTypes())
        {
            if (type.Namespace != null || type.ContainsGenericParameters) continue;
            // const fields can't be set and readonly ones are left alone, so neither is recorded.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsInitOnly && !field.IsLiteral)
                    startStatics.Add((field, Copy(field.GetValue(null))));
        }
    }

    /// <summary>
    /// Only arrays get a fresh copy. Any other reference value, such as a list, is restored as the
    /// same object, so changes inside it carry over to the next test.
    /// </summary>
    static object Copy(object value) => value is Array array ? array.Clone() : value;

    protected GameTest()
    {
        // Statics are put back last, after the host and prefs are cleared, so each test sees the
        // start-up values.
        Host.Reset();
        PlayerPrefs.DeleteAll();
        foreach ((FieldInfo field, object value) in startStatics)
            field.SetValue(null, Copy(value));
    }

    // Starts the game as the phone does and waits until the main scene is up.
    protected static void StartToMainScene()
    {
        Host.LoadFirstScene();
        // Four seconds of game time cover the boot scene's wait before it loads the main scene.
        Host.Wait(4);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Game.Run(line);
    }

    /// <summary>
    /// GameObject.Find sees only active objects and returns null otherwise, which throws here. Use
    /// Scene for inactive ones.
    /// </summary>
    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // Boots as the phone does, then opens the mini-game as the main scene's list does.
    protected static void Open(int buildIndex)
    {
        Host.LoadFirstScene();
        SceneManager.LoadScene(buildIndex);
        // LoadScene takes effect on the next frame; the second frame lets the mini-game's objects
        // run their first update.
        Host.Frame();
        Host.Frame();
    }

    // A scene object, inactive ones too (a screen the game switches on).
    protected static GameObject Scene(string name) => Host.Objects().Find(o => o.name == name);

    protected static string Text(string name) => Find<Text>(name).text;

    protected static string Mesh(string name) => Find<TextMesh>(name).text;

    /// <summary>
    /// The saved coin total, under the same key the end screens use as their coin text's name.
    /// </summary>
    protected static int Coins => PlayerPrefs.GetInt("brojKoina");

    // The end screens' texts: the round's score, the high score and the round's coins.
    protected static void EndScreenShows(string score, string highScore, string coins)
    {
        Assert.Equal(score, Text("score"));
        Assert.Equal(highScore, Text("highScore"));
        Assert.Equal(coins, Text("brojKoina"));
    }

    protected static int Level => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// The phone's message that the video for a mini-game's reward has been watched.
    /// </summary>
    protected const string VideoWatched = "send Komunikacija OdgledaoVideoReklame minigames";
}
