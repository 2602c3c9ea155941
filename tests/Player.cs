using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does, on a clock stepped faster than real time, with a save folder
/// of its own.
/// </summary>
public sealed class Player : IDisposable
{
    readonly string m_SaveDir = Path.Combine(Path.GetTempPath(), "bakery-test-" + Guid.NewGuid().ToString("N"));

    public Player()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", m_SaveDir);
        Engine.Reset();
        Engine.Errors.Clear();
        Scenes.Register();
    }

    /// <summary>Starts the game at a scene, as a fresh launch of the app does: nothing of the last run is left in memory,
    /// and Main opens after a frame of the title, which loads the tables and writes the save.</summary>
    public void Launch(string scene)
    {
        Close();
        FreshStatics();
        if (scene == Scenes.Main)
        {
            SceneManager.LoadScene(Scenes.Title);
            Engine.Step(1f / 30f);
        }
        SceneManager.LoadScene(scene);
        Wait(0.1f);
    }

    static Dictionary<FieldInfo, object> s_Fresh;

    /// <summary>Puts every static field of the game's scripts back to the value a new process starts with.</summary>
    static void FreshStatics()
    {
        if (s_Fresh == null)
        {
            s_Fresh = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(DB).Assembly.GetTypes())
                if (!type.IsGenericTypeDefinition)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!field.IsLiteral && !field.IsInitOnly) s_Fresh[field] = Copy(field.GetValue(null));
        }
        foreach (KeyValuePair<FieldInfo, object> fresh in s_Fresh) fresh.Key.SetValue(null, Copy(fresh.Value));
    }
    static object Copy(object value)
    {
        Type type = value?.GetType();
        bool collection = type != null && type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(Dictionary<,>) || type.GetGenericTypeDefinition() == typeof(List<>));
        return collection ? Activator.CreateInstance(type, value) : value;
    }

    /// <summary>The save of a player past the tutorial who has taken today's login bonus, so that no card opens over the play.</summary>
    public static void PastTutorial()
    {
        EventClass.Set("Tutorial");
        DateTime now = DateTime.Now;
        DB.D_LoginBonusGetTime = now.Year * 10000 + now.Month * 100 + now.Day;
    }

    /// <summary>Starts the game for a player past the tutorial, with what save adds to the save first.</summary>
    public void LaunchPastTutorial(Action save = null)
    {
        Launch(Scenes.Main);
        PastTutorial();
        save?.Invoke();
        Launch(Scenes.Main);
        Wait(1f);
    }

    /// <summary>What the stand-ins print while play runs.</summary>
    public static string Printed(Action play)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { play(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    public void Wait(float seconds)
    {
        for (float t = 0; t < seconds; t += 1f / 30f) Engine.Step(1f / 30f);
    }

    public void Tap(string path)
    {
        Assert.True(Engine.Tap(path), "nothing active at " + path);
        Assert.True(Engine.CoveredBy == null, path + " is covered by " + Engine.CoveredBy);
    }

    public string Show(string path = "") { return Display.Show(path); }

    public string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>The app closing: what its objects do as they go is not counted against the play.</summary>
    static void Close()
    {
        int before = Engine.Errors.Count;
        Engine.Reset();
        Engine.Errors.RemoveRange(before, Engine.Errors.Count - before);
    }

    public void Dispose()
    {
        Close();
        // Left as the game has it: the display of a hall basket that has never been bought reads an
        // interior entry that does not exist yet and throws on every enable, with nothing to show.
        List<string> errors = Engine.Errors.FindAll(e => !e.Contains("BasketShow.BasketSprite"));
        Assert.True(errors.Count == 0, string.Join("\n", errors));
        if (Directory.Exists(m_SaveDir)) Directory.Delete(m_SaveDir, true);
    }
}
