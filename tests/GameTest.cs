using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine with the example's scenes, cleared PlayerPrefs and a new
/// launch's data, and reads what the game printed.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        DataInGame.Instance = new DataInGame();
        UI_Loading._DidGameGlobalControllerCreate = false;
        Application.systemLanguage = SystemLanguage.English;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Console.SetOut(Output);
    }

    // Launches as the game does, through UILoading and its global controller, then opens the scene.
    protected static T Open<T>(string scene)
    {
        Load("UILoading");
        Load(scene);
        return Find<T>();
    }

    // Builds the scene and runs its first frame.
    protected static void Load(string scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static T Find<T>() => Engine.Live().Select(go => go.GetComponent<T>()).First(c => c != null);

    protected static bool Active(Transform t) => t.gameObject.activeInHierarchy;

    protected static void Touch(float x)
    {
        Engine.Touch(new Vector2(x, 300));
        Engine.Frame();
    }

    protected static void Contact(string tag, bool trigger = true)
    {
        Assert.True(Scenes.Contact(tag, trigger));
        Engine.Frame();
    }
}
