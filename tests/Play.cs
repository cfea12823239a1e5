// Runs the game's jobs through the example's scene builders and frame loop. The stand-in engine is
// static, so tests run one at a time.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static GameObject O(string name) => GameObject.Find(name);
    public static T C<T>(string name) => O(name).GetComponent<T>();
    public static bool Played(string clip) => AudioSource.played.Any(c => c.name == clip);

    /// <summary>Loads the scene and runs its first frame, where the scripts start.</summary>
    public static void Start(string scene)
    {
        Scenes.Load(scene);
        Engine.Frame();
    }

    public static void Click(float x, float y)
    {
        Input.Click(x, y);
        Engine.Frame();
    }

    public static void Send(string name, string message)
    {
        O(name).SendMessage(message);
        Engine.Frame();
    }

    /// <summary>Runs frames until the condition holds (failing after max seconds); returns the time.</summary>
    public static float Until(Func<bool> condition, float max = 60)
    {
        var end = Time.time + max;
        while (!condition())
        {
            Assert.True(Time.time < end, "timed out");
            Engine.Frame();
        }
        return Time.time;
    }
}
