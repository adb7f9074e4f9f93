/*
 * Checks the screen-fit scripts and the visual effects. Each component's fields are set on an
 * inactive object, the object is activated, and the Host clock is advanced in fixed steps. The
 * first test compares the GUI matrix and camera size on a 4:3 and a wide screen. The second
 * samples opacity, position, scale, texture offset, sprite and bounce height against values worked
 * out from the same curves. The third steps the menu camera swap, the animator flags and the
 * toggle sprite, and the last follows the dot trail through a pause.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Screen fit and effects.</summary>
public class EffectsTests : EngineTest
{
    /// <summary>
    /// Gives a straight curve from 0 at time 0 up to value at time. A sample at t reads value * t /
    /// time, so Line(10, 10) at 3 s gives 3.
    /// </summary>
    static AnimationCurve Line(float time, float value) { return new AnimationCurve(new Keyframe(0, 0), new Keyframe(time, value)); }

    /// <summary>
    /// The rows fit a 1280 by 720 layout scaled by the smaller ratio: 768 / 720 would give more, so
    /// 1024 / 1280 = 0.8 with (768 - 576) / 2 = 96 of vertical offset. For 2560 by 1080 the scale
    /// is 1080 / 720 = 1.5, giving (2560 - 1920) / 2 = 320 of horizontal offset.
    /// </summary>
    [Theory]
    [InlineData(1024, 768, 0.8f, 0f, 96f, 7.2f)]
    [InlineData(2560, 1080, 1.5f, 320f, 0f, 5.4f)]
    public void TheLayoutAndCameraFitNarrowAndWideScreens(int width, int height, float scale, float offsetX, float offsetY, float cameraSize)
    {
        Host.ScreenSize(width, height);
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraAspectRatio>();
        GameObject screen = Inactive("Screen");
        screen.AddComponent<ScreenDimmingControl>();
        screen.SetActive(true);
        Host.Frame();
        GUIAspectRatio.SetAspectRatio();
        Assert.Equal(scale, GUI.matrix.scale.x, 3);
        Assert.Equal(offsetX, GUI.matrix.translation.x, 1);
        Assert.Equal(offsetY, GUI.matrix.translation.y, 1);
        Assert.Equal(cameraSize, camera.GetComponent<Camera>().orthographicSize, 2);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void EffectsFollowTheirCurvesAndRates()
    {
        GameObject eye = Inactive("Eye Catcher");
        eye.AddComponent<SpriteRenderer>();
        EyeCatchingAnim anim = eye.AddComponent<EyeCatchingAnim>();
        anim.speed = 1;
        anim.opacity = Line(10, 1);
        anim.translation = Line(10, 10);
        anim.scale = Line(10, 5);
        anim.scaleAxis.x = true;
        GameObject floating = Inactive("Floating");
        FloatingObject floater = floating.AddComponent<FloatingObject>();
        floater.translation = Line(10, 4);
        GameObject scroller = Inactive("Scroller");
        ScrollImage scroll = scroller.AddComponent<ScrollImage>();
        scroll.image = scroller.AddComponent<Image>();
        scroll.image.material = new Material("clouds");
        scroll.speed = 0.3f;
        GameObject animated = Inactive("Animated");
        animated.AddComponent<SpriteRenderer>();
        animated.AddComponent<SpriteAnimation>().sprites = new[] { new Sprite("a"), new Sprite("b"), new Sprite("c") };
        GameObject bouncer = Inactive("Bouncer");
        Bounce bounce = bouncer.AddComponent<Bounce>();
        bounce.bounceCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
        bounce.random = false;
        foreach (GameObject go in new[] { eye, floating, scroller, animated, bouncer }) go.SetActive(true);

        // The clock advances 3.1 s in 0.1 s steps, and the expected values are taken at seen, one
        // step behind timeSinceLevelLoad.
        Host.Run(3.1f, 0.1f);
        float seen = Time.timeSinceLevelLoad - 0.1f;
        // With seen at 3, opacity reads 3 / 10 = 0.3 and position x reads 3. Scale x reads 1 + 3 /
        // 2 = 2.5, the curve's value added to a base of 1.
        Assert.Equal(seen / 10, eye.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.Equal(seen, eye.transform.position.x, 3);
        Assert.Equal(1 + seen / 2, eye.transform.localScale.x, 3);
        Assert.Equal((seen * 0.5f + 0.25f) * 0.4f * 2.5f, floating.transform.position.y, 3);
        // The offset is minus the fractional part of speed times time: 0.3 * 3.1 = 0.93, so x
        // reads -0.93.
        Assert.Equal(-(0.3f * 3.1f - Mathf.FloorToInt(0.3f * 3.1f)), scroll.image.material.mainTextureOffset.x, 3);
        // Which sprite shows depends on where the frame count falls, so the next one is worked out
        // from it: a goes to b, b to c and c back to a.
        string shown = animated.GetComponent<SpriteRenderer>().sprite.name;
        Host.Run(0.2f, 0.1f);
        Assert.Equal(shown == "a" ? "b" : shown == "b" ? "c" : "a", animated.GetComponent<SpriteRenderer>().sprite.name);
        // Without randomness the bin jumps after the level's starting rate, 2.5 s, along its curve.
        Assert.True(bouncer.transform.position.y > 0.2f);
        Host.Run(1, 0.1f);
        // One more second carries the bounce past the end of its one-second curve, which falls
        // back to 0 there.
        Assert.True(bouncer.transform.position.y < 0.15f);
    }

    [Fact]
    public void MenuCameraSwapsAndAnimatorAndToggleEffectsFollowTheirState()
    {
        GameObject menu = new GameObject("Menu");
        MenuModeSwap swap = menu.AddComponent<MenuModeSwap>();
        swap.camera = new GameObject("Menu Camera");
        swap.endPosition = new Vector3(10, 0, 0);
        swap.animationDuration = 1;
        // The first call moves the camera to endPosition over animationDuration, and the second
        // call brings it back to x = 0. Halfway, at 0.5 s, x reads 5.
        swap.LaunchMenuSwap();
        Host.Run(0.5f, 0.1f);
        Assert.Equal(5f, swap.camera.transform.position.x, 2);
        Host.Run(0.6f, 0.1f);
        Assert.Equal(10f, swap.camera.transform.position.x, 3);
        swap.LaunchMenuSwap();
        Host.Run(1.1f, 0.1f);
        Assert.Equal(0f, swap.camera.transform.position.x, 3);

        GameObject pointer = Inactive("Pointer");
        Animator animator = pointer.AddComponent<Animator>();
        PointOnOrientation point = pointer.AddComponent<PointOnOrientation>();
        point.orientation = PointOnOrientation.e_orientation.up_left;
        pointer.SetActive(true);
        // An orientation set before activation is applied when the object wakes. Setting the
        // Orientation property later updates the animator flags at once, with no frame.
        Assert.True(animator.GetBool("point_up") && !animator.GetBool("point_right"));
        point.Orientation = PointOnOrientation.e_orientation.down_right;
        Assert.True(!animator.GetBool("point_up") && animator.GetBool("point_right"));
        pointer.AddComponent<ActiveAnimation>().animator = animator;
        pointer.GetComponent<ActiveAnimation>().Activate();
        Assert.Contains("activate", animator.triggers);

        GameObject toggleObject = Inactive("Mute Toggle");
        DisplayToggleSprite display = toggleObject.AddComponent<DisplayToggleSprite>();
        display.toggle = toggleObject.AddComponent<Toggle>();
        // The sprites are indexed by toggle state: index 0 is the off sprite and index 1 the on
        // sprite, so isOn true shows on after the first frame.
        display.toggle.isOn = true;
        display.targetGraphic = toggleObject.AddComponent<Image>();
        display.sprites = new[] { new Sprite("off"), new Sprite("on") };
        toggleObject.SetActive(true);
        Host.Frame();
        Assert.Equal("on", display.targetGraphic.sprite.name);
        // After SwitchSprite the off sprite shows, while isOn is left as it was here.
        display.SwitchSprite();
        Assert.Equal("off", display.targetGraphic.sprite.name);
    }

    [Fact]
    public void TheTrailKeepsAtMostDotsLimitDotsThatFadeAndStopsWhilePaused()
    {
        new GameObject("Events").AddComponent<GameEvents>();
        // The dot is made through Host.Prefab and given to DotsManager as the object it copies.
        GameObject dot = Host.Prefab("Dot");
        DestroyDot destroyDot = dot.AddComponent<DestroyDot>();
        destroyDot.spriteRenderer = dot.AddComponent<SpriteRenderer>();
        destroyDot.alphaAnimationCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
        GameObject managerObject = Inactive("Dots");
        DotsManager manager = managerObject.AddComponent<DotsManager>();
        manager.dot = dot;
        manager.dotsLimit = 3;
        managerObject.SetActive(true);
        GameObject waste = new GameObject("Waste");
        waste.AddComponent<Dots>();

        // The waste moves to x = 1, 2, 3 and 4 with 0.08 s at each position, and dotsLimit 3
        // leaves three dots under the manager.
        for (int i = 1; i <= 4; i++)
        {
            waste.transform.position = new Vector3(i, 0, 0);
            Host.Run(0.08f, 0.02f);
        }
        Assert.Equal(3, managerObject.transform.childCount);
        // Children are checked in the order the manager keeps them: child 0 is the newest, at x =
        // 4. The older dot at child 2 has faded further.
        Assert.Equal(4f, managerObject.transform.GetChild(0).position.x, 3);
        Assert.Equal(2f, managerObject.transform.GetChild(1).position.x, 3);
        SpriteRenderer newest = managerObject.transform.GetChild(0).GetComponent<SpriteRenderer>();
        SpriteRenderer older = managerObject.transform.GetChild(2).GetComponent<SpriteRenderer>();
        Assert.True(older.color.a < newest.color.a);

        // While paused, moving the waste to x = 9 adds no dot, the older dot's alpha holds, and
        // child 2 stays at x = 3.
        GameEvents.ExecuteOnLevelPauseOrResume(true);
        float alpha = older.color.a;
        waste.transform.position = new Vector3(9, 0, 0);
        Host.Run(0.5f, 0.02f);
        Assert.Equal(alpha, older.color.a);
        Assert.Equal(3f, managerObject.transform.GetChild(2).position.x, 3);
        Object.Destroy(waste);
        GameEvents.ExecuteOnLevelPauseOrResume(false);
        // After the resume, with the waste destroyed, 1.2 s runs past the end of the one-second
        // fade curve, so the older dot reaches alpha 0.
        Host.Run(1.2f, 0.02f);
        Assert.Equal(0f, older.color.a);
    }
}
