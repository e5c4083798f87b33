/*
 * Checks how element components and the static event dispatcher behave over simulated frames. Each
 * physics test calls World first, builds GameObjects, advances time with Host.Frame and then
 * asserts on positions, tags or angles. The dispatcher test uses no world and records listener
 * calls in the order they happen.
 */
using System.Collections.Generic;
using System.IO;
using Reg;
using UnityEngine;
using Xunit;

/// <summary>The rules the element components and the event dispatcher follow while time runs.</summary>
public class ElementTests
{
    /// <summary>
    /// Each call resets Host onto a new, empty temporary directory, so one test's stored state
    /// never reaches the next.
    /// </summary>
    static void World() => Host.Reset(Directory.CreateTempSubdirectory().FullName);

    [Fact]
    public void AFlippedGravityZoneMakesABodyInsideItRise()
    {
        World();
        // The zone sits at the origin with a 4 by 4 collider, so a body at the origin is inside it
        // and a body at x 5 is outside.
        var zone = new GameObject("GravityZone", typeof(BoxCollider2D), typeof(GravityZone));
        zone.transform.localScale = new Vector3(4, 4, 1);
        zone.GetComponent<GravityZone>().Init(-1);
        var inside = new GameObject("Inside", typeof(Rigidbody2D));
        var outside = new GameObject("Outside", typeof(Rigidbody2D));
        outside.transform.position = new Vector3(5, 0, 0);
        Host.Frame(30);
        Assert.True(inside.transform.position.y > 0.3f);
        Assert.True(outside.transform.position.y < -0.3f);
    }

    [Fact]
    public void MovingRotatingAndIntervalShapesRunWhileTimeRuns()
    {
        World();
        var shape = new GameObject("Shape", typeof(CustomTranslate), typeof(RotateAnimation), typeof(DangerChangeable));
        var move = shape.GetComponent<CustomTranslate>();
        move.end = new Vector3(2, 0, 0);
        shape.GetComponent<RotateAnimation>().speedLevel = -1;
        shape.GetComponent<DangerChangeable>().speedLevel = 1;
        // With time stopped, nothing may move or change its tag, even across 30 frames.
        Time.timeScale = 0;
        Host.Frame(30);
        Assert.Equal(Vector3.zero, shape.transform.position);
        Assert.Equal("Untagged", shape.tag);
        Time.timeScale = 1;
        var tags = new List<string>();
        float highest = 0;
        for (int i = 0; i < 150; i++)
        {
            Host.Frame();
            highest = Mathf.Max(highest, shape.transform.position.x);
            // Tags are sampled at frames 0, 30, 60, 90 and 120.
            if (i % 30 == 0)
                tags.Add(shape.tag);
        }
        // The shape reaches x 2 but ends the loop at x 1, so it travels out and then comes back.
        Assert.Equal(2, highest, 2);
        Assert.Equal(1, shape.transform.position.x, 2);
        // The expected z is 135, which is a turn of 225 degrees in the negative direction.
        Assert.Equal(360 - 90 * 2.5f, shape.transform.eulerAngles.z, 0);
        Assert.Equal(new[] { "Danger", "Danger", "Ground", "Ground", "Danger" }, tags);
    }

    [Fact]
    public void EveryListenerGetsAnEventOnceEvenWhenOneRemovesItself()
    {
        var got = new List<string>();
        AppEventListener<AppEvent> once = null;
        // The listener removes itself during the dispatch, so it must fire only once and must not
        // disturb the other listeners.
        once = e => { got.Add("once"); EventDispatcher.RemoveEventListener<AppEvent>(AppEventType.Init, once); };
        AppEventListener<AppEvent<int>> typed = e => got.Add("typed " + e.Data);
        EventDispatcher.AddEventListener<AppEvent>(AppEventType.Init, once);
        EventDispatcher.AddEventListener<AppEvent<int>>(AppEventType.Init, typed);
        // A plain dispatch reaches only the untyped listener, which then removes itself, so the
        // dispatch with 7 reaches only the typed listener.
        EventDispatcher.DispatchEvent(AppEventType.Init);
        EventDispatcher.DispatchEventWith(AppEventType.Init, 7);
        EventDispatcher.RemoveEventListener<AppEvent<int>>(AppEventType.Init, typed);
        // Both listeners are gone by now, so the value 8 reaches no one.
        EventDispatcher.DispatchEventWith(AppEventType.Init, 8);
        Assert.Equal(new[] { "once", "typed 7" }, got);
    }
}
