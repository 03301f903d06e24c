/*
 * Checks the startup chain: the splash scene fixes camera aspect and frame rate, begins to darken
 * after three seconds and loads UILoading, which writes first-launch PlayerPrefs, keeps one global
 * controller when loaded twice, and then loads UIMain.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void SplashDarkensFromThreeSecondsAndLoadsUILoadingAtFour()
    {
        Load("UILoading0");
        Camera camera = Find<Camera>();
        Assert.Equal(1.7778f, camera.aspect);
        Assert.Equal(60, Application.targetFrameRate);

        // At 2.9 s blue is still 1; after one more second (3.9 s) it has dropped, yet the scene
        // changes only by 4.1 s.
        Engine.Run(2.9f);
        Assert.Equal(1f, camera.backgroundColor.b);
        Engine.Run(1f);
        Assert.True(camera.backgroundColor.b < 1f);
        Assert.Equal("UILoading0", Application.loadedLevelName);
        Engine.Run(.2f);
        Assert.Equal("UILoading", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingMakesTheControllerOnceWritesFirstLaunchValuesAndLoadsUIMain()
    {
        Load("UILoading");
        foreach (string key in new[] { "MaxLevel", "CurPlayer", "PlayerUnlock1", "ShowAd" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        AudioController.Instance.musicOn();

        // Loading the scene a second time must still leave a single controller clone.
        Load("UILoading");
        Assert.Single(Engine.Live(), go => go.name == "GameGlobalController(Clone)");
        Assert.False(AudioController.Instance.GetComponent<AudioSource>().isPlaying);

        // UILoading holds at 4.4 s and has become UIMain by 4.6 s.
        Engine.Run(4.4f);
        Assert.Equal("UILoading", Application.loadedLevelName);
        Engine.Run(.2f);
        Assert.Equal("UIMain", Application.loadedLevelName);
    }

    [Fact]
    public void FirstLaunchValuesDoNotOverwriteSavedOnes()
    {
        // A value saved before loading must survive the first-launch defaults.
        PlayerPrefs.SetInt("MaxLevel", 7);
        Load("UILoading");
        Assert.Equal(7, PlayerPrefs.GetInt("MaxLevel"));
    }
}
