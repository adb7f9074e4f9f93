/*
 * Builds a bin carrying key, tilt and touch movers plus a DisplacementAll switch. The tests then
 * drive input in fixed 0.02 s steps and check the bin's x position. Build sets which inputs
 * DisplacementAll should enable, and the flags on the three movers show which ones it turned on.
 * The bin starts at x = -5 with limits -13 and -2, and every expected position is traced from
 * there.
 */
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>Bin movement: keys, tilt or a finger, chosen by DisplacementAll.</summary>
public class MovementTests : EngineTest
{
    GameObject bin;

    /// <summary>
    /// The limits are set only on the touch component, yet the key and tilt tests also stop at -2
    /// and -13. The first frame lets DisplacementAll apply its three flags before any input
    /// arrives.
    /// </summary>
    DisplacementAll Build(bool keys, bool tilt, bool finger)
    {
        new GameObject("Events").AddComponent<GameEvents>();
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        bin = Inactive("Bin");
        bin.tag = "Trash";
        bin.transform.position = new Vector3(-5, -3, 0);
        bin.AddComponent<Displacement>();
        bin.AddComponent<DisplacementAccelerometer>();
        DisplacementTactile tactile = bin.AddComponent<DisplacementTactile>();
        tactile.leftLimit = -13;
        tactile.rightLimit = -2;
        bin.SetActive(true);
        GameObject control = Inactive("Control");
        DisplacementAll all = control.AddComponent<DisplacementAll>();
        all.justClav = keys;
        all.accelero = tilt;
        all.tactile = finger;
        control.SetActive(true);
        Host.Frame();
        return all;
    }

    float X { get { return bin.transform.position.x; } }

    [Fact]
    public void ArrowKeysMoveTheBinWithinItsLimitsAndItGlidesToAStop()
    {
        Build(true, false, false);
        Assert.True(bin.GetComponent<Displacement>().ActivateClav);
        Assert.False(bin.GetComponent<DisplacementTactile>().ActivateTact);
        // Keys move the bin 10 units per second, so 0.1 s of RightArrow takes x from -5 to -4.
        // After release the bin glides past -3.9 within 0.2 s, then stops short of -2.
        Host.HoldKey(KeyCode.RightArrow);
        Host.Run(0.1f, 0.02f);
        Assert.Equal(-4f, X, 2);
        Host.ReleaseKey(KeyCode.RightArrow);
        Host.Run(0.2f, 0.02f);
        Assert.True(X > -3.9f);
        Host.Run(2, 0.02f);
        float stopped = X;
        Host.Run(0.5f, 0.02f);
        Assert.Equal(stopped, X, 2);
        Assert.True(stopped < -2.1f);
        Host.HoldKey(KeyCode.RightArrow);
        Host.Run(1, 0.02f);
        // A full second of RightArrow would carry the bin well past -2, so ending exactly at -2
        // shows the clamp.
        Assert.Equal(-2f, X, 3);

        Host.ReleaseKey(KeyCode.RightArrow);
        // The pause event turns key input off, so LeftArrow does nothing. Resuming turns it back
        // on, and 0.2 s of LeftArrow moves the bin 2 units, from -2 to -4.
        GameEvents.ExecuteOnLevelPauseOrResume(true);
        Assert.False(bin.GetComponent<Displacement>().ActivateClav);
        Host.HoldKey(KeyCode.LeftArrow);
        Host.Run(0.2f, 0.02f);
        Assert.Equal(-2f, X, 3);
        GameEvents.ExecuteOnLevelPauseOrResume(false);
        Host.Run(0.2f, 0.02f);
        Assert.Equal(-4f, X, 2);
    }

    [Fact]
    public void TiltAndTouchAreExclusiveAndFollowTheirInputWithinTheLimits()
    {
        // Asking for both tilt and touch enables neither.
        Build(false, true, true);
        Assert.False(bin.GetComponent<DisplacementAccelerometer>().ActivateAcce);
        Assert.False(bin.GetComponent<DisplacementTactile>().ActivateTact);

        Host.Reset();
        Game.Install();
        Build(false, true, false);
        // A tilt of 0.6 moves the bin 2 units in 0.1 s, from -5 to -3. A tilt of -1 held for a
        // second carries it 11 units, down to the left limit of -13.
        Host.Acceleration(new Vector3(0.6f, 0, 0));
        Host.Run(0.1f, 0.02f);
        Assert.Equal(-3f, X, 2);
        Host.Run(1, 0.02f);
        Assert.Equal(-2f, X, 3);
        Host.Acceleration(new Vector3(-1, 0, 0));
        Host.Run(1, 0.02f);
        Assert.Equal(-13f, X, 3);

        Host.Reset();
        Game.Install();
        Build(false, false, true);
        // The Began touch leaves x at -5. Moving the finger 72 pixels right moves the bin 1 unit,
        // from -5 to -4.
        Host.Touches(new Touch { position = new Vector2(640, 360), phase = TouchPhase.Began });
        Host.Frame(0.02f);
        Assert.Equal(-5f, X, 3);
        Host.Touches(new Touch { position = new Vector2(712, 360), phase = TouchPhase.Moved });
        Host.Frame(0.02f);
        Assert.Equal(-4f, X, 2);
        Host.Touches();
        Host.Frame(0.02f);
        // After the finger lifts, the bin glides more than half a unit in one frame and reaches -2
        // within two seconds.
        Assert.True(X > -4f + 0.5f);
        Host.Run(2, 0.02f);
        Assert.Equal(-2f, X, 3);

        // A drag that wraps the ring of stored steps glides on with its last step, not its oldest.
        for (int k = 0; k < 8; k++)
        {
            // Starting from -2, seven Moved frames of 18 pixels left each (712 down to 586) total
            // 126 pixels, or 1.75 units, which ends at -3.75.
            Host.Touches(new Touch { position = new Vector2(712 - 18 * k, 360), phase = k == 0 ? TouchPhase.Began : TouchPhase.Moved });
            Host.Frame(0.02f);
        }
        Assert.Equal(-3.75f, X, 2);
        Host.Touches();
        Host.Run(0.5f, 0.02f);
        Assert.True(X < -3.75f);

        // A finger held still over the whole ring leaves no step to glide with.
        float held = X;
        for (int k = 0; k < 16; k++)
        {
            Host.Touches(new Touch { position = new Vector2(640, 360), phase = TouchPhase.Stationary });
            Host.Frame(0.02f);
        }
        Host.Touches();
        // The frame runs on a task with a five-second wait, so a frame that never returns fails
        // the assertion instead of blocking the whole run.
        Assert.True(Task.Run(() => Host.Frame(0.02f)).Wait(5000));
        Assert.Equal(held, X, 3);
    }
}
