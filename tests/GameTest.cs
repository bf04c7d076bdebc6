using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from what a new install has: no PlayerPrefs, time scale 1, no scene; the scenes
/// are the host's. A script's exception fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
    static GameTest()
    {
        Scenes.Register();
    }

    protected GameTest()
    {
        Engine.Reset();
        ConsoliAds.Instance.requests.Clear();
        Billing.Clear();
    }

    public void Dispose()
    {
        Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("Exception"));
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    protected static void Load(int scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static GameObject Obj(string name)
    {
        return GameObject.Find(name) ?? Engine.Objects.First(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Obj(name).GetComponent<T>();
    }
}
