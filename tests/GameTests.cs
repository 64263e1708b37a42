using System;
using System.IO;
using System.Linq;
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
        Assert.Contains("showing: Menu, Logo, StartButton,", Game.Play("Pause Menu 2"));
        Game.Play("S 10");
        Assert.True(Game.Objects["Ball"].transform.position.z > 0);
    }

    [Fact]
    public void J3_TheBallRollsSteersALaneAndScores()
    {
        NewGame();

        var status = Game.Play("S 100 A 30");
        var ball = Game.Objects["Ball"].transform.position;
        Assert.InRange(ball.z, 30, 40);
        Assert.InRange(ball.x, -1, -0.99f);
        Assert.Contains("score 1 | level 1 | next 2", status);
        Assert.Equal(ball.z, Game.Objects["Camera"].transform.position.z);
        Assert.Equal(ball.x, Game.Objects["Trail"].transform.position.x);
        Game.Play("Right Right D 30");
        Assert.InRange(Game.Objects["Ball"].transform.position.x, 0.99f, 1);
    }

    [Fact]
    public void J6_ACrashTakesTheLifeAReviveRollsOnFromTheCheckpointASecondCrashEndsTheGame()
    {
        NewGame();

        var status = Game.Play("S A 600");
        Assert.Contains("life 0", status);
        Assert.Contains("Revive", status);
        Assert.False(Game.Objects["PlayerMeshes"].activeSelf);
        Assert.Contains("[sound] Dead", output.ToString());
        Assert.Contains("[ad] interstitial ca-app-pub-3940256099942544/1033173712 shown", output.ToString());
        status = Game.Play("Revive 1");
        Assert.Contains("z 110.26 | life 1", status);
        Assert.DoesNotContain("Revive", status);
        status = Game.Play("200");
        Assert.Contains("life 0", status);
        Assert.Contains("OutOfLives", status);
        Assert.Equal("scene 1", Game.Play("Restart 2").Substring(0, 7));
        Assert.Contains("[scene] 0 loaded", output.ToString().Substring(output.ToString().LastIndexOf("[sound] Dead")));
    }

    [Fact]
    public void J8_SettingsTogglesSwitchTheirUIAreSavedAndTakeEffect()
    {
        NewGame();

        Assert.EndsWith("showing: Logo, StartButton, Settings, MusicOff, SfxOff, VibrationOff, TutorialOn",
            Game.Play("Settings Music Sfx Vibration Tutorial 1"));
        Assert.EndsWith("showing: Menu, Logo, StartButton", Game.Play("SettingsExit 1"));
        Game.Start();
        Assert.EndsWith("showing: Logo, StartButton, Settings, MusicOff, SfxOff, VibrationOff, TutorialOff", Game.Play("Settings 1"));
        int before = output.ToString().Length;
        Assert.Contains("gems 1", Game.Play("SettingsExit S 600"));
        Assert.DoesNotContain("[sound]", output.ToString().Substring(before));
        Assert.DoesNotContain("[vibrate]", output.ToString().Substring(before));
        Assert.False(Game.Objects["ThemeMusic"].activeSelf);
    }

    [Fact]
    public void J10_APickedBallShowsItsMeshAloneAndIsKeptAcrossRuns()
    {
        NewGame();

        Assert.Contains("showing: Logo, StartButton, BallSelect,", Game.Play("BallSelect Ball2 1"));
        Assert.Contains("| Ball2 x 0.00 z 0.00 | life 1 | streak 0 | score 0 | level 1 | next 2 | gems 0 | high 0 | best 1 | compliment - | showing: Menu,", Game.Play("BallSelectExit 1"));
        Game.Start();
        Assert.Equal(new[] { false, false, true }, new[] { "Ball0", "Ball1", "Ball2" }.Select(b => Game.Objects[b].activeSelf));
    }
}
