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
}
