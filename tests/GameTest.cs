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

    /// <summary>Starts a driving level with what the menu hands on in PlayerPrefs; the car's
    /// scripts start in the second frame.</summary>
    protected static GamePlayScript Drive(int level, int car = 0, int mode = 1)
    {
        PlayerPrefs.SetInt("GameMode", mode);
        PlayerPrefs.SetInt("Selectedlevel", level);
        PlayerPrefs.SetInt("Car", car);
        Load(1);
        Engine.Frame();
        return Get<GamePlayScript>("GamePlayScript");
    }

    /// <summary>A and B touch with the given message, once a frame for n frames.</summary>
    protected static void Touch(string message, string a, string b, int n = 1)
    {
        for (int i = 0; i < n; i++)
        {
            Assert.True(Engine.Trigger(message, Obj(a), Obj(b)));
            Engine.Frame();
        }
    }

    protected static int XP { get { return PlayerPrefs.GetInt("XPS"); } set { PlayerPrefs.SetInt("XPS", value); } }

    protected static GameObject Obj(string name)
    {
        return GameObject.Find(name) ?? Engine.Objects.First(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Obj(name).GetComponent<T>();
    }
}
