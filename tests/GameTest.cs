using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example on its main menu with the given saved values and plays it by its commands.
/// </summary>
public abstract class GameTest
{
    protected static void Begin(params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        Game.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Assert.Equal("", Game.Run(command));
        }
    }

    protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    protected static bool Shown(string name) => Engine.Find(name).activeInHierarchy;

    protected static int Saved(string key) => PlayerPrefs.GetInt(key, 0);
}
