/*
 * Runs the game end to end. Each test first resets the static engine state in the constructor and
 * then starts a game with Game.Start. It then feeds scripted input through Game.Play and checks
 * the returned status text, the captured console output, the saved prefs and the state of named
 * objects. Time, the random generator and PlayerPrefs outlive a single test, so the exact
 * positions and scores asserted below hold only after those resets. Tests that call Game.Start a
 * second time rely on the prefs saved so far to act as a later run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes, as the start command does, from a first run (no saved prefs).
public class GameTests
{
    /// <summary>
    /// Collects everything the game writes to the console, such as the [scene], [sound], [ad] and
    /// [open] lines that the asserts search; xUnit builds a new instance for each test, so each
    /// test gets its own log.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        // Prefs persist in a file between runs and between tests, so clearing them makes every
        // test start as a first run; tests then set only the keys they need before starting.
        PlayerPrefs.DeleteAll();
        // Time.timeScale is static and pausing sets it to 0, so it is put back to normal speed in
        // case an earlier test stopped while paused.
        Time.timeScale = 1;
        // A fixed seed makes the random spawns repeat from test to test, which exact values such
        // as z 4.16 and score 6 rely on.
        UnityEngine.Random.InitState(1);
    }

    /// <summary>
    /// Looks up a named object in Game.Objects and returns its first component of type T, or
    /// default when the object has none.
    /// </summary>
    static T Get<T>(string name) => Game.Objects[name].GetComponent<T>();

    /// <summary>
    /// By default the tutorial is marked as done before starting, so the ball is not held by it;
    /// passing false keeps the first-run tutorial.
    /// </summary>
    static string NewGame(bool tutorialDone = true)
    {
        if (tutorialDone) PlayerPrefs.SetInt("tutorials", 1);
        Game.Start();
        return Game.Status();
    }

    [Fact]
    public void TheLoadingSceneLoadsTheGameSceneWhichOpensOnTheMainMenu()
    {
        var status = NewGame();

        // The loading scene must be logged directly before the game scene, with nothing in
        // between.
        Assert.Contains("[scene] 0 loaded" + Environment.NewLine + "[scene] 1 loaded", output.ToString());
        Assert.StartsWith("scene 1", status);
        Assert.EndsWith("showing: Menu, Logo, StartButton, ThemeMusic", status);
    }

    [Fact]
    public void StartPausePlayAndBackToTheMenu()
    {
        NewGame();

        Assert.Contains("showing: GameMenu, PauseButton,", Game.Play("S 2"));
        Assert.Contains("showing: GameMenu, PlayButton,", Game.Play("Space 1"));
        // Pausing freezes scaled time entirely.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("showing: GameMenu, PauseButton,", Game.Play("Play 1"));
        Assert.Contains("showing: Menu, Logo, StartButton,", Game.Play("Pause Menu 2"));
        // Returning to the menu restores full speed, so the next run moves the ball forward again.
        Assert.Equal(1, Time.timeScale);
        Game.Play("S 10");
        Assert.True(Game.Objects["Ball"].transform.position.z > 0);
    }

    [Fact]
    public void TheBallRollsSteersALaneAndScores()
    {
        NewGame();

        var status = Game.Play("S 100 A 30");
        var ball = Game.Objects["Ball"].transform.position;
        Assert.InRange(ball.z, 30, 40);
        Assert.InRange(ball.x, -1, -0.99f);
        Assert.Contains("score 1 | level 1 | next 2", status);
        // The camera follows the ball's z exactly and the trail follows its x exactly.
        Assert.Equal(ball.z, Game.Objects["Camera"].transform.position.z);
        Assert.Equal(ball.x, Game.Objects["Trail"].transform.position.x);
        Game.Play("Right Right D 30");
        Assert.InRange(Game.Objects["Ball"].transform.position.x, 0.99f, 1);
    }

    [Fact]
    public void EveryThirdSpawnIsALevelGatePassingItRaisesTheLevelAndTheSpeedFollows()
    {
        NewGame();
        // Before any input, the first gem spawn already sits at z 100.
        Assert.Equal(100, UnityEngine.Object.FindObjectOfType<Gems>().transform.parent.position.z);
        var background = Get<Camera>("Camera").backgroundColor;
        Game.Play("C 1");
        Assert.NotEqual(background, Get<Camera>("Camera").backgroundColor);

        Game.Play("S 1000");
        Assert.InRange(Get<Image>("LevelMeter").fillAmount, 0.6f, 0.7f);
        Game.Play("850");
        var gate = UnityEngine.Object.FindObjectOfType<LevelNumberMesh>();
        // The gate spawned at z 500 carries the text of the level it leads to.
        Assert.Equal(500, gate.transform.parent.position.z);
        Assert.Equal("Level 2", gate.GetComponent<TextMesh>().text);
        background = Get<Camera>("Camera").backgroundColor;

        var status = Game.Play("90");
        var player = Get<Player>("Ball");
        // Right after passing the gate the speed reads 40, and after the next Play call it has
        // dropped back to 16.
        Assert.Equal(40, player.ForwardSpeed);
        Assert.Contains("level 2 | next 3", status);
        Assert.Contains("[sound] LevelUp", output.ToString());
        Assert.NotEqual(background, Get<Camera>("Camera").backgroundColor);
        // Passing the gate empties the level meter, which stood between 0.6 and 0.7 before.
        Assert.InRange(Get<Image>("LevelMeter").fillAmount, 0, 0.1f);
        Game.Play("100");
        Assert.Equal(16, player.ForwardSpeed);
    }

    [Fact]
    public void AGemAddsToTheSavedTotalAndScoreWithACompliment_AMissResetsTheStreak()
    {
        NewGame();

        var status = Game.Play("S 500");
        Assert.Contains("streak 1 | score 6 | level 1 | next 2 | gems 1", status);
        Assert.DoesNotContain("compliment -", status);
        // The gem total is saved to prefs at once, not only at the end of the run.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGems"));
        Assert.Contains("[sound] Pickup", output.ToString());
        Assert.DoesNotContain("compliment -", Game.Play("45"));
        // The compliment shows only some time after the gem, not in the same call.
        Assert.Contains("compliment -", Game.Play("10"));

        Assert.Contains("streak 0", Game.Play("220 A 120"));
        Assert.Equal("Missed!", Get<Text>("Compliment").text);
    }

    [Fact]
    public void AStreakOfFiveSmashesAnObstacleAndAShorterOneCrashes()
    {
        NewGame();
        Game.Play("S 510");
        var particles = Get<BallParticles>("Ball");
        // Sets the streak directly instead of collecting five gems; 5 reaches the smash and 4
        // later falls short, so that crash costs the life.
        particles.CollectedCoins = 5;

        Assert.Contains("life 1", Game.Play("A 90"));
        Assert.True(Get<ParticleSystem>("PowerEffect").isPlaying);
        Assert.True(Get<ParticleSystem>("SmashEffect").isPlaying);
        particles.CollectedCoins = 4;
        Assert.Contains("life 0", Game.Play("80"));
        Assert.True(Get<ParticleSystem>("DeathEffect").isPlaying);
    }

    [Fact]
    public void ACrashTakesTheLifeAReviveRollsOnFromTheCheckpointASecondCrashEndsTheGame()
    {
        NewGame();

        var status = Game.Play("S A 650");
        Assert.Contains("life 0", status);
        Assert.Contains("Revive", status);
        // A crash hides the ball's meshes.
        Assert.False(Game.Objects["PlayerMeshes"].activeSelf);
        Assert.Contains("[sound] Dead", output.ToString());
        Assert.Contains("[ad] interstitial ca-app-pub-3940256099942544/1033173712 shown", output.ToString());
        status = Game.Play("Revive 1");
        // Revive puts the ball back at the checkpoint z 110.26 and restores the life.
        Assert.Contains("z 110.26 | life 1", status);
        Assert.DoesNotContain("Revive", status);
        status = Game.Play("200");
        Assert.Contains("life 0", status);
        Assert.Contains("OutOfLives", status);
        Assert.Equal("scene 1", Game.Play("Restart 2").Substring(0, 7));
        // Searching only after the last death shows that the restart went through the loading
        // scene again, not just the first start.
        Assert.Contains("[scene] 0 loaded", output.ToString().Substring(output.ToString().LastIndexOf("[sound] Dead")));
    }

    [Fact]
    public void RecordsOnlyRiseAndRResetsThem()
    {
        // The preset high score of 100 stays while the run scores less, and the reset makes the
        // current score of 7 the new high.
        PlayerPrefs.SetFloat("HighScore", 100);
        NewGame();

        Assert.Contains("score 7 | level 1 | next 2 | gems 1 | high 100 | best 1", Game.Play("S 700"));
        Assert.Contains("score 7 | level 1 | next 2 | gems 1 | high 7 | best 1", Game.Play("R 2"));
    }

    [Fact]
    public void SettingsTogglesSwitchTheirUIAreSavedAndTakeEffect()
    {
        NewGame();

        Assert.EndsWith("showing: Logo, StartButton, Settings, MusicOff, SfxOff, VibrationOff, TutorialOn",
            Game.Play("Settings Music Sfx Vibration Tutorial 1"));
        Assert.EndsWith("showing: Menu, Logo, StartButton", Game.Play("SettingsExit 1"));
        // Starting again acts as a later run, which must read the toggles back from prefs.
        Game.Start();
        Assert.EndsWith("showing: Logo, StartButton, Settings, MusicOff, SfxOff, VibrationOff, TutorialOn", Game.Play("Settings 1"));
        // Marks where new output begins, so the checks below see only sounds and vibrations logged
        // after the toggles took effect.
        int before = output.ToString().Length;
        Assert.Contains("gems 1", Game.Play("Tutorial SettingsExit S 600"));
        Assert.DoesNotContain("[sound]", output.ToString().Substring(before));
        Assert.DoesNotContain("[vibrate]", output.ToString().Substring(before));
        Assert.False(Game.Objects["ThemeMusic"].activeSelf);
    }

    [Fact]
    public void OnAFirstRunTheTutorialHoldsTheBallThroughItsStepsAndLaterRunsSkipIt()
    {
        NewGame(tutorialDone: false);

        Assert.Contains("z 4.16", Game.Play("S 100"));
        var finger = Game.Objects["TutorialFinger"].transform;
        var scale = finger.localScale;
        Assert.Contains("TouchTutorial", Game.Play("10"));
        Assert.NotEqual(scale, finger.localScale);
        var status = Game.Play("TutorialNext 1");
        Assert.Contains("z 4.16", status);
        Assert.Contains("showing: GameMenu, PauseButton, GemTutorial,", status);
        Game.Play("TutorialClose R 60");
        // Closing the tutorial turns it off for this run and is saved, so the next start below
        // skips it.
        Assert.False(Game.Objects["Tutorial"].GetComponent<TutorialMAnager>().tutorial);
        Assert.True(Game.Objects["Ball"].transform.position.z > 15);

        Game.Start();
        Assert.DoesNotContain("Tutorial", Game.Play("S 100"));
        Assert.True(Game.Objects["Ball"].transform.position.z > 15);
    }

    [Fact]
    public void APickedBallShowsItsMeshAloneAndIsKeptAcrossRuns()
    {
        NewGame();

        Assert.Contains("showing: Logo, StartButton, BallSelect,", Game.Play("BallSelect Ball2 1"));
        Assert.Contains("| Ball2 x", Game.Play("BallSelectExit 1"));
        Game.Start();
        // After a restart only the picked ball's mesh is active.
        Assert.Equal(new[] { false, false, true }, new[] { "Ball0", "Ball1", "Ball2" }.Select(b => Game.Objects[b].activeSelf));
    }

    [Fact]
    public void ObstaclesAndSceneryMoveAsTheBallNearsAndWhatFallsBehindIsDestroyed()
    {
        NewGame();
        var finger = Game.Objects["MenuFinger"].transform.position;

        Game.Play("S 560");
        Assert.NotEqual(finger, Game.Objects["MenuFinger"].transform.position);
        Assert.NotEqual(Quaternion.identity, UnityEngine.Object.FindObjectOfType<RotateBox>().transform.rotation);
        Assert.NotEqual(Quaternion.identity, UnityEngine.Object.FindObjectOfType<RotateBoxLeft>().transform.rotation);
        Assert.NotEqual(Quaternion.identity, UnityEngine.Object.FindObjectOfType<SpinMe>().transform.rotation);
        Assert.InRange(Math.Abs(UnityEngine.Object.FindObjectOfType<Spike>().transform.position.x), 1, 1.1f);
        Assert.True(Game.Objects["SideCubes"].transform.childCount > 10);
        // Uses the implicit bool of the stub's Object, which is false for a destroyed or null
        // object, so this passes once EndTutorial is gone.
        Assert.False(Game.Objects["EndTutorial"]);
    }

    [Fact]
    public void TheBannerAndTheInterstitialAreRequestedWhenTheGameSceneStarts()
    {
        NewGame();

        Assert.Contains("[ad] banner ca-app-pub-3940256099942544/6300978111 loaded at the Bottom", output.ToString());
        Assert.Contains("[ad] interstitial ca-app-pub-3940256099942544/1033173712 loaded", output.ToString());
    }

    [Fact]
    public void TheRateButtonOpensTheStoreAddress()
    {
        NewGame();
        Game.Play("Rate");

        Assert.Contains("[open] market://details?id=com.example.ballrunner", output.ToString());
    }

    [Fact]
    public void HelloNewbieIsCompletedOnceTheBallRolls()
    {
        NewGame();

        // The challenge is active from the start of the scene, before any input.
        Assert.True(Get<AchievementManager>("Achievement").ChallengeActive);
        Assert.DoesNotContain("HelloNewbieDone", Game.Play("1"));
        Assert.Contains("HelloNewbieDone", Game.Play("S 5"));
    }
}
