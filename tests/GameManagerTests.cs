using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
    static void Field(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    [Fact]
    public void TutorialOverFreesTheBallThatTheTutorialHolds()
    {
        var player = new GameObject("Ball").AddComponent<Player>();
        var tm = new GameObject("Tutorial").AddComponent<TutorialMAnager>();
        Field(tm, "GemTutorial", new GameObject("GemTutorial"));
        Field(tm, "ply", player);
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        Field(gm, "tm", tm);

        gm.SendMessage("TutorialOver");

        Assert.True(player.StartTranslate);
    }
}
