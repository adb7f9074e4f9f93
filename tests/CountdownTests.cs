/*
 * Builds the countdown level by hand and drives it through Host frames. The interface, camera and
 * bin holder stay inactive until every field is set, then are activated together. Hit makes a
 * waste and lets one frame pass so its components wake. It then gives the collider to the
 * detection area before the green bin, and runs one more frame so the result is drawn. The tests
 * check the score and its popup, the panic colour, the load of the next level with the saved
 * score, the time malus and the end message.
 */
using UnityEngine;
using Xunit;

/// <summary>The countdown level, built as its scene holds it.</summary>
public class CountdownTests : EngineTest
{
    Timer timer;
    ScoreDisplay score;
    GameObject greenBin;
    GameObject detection;

    void BuildCountdown()
    {
        // Inactive keeps each Awake from running before the fields below are set on the object.
        GameObject ui = Inactive("Interface");
        timer = ui.AddComponent<Timer>();
        timer.seconds = 10;
        timer.panicTime = 5;
        timer.panicCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1.5f));
        timer.loadLevel = "Next Level";
        score = ui.AddComponent<ScoreDisplay>();
        ui.AddComponent<RuleBehaviour>();
        ui.AddComponent<TimeOutBehaviour>();
        ui.AddComponent<SoundControl>();
        GameObject camera = Inactive("Main Camera");
        camera.AddComponent<Camera>();
        GameObject holder = Inactive("Green Bin Holder");
        holder.AddComponent<PointDisplayBubble>();
        greenBin = new GameObject("Green Bin");
        greenBin.transform.SetParent(holder.transform, false);
        greenBin.AddComponent<SpriteRenderer>();
        greenBin.AddComponent<AudioSource>();
        greenBin.AddComponent<GrabWaste>().trashIndex = 1;
        detection = new GameObject("Detection");
        detection.transform.SetParent(holder.transform, false);
        detection.AddComponent<FirstWasteDetection>();
        // An empty Next Level scene is registered so the load at time-out has a target to reach.
        Host.Scene("Next Level", () => { });
        ui.SetActive(true);
        camera.SetActive(true);
        holder.SetActive(true);
        Host.Frame();
    }

    /// <summary>A waste of the given bin colour hits the green bin, through its detection area.</summary>
    void Hit(int trashIndex)
    {
        GameObject waste = new GameObject("Waste");
        waste.AddComponent<WasteInfos>().trashIndex = trashIndex;
        Collider2D collider = waste.AddComponent<BoxCollider2D>();
        Host.Frame();
        detection.SendMessage("OnTriggerEnter2D", collider);
        greenBin.SendMessage("OnTriggerEnter2D", collider);
        Host.Frame();
    }

    [Fact]
    public void TheCountdownScoresSortsAndSavesAtTimeOut()
    {
        // The mute flag is set before building so the test can check it is still 1 after the score
        // is saved.
        PlayerPrefs.SetInt("SoundMuted", 1);
        BuildCountdown();
        Assert.Contains("10", Host.Drawn);
        Hit(1);
        Assert.Equal(100, score.score);
        Assert.Contains("+100", Host.Drawn);

        // After five of the ten seconds, the remaining time equals panicTime, 5, so the timer
        // style has the panic colour.
        Host.Run(5);
        Assert.Equal(timer.panicColor, timer.timerStyle.normal.textColor);
        // The wait is bounded at 600 frames so a countdown that never loads the next level fails
        // the assertion below instead of hanging.
        for (int frame = 0; frame < 600 && Application.loadedLevelName != "Next Level"; frame++) Host.Frame();
        Assert.Equal("Next Level", Application.loadedLevelName);
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundMuted"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void ThreeWrongSortsInARowTakeTheMalusOffTheCountdown()
    {
        BuildCountdown();
        float before = timer.seconds;
        // The right sort with index 1 breaks the run, so only the last three wrong sorts in a row
        // (2, 2, then 3) cost the three seconds. The two before it cost under one second.
        Hit(2);
        Hit(3);
        Hit(1);
        Hit(2);
        Hit(2);
        Assert.True(timer.seconds > before - 1);
        Hit(3);
        Assert.True(timer.seconds < before - 3);
        Assert.Contains("-3s", Host.Drawn);
        Assert.Equal(100, score.score);
    }

    [Fact]
    public void TheEndMessageShowsWhenTimeRunsOut()
    {
        BuildCountdown();
        // loadLevel is cleared before the eleven seconds run out, and the end text and ending
        // colour are read afterwards.
        timer.loadLevel = "";
        Host.Run(11);
        Assert.Contains("Go", Host.Drawn);
        Assert.Equal(timer.endingColor, timer.timerStyle.normal.textColor);
    }
}
