using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: its own prefs folder, no objects, and the game's statics as at start-up.
public abstract class GameTest
{
    static readonly List<(FieldInfo field, object value)> startStatics = new List<(FieldInfo, object)>();

    static GameTest()
    {
        string folder = Path.Combine(Path.GetTempPath(), "pet-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(folder);
        Host.SetPersistentDataPath(folder);
        Scenes.RegisterAll();
        foreach (Type type in typeof(Komunikacija).Assembly.GetTypes())
        {
            if (type.Namespace != null || type.ContainsGenericParameters) continue;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsInitOnly && !field.IsLiteral)
                    startStatics.Add((field, Copy(field.GetValue(null))));
        }
    }

    static object Copy(object value) => value is Array array ? array.Clone() : value;

    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        foreach ((FieldInfo field, object value) in startStatics)
            field.SetValue(null, Copy(value));
    }

    // Starts the game as the phone does and waits until the main scene is up.
    protected static void StartToMainScene()
    {
        Host.LoadFirstScene();
        Host.Wait(4);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Game.Run(line);
    }

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
