using System;
using UnityEngine;
using Xunit;

// The stand-in is one static world: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts where a player starts: a scene of the example, loaded through the stand-in's frame loop.
public abstract class Play
{
    protected Play()
    {
        Scenes.Register();
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
            Input.Release(key);
    }

    protected static void Open(string scene, int frames = 1)
    {
        Engine.Open(scene);
        Engine.Run(frames);
    }

    // The level, just after the countdown's GO.
    protected static TestControl Race(int level)
    {
        Open("Level" + level, 155);
        return Find<TestControl>("Player");
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static void Hold(KeyCode key, int frames)
    {
        Input.Press(key);
        Engine.Run(frames);
        Input.Release(key);
    }

    // Holding C and tapping the key.
    protected static void Cheat(KeyCode key)
    {
        Input.Press(KeyCode.C);
        Hold(key, 1);
        Input.Release(KeyCode.C);
    }

    protected static string FinishText()
    {
        return GameObject.Find("GUIFinish").transform.FindChild("Text").GetComponent<GUIText>().text;
    }
}
