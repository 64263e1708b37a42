using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test plays the example's scenes, as the start command does, from a first run (no saved prefs).
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        UnityEngine.Random.InitState(1);
    }

    static string NewGame(bool tutorialDone = true)
    {
        if (tutorialDone) PlayerPrefs.SetInt("tutorials", 1);
        Game.Start();
        return Game.Status();
    }

    [Fact]
    public void J1_TheLoadingSceneLoadsTheGameSceneWhichOpensOnTheMainMenu()
    {
        var status = NewGame();

        Assert.Contains("[scene] 0 loaded" + Environment.NewLine + "[scene] 1 loaded", output.ToString());
        Assert.StartsWith("scene 1", status);
        Assert.EndsWith("showing: Menu, Logo, StartButton, ThemeMusic", status);
    }

    [Fact]
    public void J2_StartPausePlayAndBackToTheMenu()
    {
        NewGame();

        Assert.Contains("showing: GameMenu, PauseButton,", Game.Play("S 2"));
        Assert.Contains("showing: GameMenu, PlayButton,", Game.Play("Space 1"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("showing: GameMenu, PauseButton,", Game.Play("Play 1"));
        Assert.Contains("showing: Menu, Logo, StartButton,", Game.Play("Start 2 Menu 2"));
    }
}
