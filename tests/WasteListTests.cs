/*
 * Starts level one and checks its bin waste lists: which lists exist, what the green and yellow
 * contents hold and where, and how the green list's slide moves its content by clicks, steps,
 * mouse drags and touches. Each expected position follows from the one before.
 */
using UnityEngine;
using Xunit;

/// <summary>The bins' waste lists in the level scene.</summary>
public class WasteListTests : EngineTest
{
    [Fact]
    public void EachListStacksOneCopyOfItsWastesAndScrollsWithinItsLimit()
    {
        LevelTests.StartLevel(1);
        Host.Frame();
        Transform green = GameObject.Find("Green List").transform.Find("Content");
        Transform yellow = GameObject.Find("Yellow List").transform.Find("Content");
        Assert.Null(GameObject.Find("Black List"));
        Assert.Equal(1, green.childCount);
        Assert.Equal("Bottle(Clone)", green.GetChild(0).name);
        Assert.Equal("Can(Clone)", yellow.GetChild(0).name);
        Component[] kept = green.GetChild(0).GetComponents(typeof(Component));
        Assert.Equal(2, kept.Length);
        Assert.IsType<SpriteRenderer>(kept[1]);
        Assert.Equal(-1f, green.GetChild(0).localPosition.y, 3);

        SlideList slide = green.GetComponentInParent<SlideList>();
        Assert.Equal(4.2f, slide.Limit, 3);
        // One press moves the content by one unit, 0 to 1; two steps up from 1 stop at 0, not -1.
        slide.transform.Find("Arrow down").SendMessage("OnMouseDown");
        Assert.Equal(1f, green.localPosition.y, 3);
        slide.StepSlide(Direction.up);
        slide.StepSlide(Direction.up);
        Assert.Equal(0f, green.localPosition.y, 3);

        // A 20-unit mouse move stops at the Limit of 4.2.
        Host.Axis("Mouse Y", 20);
        slide.SendMessage("OnMouseDrag");
        Assert.Equal(4.2f, green.localPosition.y, 3);
        slide.drag = false;
        // With drag cleared, a click steps one unit in the set direction, 4.2 to 3.2.
        slide.direction = Direction.down;
        slide.SendMessage("OnMouseDown");
        Assert.Equal(3.2f, green.localPosition.y, 3);

        // A -72 pixel touch move shifts the content by 0.1, 3.2 to 3.3.
        Host.Touches(new Touch { position = new Vector2(640, 360), deltaPosition = new Vector2(0, -72), phase = TouchPhase.Moved });
        Host.Frame();
        Assert.Equal(3.3f, green.localPosition.y, 3);
        Host.Touches(new Touch { position = new Vector2(0, 0), phase = TouchPhase.Stationary });
        Host.Frame();
        Assert.Equal(3.3f, green.localPosition.y, 3);
        // A finger on the up arrow, seen through the list's camera, steps the list each frame.
        Host.Touches(new Touch { position = new Vector2(640, 660), phase = TouchPhase.Stationary });
        Host.Frame();
        Assert.Equal(2.3f, green.localPosition.y, 3);
        Assert.Empty(Host.Exceptions);
    }
}
