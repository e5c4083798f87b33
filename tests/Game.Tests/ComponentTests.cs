/*
 * Runs single game components outside the editor and checks them frame by frame. Each test that
 * needs a scene first calls World for a fresh one, then builds objects by hand or from registered
 * prefabs, advances the host and asserts on transforms, bodies, text and the console. Private
 * fields are filled through Set, and calls that only log, such as ads, platform APIs and
 * analytics, are checked through Log. PlatformUtils.Vip is static, so it is restored in a finally
 * block for the tests that follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Reg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The components that scenes and prefabs carry, built as their prefabs would be and run frame by frame.</summary>
public class ComponentTests
{
    static string folder;

    /// <summary>
    /// Starts a clean world in a new temp folder at the given screen size. It registers the prefabs
    /// so Resources.Load can return them, and adds a main camera at z = -10 for screen points to
    /// map through.
    /// </summary>
    static void World(int width = 1920, int height = 1080)
    {
        folder = Directory.CreateTempSubdirectory().FullName;
        Host.Reset(folder, width, height);
        EditorScene.RegisterPrefabs();
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>
    /// GetType searches the runtime type, so a private field declared on a base class is not found,
    /// and the null FieldInfo then throws on SetValue.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    /// <summary>
    /// The finally block restores the previous writer even when the action throws, so a failure
    /// does not swallow later console output.
    /// </summary>
    static string Log(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>
    /// The parent gets the given components, plus three Rigidbody2D children named Segment; the
    /// tests watch child 0.
    /// </summary>
    static GameObject Rope(params Type[] types)
    {
        var rope = new GameObject("Rope", types);
        for (int i = 0; i < 3; i++)
            new GameObject("Segment", typeof(Rigidbody2D)).transform.SetParent(rope.transform);
        return rope;
    }

    [Fact]
    public void FirehydrantCountsDownAndSendsGameOverOnce()
    {
        World();
        var hydrant = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Base/Firehydrant"));
        var text = hydrant.GetComponentInChildren<Text>();
        var sprays = hydrant.GetComponentsInChildren<ParticleSystem>();
        // The listener adds up each GAME_OVER event's Data, so the 3 asserted below is the summed
        // payload, not a count of events.
        int overs = 0;
        EventDispatcher.AddEventListener<AppEvent<int>>(AppEventType.GAME_OVER, e => overs += e.Data);
        Host.Frame();
        EventDispatcher.DispatchEvent(AppEventType.WAKE_UP_GAME);
        // The sprays are still off after 85 frames and all play by frame 95, so they start
        // somewhere in between.
        Host.Frame(85);
        Assert.False(sprays[0].isPlaying);
        Host.Frame(10);
        Assert.True(sprays.All(p => p.isPlaying));
        Assert.True(hydrant.GetComponent<AudioSource>().isPlaying);
        var shown = new List<string>();
        // Records each change of the countdown text over 240 frames; the first three distinct
        // values must be 3, 2, 1.
        for (int i = 0; i < 240; i++)
        {
            Host.Frame();
            if (shown.LastOrDefault() != text.text)
                shown.Add(text.text);
        }
        Assert.Equal(new[] { "3", "2", "1" }, shown.Take(3));
        Assert.Equal(3, overs);
        Assert.Equal("Firehydrant_ci", hydrant.GetComponent<AudioSource>().clip.name);
        Assert.True(hydrant.GetComponent<AudioSource>().loop);

        // Key 2 stops the first spray and key 1 starts it again, each within one frame.
        Input.PressKey(KeyCode.Alpha2);
        Host.Frame();
        Assert.False(sprays[0].isPlaying);
        Input.PressKey(KeyCode.Alpha1);
        Host.Frame();
        Assert.True(sprays[0].isPlaying);
    }

    [Fact]
    public void AutoDropOutFallsOnceWokenUp()
    {
        World();
        var box = new GameObject("Box", typeof(Rigidbody2D), typeof(AutoDropOut));
        box.GetComponent<Rigidbody2D>().isKinematic = true;
        // Without WAKE_UP_GAME the kinematic box stays at y = 0; after it the body turns dynamic
        // and falls below -0.5.
        Host.Frame(30);
        Assert.Equal(0, box.transform.position.y);
        EventDispatcher.DispatchEvent(AppEventType.WAKE_UP_GAME);
        Host.Frame(30);
        Assert.False(box.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(box.transform.position.y < -0.5f);
    }

    [Fact]
    public void HorizontalTranslateRunsBetweenMinAndMax()
    {
        World();
        var platform = new GameObject("Platform", typeof(Rigidbody2D));
        platform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        var mover = platform.AddComponent<HorizontalTranslate>();
        mover.min = -1;
        mover.max = 1;
        float lowest = 0, highest = 0;
        // Keeps the extremes of x over 120 frames. The ranges let the mover overshoot min and max
        // by up to 0.2, but it must come within 0.1 of each.
        for (int i = 0; i < 120; i++)
        {
            Host.Frame();
            lowest = Mathf.Min(lowest, platform.transform.position.x);
            highest = Mathf.Max(highest, platform.transform.position.x);
        }
        Assert.InRange(highest, 0.9f, 1.2f);
        Assert.InRange(lowest, -1.2f, -0.9f);
    }

    [Fact]
    public void RopeSegmentFollowsThePointerOrSwingsByItself()
    {
        World();
        var dragged = Rope(typeof(Rope), typeof(DragRopeWithMouse));
        // (1176, 756) lies 216 pixels right of and above the centre of a 1920 x 1080 screen. The
        // asserted world point (2, 2) matches 108 pixels a unit, and the first segment turns
        // kinematic while held there.
        Input.Press(0, new Vector2(1176, 756));
        Host.Frame(3);
        Assert.True(dragged.transform.GetChild(0).GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(new Vector3(2, 2, 0), dragged.transform.GetChild(0).position);

        World();
        var swinging = Rope(typeof(Rope), typeof(RopeSlefMovementControl));
        var first = swinging.transform.GetChild(0);
        Host.Frame(90);
        // Precision 1 rounds both sides to one decimal, so an x of roughly 1.85 to 1.95 passes;
        // after 270 more frames x must be under 0.2, with y still exactly 0.
        Assert.Equal(1.86f, first.position.x, 1);
        Host.Frame(270);
        Assert.True(first.position.x < 0.2f);
        Assert.Equal(0, first.position.y);
    }

    [Fact]
    public void UnscaledTimeParticleStepsOnlyWhileTimeIsFrozen()
    {
        World();
        var effect = new GameObject("Effect", typeof(ParticleSystem));
        effect.AddComponent<UnscaledTimeParticle>().particleSystem = effect.GetComponent<ParticleSystem>();
        // With time frozen, 60 frames bring the particle time to 1, to two decimals. Once
        // timeScale is back to 1, another 60 frames leave it at 1, so the component steps the
        // system only while time is frozen.
        Time.timeScale = 0;
        Host.Frame(60);
        Assert.Equal(1, effect.GetComponent<ParticleSystem>().time, 2);
        Time.timeScale = 1;
        Host.Frame(60);
        Assert.Equal(1, effect.GetComponent<ParticleSystem>().time, 2);
    }

    [Fact]
    public void RingSectorColliderTakesTheOutlineOfItsAnglesAndRadii()
    {
        World();
        var sector = new GameObject("Sector", typeof(PolygonCollider2D));
        var ring = sector.AddComponent<RingSectorCollider>();
        Set(ring, "_angleStart", 0);
        Set(ring, "_angleEnd", 90);
        Set(ring, "_R_inside", 1f);
        Set(ring, "_R_outside", 2f);
        Host.Frame();
        var collider = sector.GetComponent<PolygonCollider2D>();
        // 29 points in all. Index 0, (0, 1), is on the inner radius at 90 degrees; index 19, (2,
        // 0), is on the outer radius at 0 degrees.
        Assert.Equal(19 + 10, collider.points.Length);
        Assert.Equal(new Vector2(0, 1), collider.points[0]);
        Assert.Equal(new Vector2(2, 0), collider.points[19]);
        // (1.1, 1.1) lies at radius about 1.56 and 45 degrees, inside the ring. (0.5, 0.5), at
        // radius about 0.71, falls in the hole, and (-1.5, 0), at 180 degrees, lies outside the
        // sector.
        Assert.True(collider.OverlapPoint(new Vector2(1.1f, 1.1f)));
        Assert.False(collider.OverlapPoint(new Vector2(0.5f, 0.5f)));
        Assert.False(collider.OverlapPoint(new Vector2(-1.5f, 0)));
    }

    [Fact]
    public void CaptureScreenshotShootsEveryLevelOfTheChapters()
    {
        World();
        var capture = new GameObject("Capture").AddComponent<CaptureScreenshot>();
        Host.ContextMenu(capture, "CaptureScreenshot");
        Assert.True(CaptureScreenshot.isRunning);
        Host.Frame(800);
        var shots = Directory.GetFiles(Path.Combine(Application.dataPath, "Screenshots")).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        var levels = SaveDateCtrl.Instance.ConFigRoot.chapters.SelectMany(c => c.levels).ToArray();
        // Every chapter level yields one file, named by its 1-based position and its level id,
        // each padded to three digits. The 5th level with id 12 gives 005_012.png, and the padding
        // makes the sorted names follow chapter order.
        Assert.Equal(levels.Select((id, i) => $"{i + 1:000}_{id:000}.png"), shots);
        Assert.False(CaptureScreenshot.isRunning);
    }

    [Fact]
    public void CollectionShowDialogShowsTheCatAndHidesOnAClick()
    {
        World(1080, 2400);
        var dialog = new GameObject("Dialog", typeof(RectTransform));
        // The dialog is built inactive, so its component's activation code runs only after Set has
        // wired the three private fields; activating it then scales it to 0.8.
        dialog.SetActive(false);
        var info = new GameObject("Info", typeof(RectTransform), typeof(Text));
        var shelf = new GameObject("Shelf", typeof(RectTransform), typeof(Image));
        var head = new GameObject("Head", typeof(RectTransform), typeof(Image));
        foreach (var child in new[] { info, shelf, head })
            child.transform.SetParent(dialog.transform, false);
        var show = dialog.AddComponent<CollectionShowDialog>();
        Set(show, "CollectInfo", info.GetComponent<Text>());
        Set(show, "CollectPictureShowIamgePanel", shelf.GetComponent<Image>());
        Set(show, "CollectPictureShowIamge", head.GetComponent<Image>());
        dialog.SetActive(true);
        Assert.Equal(0.8f, dialog.transform.localScale.x, 3);

        show.Show(new CollectionShowDialogContext { gridId = 1, catId = (int)CatType.Garfield });
        Assert.Equal("Garfield", info.GetComponent<Text>().text);
        Assert.NotNull(shelf.GetComponent<Image>().sprite);
        Assert.NotNull(head.GetComponent<Image>().sprite);
        // Cat id 9 has no head sprite, so the image is cleared rather than keeping Garfield's.
        show.Show(new CollectionShowDialogContext { gridId = 1, catId = 9 });
        Assert.Null(head.GetComponent<Image>().sprite);
        Input.Press(0, new Vector2(10, 10));
        Host.Frame();
        Assert.False(dialog.activeSelf);
    }

    [Fact]
    public void ActivityLogReportsForegroundTimeOverTenSeconds()
    {
        World();
        new GameObject("Log", typeof(ActivityLog));
        Host.Frame();
        Host.Pause(false);
        Host.Frame(300);
        Assert.DoesNotContain("activity_time", Log(() => Host.Pause(true)));
        Host.Frame(600);
        Host.Pause(false);
        // The reported 11 fits 300 + 370 foreground frames at 60 frames a second (670 / 60 ≈
        // 11.2); the 600 paused frames are left out. The first 300 frames alone stay under ten
        // seconds, and the same figure goes to both reports.
        Host.Frame(370);
        var log = Log(() => Host.Pause(true));
        Assert.Contains("ReportRealTimeEvent: activity_time 11", log);
        Assert.Contains("SendEvent: activity_time {\"time\":\"11\"}", log);
    }

    [Fact]
    public void InterstitialAdsReachTheBridgeOnlyForUnpaidUsers()
    {
        AppInterstialAd.LoadAd(AdViewIDConstants.Win);
        Assert.True(AppInterstialAd.isAdLoaded(AdViewIDConstants.Win));
        Assert.True(AppInterstialAd.isAdLoadedWhenShow(AdViewIDConstants.Win));
        Assert.Contains("ShowAd: 2", Log(() => AppInterstialAd.ShowAd(AdViewIDConstants.Win)));
        Assert.False(AppInterstialAd.isAdLoaded(AdViewIDConstants.Win));

        // For a VIP user nothing reaches the bridge. LoadAd leaves the ad unloaded, a direct
        // bridge load still reads as not loaded through AppInterstialAd, and ShowAd logs nothing.
        PlatformUtils.Vip = true;
        try
        {
            AppInterstialAd.LoadAd(AdViewIDConstants.Hint);
            Assert.False(AndroidAdBridge.Instance.IsAdLoaded(AdViewIDConstants.Hint));
            AndroidAdBridge.Instance.LoadAd(AdViewIDConstants.Hint);
            Assert.False(AppInterstialAd.isAdLoaded(AdViewIDConstants.Hint));
            Assert.Equal("", Log(() => AppInterstialAd.ShowAd(AdViewIDConstants.Hint)));
        }
        finally
        {
            PlatformUtils.Vip = false;
        }
    }

    [Fact]
    public void PlatformApisShareLevelContent()
    {
        IPlatformAPI defaultApi = new DefaultAPI();
        defaultApi.Initialize();
        Assert.Equal(0, defaultApi.GetBuildNumber());
        Assert.Equal("ShareLevelContent: level7\n", Log(() => defaultApi.ShareLevelContent("level7")));

        // Before Initialize, AndroidAPI shares the way DefaultAPI does, by a plain log line;
        // afterwards the share goes out as a logged CallStatic carrying the level string.
        IPlatformAPI android = new AndroidAPI();
        Assert.Equal("ShareLevelContent: level7\n", Log(() => android.ShareLevelContent("level7")));
        android.Initialize();
        Assert.Contains("CallStatic: com.physics.sim.game.editor.UnityPlayerActivity.shareLevelContent(level7)", Log(() => android.ShareLevelContent("level7")));
    }

    [Fact]
    public void UserUtilsParsesUsers()
    {
        // A field absent from the JSON, here email, stays null, and empty input yields no user at
        // all.
        var user = UserUtils.parseUser("{\"userId\":\"42\",\"displayName\":\"Ann\",\"gender\":1,\"isValid\":true,\"accessToken\":\"x\"}");
        Assert.Equal("42", user.userId);
        Assert.Equal("Ann", user.displayName);
        Assert.Equal(1, user.gender);
        Assert.True(user.isValid);
        Assert.Null(user.email);
        Assert.Null(UserUtils.parseUser(""));
        var sample = UserUtils.GetTestUser();
        Assert.Equal("Test Player", sample.displayName);
        Assert.Equal(-1, sample.gender);
        Assert.Equal("https://graph.facebook.com/100000000000000/picture?type=large", sample.profilePhoto);
    }

    [Fact]
    public void SliderCtrlChainsInvokesAndRemovesListenersPerShape()
    {
        World();
        var a = new GameObject("A");
        var b = new GameObject("B");
        var calls = new List<string>();
        Action<float, string> first = (v, t) => calls.Add("first " + v + t), second = (v, t) => calls.Add("second " + v + t);
        SliderCtrl.Instance.AddListent(a, first);
        SliderCtrl.Instance.AddListent(a, second);
        SliderCtrl.Instance.AddListent(b, first);
        // Listeners are kept per GameObject and run in the order added. Removing both empties a's
        // list, invoking for a GameObject never registered does nothing, and b still holds first.
        SliderCtrl.Instance.InvokeListen(a, 2, "Move");
        Assert.Equal(new[] { "first 2Move", "second 2Move" }, calls);
        SliderCtrl.Instance.RemoveListen(a, first);
        SliderCtrl.Instance.RemoveListen(a, second);
        SliderCtrl.Instance.InvokeListen(a, 3, "Move");
        SliderCtrl.Instance.InvokeListen(new GameObject("C"), 3, "Move");
        Assert.Equal(2, calls.Count);
        SliderCtrl.Instance.InvokeListen(b, 1, "Rotate");
        Assert.Equal("first 1Rotate", calls[2]);
    }
}
