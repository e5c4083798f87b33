/*
 * Plays the level editor through scripted touches. Each test opens a fresh editor and drives it
 * with tap, drag, pinch, twist and wait lines at fixed screen points. It then checks the shapes
 * under shapeRoot, their bodies, tags and components, the UI panels and the saved files. The
 * constants name the buttons of the mode and kind rows and of the bottom bar. Place drags a
 * palette item onto the board, where tests select it again by tapping the same point. New shapes
 * share the board with the new level's ball and target.
 */
using System.IO;
using System.Linq;
using Lean.Touch;
using Reg;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The editor's jobs, played through the start's scene and touch script (screen 1920 x 1080, 108 pixels a unit).</summary>
public class EditorTests
{
    /// <summary>
    /// Mode and Kind open a row of choices at y = 175, and the choice constants tap within that
    /// row.
    /// </summary>
    const string Mode = "tap 350 235", Kind = "tap 350 115", Static = "tap 530 175", Gravity = "tap 700 175", Move = "tap 870 175", Rotate = "tap 1040 175";
    const string Danger = "tap 1400 175", Interval = "tap 1570 175", Done = "tap 960 440", Play = "tap 1635 1020", Edit = "tap 1465 1020";

    /// <summary>Drags palette item number index of the current tab to the screen point and returns the new shape.</summary>
    static GameObject Place(int index, float x = 960, float y = 700)
    {
        // Palette slots sit 170 pixels apart from x = 75 on the row at y = 125, so index 4 starts
        // at 755; the dropped shape is read back as the selection.
        Editor.Run($"drag {75 + 170 * index} 125 {x} {y}");
        return Editor.Controller.selectedShape.gameObject;
    }

    static Text Label(string path) => Editor.Ui(path).GetComponentInChildren<Text>();

    [Fact]
    public void NewLevelOpensWithPaletteBallAndTarget()
    {
        Editor.Open();
        var tabs = Editor.Ui("EditPanel/Palette/TabButtons").transform;
        var panels = Editor.Ui("EditPanel/Palette/Viewport/TabPanels").transform;
        Assert.Equal(2, tabs.childCount);
        Assert.Equal(2, panels.childCount);
        Assert.True(panels.GetChild(0).gameObject.activeSelf);
        Assert.False(panels.GetChild(1).gameObject.activeSelf);
        // (-3, 3) is the screen point (636, 864), which a later test taps to select the ball.
        Assert.Equal(new Vector3(-3, 3, 0), Editor.Shape("Ball(Clone)").transform.position);
        Assert.Equal(new Vector3(3, 3, 0), Editor.Shape("Target(Clone)").transform.position);
        Assert.Equal(StateType.Edit, Editor.Controller.currentState);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SavedLevelOpensAsSavedAndAMissingOneLeavesTheBoardEmpty()
    {
        Editor.Open();
        // Builds a level that covers the saved properties: a spring turned 30 degrees and set to
        // move and Danger, an anchored square, and a flipped gravity zone from the second tab.
        // Play then writes level0.json.
        var spring = Place(4, 960, 800);
        spring.transform.localEulerAngles = new Vector3(0, 0, 30);
        Place(1, 1400, 500);
        Editor.Run("tap 960 800", Mode, Move, "tap 1260 540", Done, Kind, Danger, "tap 1700 900", "tap 64 64", "tap 250 300");
        Place(2, 500, 900);
        Editor.Run("tap 500 900", "tap 350 275", Play);
        string folder = Editor.Folder;
        Directory.CreateDirectory(Path.Combine(folder, "Draft"));
        // Copying the file to Draft/level3.json lets Open load it as draft 3 from the same folder.
        File.Copy(Path.Combine(folder, "level0.json"), Path.Combine(folder, "Draft", "level3.json"));

        Editor.Open(ELevelType.Draft, 3, folder);
        // Shapes rebuilt from the file carry plain names such as Spring, unlike the new level's
        // Ball(Clone).
        var saved = Editor.Shape("Spring");
        Assert.Equal(Editor.World(960, 800), saved.transform.position);
        Assert.Equal(30, saved.transform.eulerAngles.z, 3);
        Assert.Equal("Danger", saved.tag);
        Assert.Equal(RigidbodyType2D.Kinematic, saved.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(2, saved.transform.Find("Square").GetComponent<SpriteRenderer>().size.x);
        Assert.Equal(5, saved.GetComponent<CustomTranslate>().speedLevel);
        Assert.NotNull(saved.transform.Find("MoveTrack"));
        Assert.Contains(saved.GetComponent<ShapeController>(), Editor.Controller.generatedShapes);
        Assert.NotNull(Editor.Shape("Ball"));
        Assert.Equal(new Vector3(4, 0.5f, 0), Editor.Shape("AnchoredSquare").transform.Find("Square").localScale);
        Assert.Equal(-1, Editor.Shape("GravityZone").GetComponent<GravityZone>().gravityScale);

        // Draft 9 has no file, so the board stays empty while the editor still opens in Edit.
        Editor.Open(ELevelType.Draft, 9, folder);
        Assert.Equal(0, Editor.Controller.shapeRoot.childCount);
        Assert.Equal(StateType.Edit, Editor.Controller.currentState);
    }

    [Fact]
    public void TappingATabShowsItsPanel()
    {
        Editor.Open();
        var panels = Editor.Ui("EditPanel/Palette/Viewport/TabPanels").transform;
        var tabs = Editor.Ui("EditPanel/Palette/TabButtons").transform;
        var selecting = Editor.Controller.spriteSelecting;
        // (250, 300) is the second tab. Its panel shows, and the two tab images swap between the
        // selecting and unselecting sprites.
        Editor.Run("tap 250 300");
        Assert.False(panels.GetChild(0).gameObject.activeSelf);
        Assert.True(panels.GetChild(1).gameObject.activeSelf);
        Assert.Equal(selecting, tabs.GetChild(1).GetComponent<Image>().sprite);
        Assert.Equal(Editor.Controller.spriteUnselecting, tabs.GetChild(0).GetComponent<Image>().sprite);
    }

    [Fact]
    public void ThePaletteScrollsAndSpringsBack()
    {
        Editor.Open();
        var panels = Editor.Ui("EditPanel/Palette/Viewport/TabPanels").transform;
        var panel = (RectTransform)panels.GetChild(0);
        // Dragging the first panel 200 pixels left and waiting lets it settle at its far end,
        // anchored x = 800 - width; dragging right brings it back to 0. Only the ball and target
        // stay under shapeRoot, so scrolling drags place nothing.
        Editor.Run("drag 755 125 555 125 10", "wait 30");
        Assert.Equal(800 - panel.rect.width, panel.anchoredPosition.x, 1);
        Editor.Run("drag 600 125 900 125 10", "wait 30");
        Assert.Equal(0, panel.anchoredPosition.x, 1);
        Assert.Equal(2, Editor.Controller.shapeRoot.childCount);

        var second = (RectTransform)panels.GetChild(1);
        Editor.Run("tap 250 300", "drag 415 125 315 125", "wait 60");
        // The shorter drag on the second panel must still leave it inside its scroll range.
        Assert.InRange(second.anchoredPosition.x, 800 - second.rect.width, 0);
    }

    [Fact]
    public void DraggingAPaletteItemPlacesItSelectedAndSized()
    {
        Editor.Open();
        // Dropped at (960, 756), the square lands at world (0, 2), 216 pixels above centre at 108
        // a unit. It arrives with an outline and the Lean touch components, including its own
        // anchored-square scaler.
        var shape = Place(1, 960, 756);
        Assert.Equal("AnchoredSquare", shape.name);
        Assert.Equal(new Vector3(0, 2, 0), shape.transform.position);
        Assert.Equal(Editor.Controller.shapeRoot, shape.transform.parent);
        Assert.Contains(shape.GetComponent<ShapeController>(), Editor.Controller.generatedShapes);
        Assert.NotNull(shape.GetComponent<ShapeController>().outline);
        Assert.NotNull(shape.GetComponent<LeanSelectable>());
        Assert.NotNull(shape.GetComponent<LeanTranslate>());
        Assert.NotNull(shape.GetComponent<LeanRotate>());
        Assert.NotNull(shape.GetComponent<LeanScaleAnchoredSquare>());
        Assert.Equal(new Vector3(4, 0.5f, 0), shape.transform.Find("Square").localScale);
    }

    [Fact]
    public void TappingAShapeSelectsItAndOpensItsPanel()
    {
        Editor.Open();
        Editor.Run("tap 250 300");
        var laser = Place(0, 700, 700);
        var zone = Place(2, 1200, 700);
        // Selecting the laser shows its outline and lifts its sprite to the selected sorting
        // order; its panel has modes but no functions.
        Editor.Run("tap 700 700");
        var controller = laser.GetComponent<ShapeController>();
        Assert.Equal(controller, Editor.Controller.selectedShape);
        Assert.True(controller.outline.activeSelf);
        Assert.False(zone.GetComponent<ShapeController>().outline.activeSelf);
        Assert.Equal(controller.selectedSortingOrder[0], laser.GetComponentInChildren<SpriteRenderer>().sortingOrder);
        Assert.True(Editor.Ui("EditPanel/UtilPanel/ModeNode").activeSelf);
        Assert.False(Editor.Ui("EditPanel/UtilPanel/FunctionNode").activeSelf);

        // Tapping the zone deselects the laser, restoring its default order, and shows the gravity
        // function only.
        Editor.Run("tap 1200 700");
        Assert.Equal(controller.defaultSortingOrder[0], laser.GetComponentInChildren<SpriteRenderer>().sortingOrder);
        Assert.True(Editor.Ui("EditPanel/UtilPanel/FunctionNode/GravityButton").activeSelf);
        Assert.False(Editor.Ui("EditPanel/UtilPanel/FunctionNode/ConveyerButton").activeSelf);
        Assert.False(Editor.Ui("EditPanel/UtilPanel/ModeNode").activeSelf);

        // (636, 864) is world (-3, 3), the ball, and selecting the ball hides the utility panel.
        Editor.Run("tap 636 864");
        Assert.Equal("Ball(Clone)", Editor.Controller.selectedShape.name);
        Assert.False(Editor.Ui("EditPanel/UtilPanel").activeSelf);
    }

    [Fact]
    public void DraggingAShapeMovesItAndLeavesItUnderShapeRoot()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        Editor.Run("drag 700 700 808 916");
        Assert.Equal(Editor.World(808, 916), square.transform.position);
        Assert.Equal(Editor.Controller.shapeRoot, square.transform.parent);
    }

    [Fact]
    public void APinchResizesEachShapeWithItsOwnScaler()
    {
        Editor.Open();
        var square = Place(0, 960, 400);
        // Pinches scale the square, and the second one ends at 0.5. The net, reached by scrolling
        // the first palette, and the conveyer resize their sprite width instead, with the
        // conveyer's outline following, while the zone stretches in x only.
        Editor.Run("pinch 960 400 40 400");
        Assert.Equal(5, square.transform.localScale.x, 2);
        Editor.Run("pinch 960 400 400 10");
        Assert.Equal(0.5f, square.transform.localScale.x, 2);
        Editor.Run("tap 1500 900", "tap 64 64", "drag 755 125 555 125 10", "wait 30", "drag 705 125 960 800", "pinch 960 800 400 40");
        Assert.Equal(1, Editor.Shape("Net").GetComponent<SpriteRenderer>().size.x);

        Editor.Run("tap 1500 900", "tap 64 64", "tap 250 300");
        var zone = Place(2, 700, 700);
        var conveyer = Place(1, 1200, 700);
        Editor.Run("pinch 700 700 40 80");
        Assert.Equal(2, zone.transform.localScale.x, 2);
        Assert.Equal(1, zone.transform.localScale.y, 2);

        Editor.Run("pinch 1200 700 40 88");
        Assert.Equal(8, conveyer.GetComponent<SpriteRenderer>().size.x);
        Assert.Equal(8, conveyer.GetComponent<ShapeController>().outline.GetComponent<SpriteRenderer>().size.x);
    }

    [Fact]
    public void ATwistRotatesTheShapeAndKeepsItsSize()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        var spring = Place(4, 1200, 400);
        // A twist turns the shape by its angle and changes neither the square's scale nor the
        // spring's square width.
        Editor.Run("twist 700 700 45", "twist 1200 400 30");
        Assert.Equal(45, square.transform.eulerAngles.z, 1);
        Assert.Equal(new Vector2(1, 1), (Vector2)square.transform.localScale);
        Assert.Equal(2, spring.transform.Find("Square").GetComponent<SpriteRenderer>().size.x);
    }

    [Fact]
    public void ReleasingAShapeOverTheBinDeletesIt()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        var bin = Editor.Ui("EditPanel/UtilPanel/Bin").transform;
        // 21 presses, one per frame, walk the finger from the shape to the bin at (1760, 175), and
        // the bin grows to 1.2 while the shape is over it. Release plus two frames destroys the
        // shape, takes it out of generatedShapes and shrinks the bin back; Unity's == null is true
        // for a destroyed object.
        for (int i = 0; i <= 20; i++)
        {
            Input.Press(0, Vector2.Lerp(new Vector2(700, 700), new Vector2(1760, 175), i / 20f));
            Host.Frame();
        }
        Assert.Equal(new Vector3(1.2f, 1.2f, 0), bin.localScale);
        Input.Release(0);
        Host.Frame(2);
        Assert.True(square == null);
        Assert.DoesNotContain(Editor.Controller.generatedShapes, s => s == null);
        Assert.Equal(Vector3.one, bin.localScale);
    }

    [Fact]
    public void TappingTheEmptyBoardClearsTheSelection()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        // Move opens the speed panel. Tapping empty board clears the selection and hides the
        // utility panel, but the value panel stays open until Done.
        Editor.Run("tap 700 700", Mode, Move, "tap 1500 800");
        Assert.Null(Editor.Controller.selectedShape);
        Assert.False(square.GetComponent<ShapeController>().outline.activeSelf);
        Assert.False(Editor.Ui("EditPanel/UtilPanel").activeSelf);
        Assert.True(Editor.Ui("EditPanel/ShowPalette").activeSelf);
        Editor.Run(Done);
        Assert.False(Editor.Ui("ValueSettingPanel").activeSelf);
    }

    [Fact]
    public void DraggingTheEmptyBoardPansTheCamera()
    {
        Editor.Open();
        // A 200-pixel drag, about 1.85 units, moves the camera more than one unit in x and not at
        // all in y.
        Editor.Run("drag 1500 800 1300 800");
        Assert.True(Camera.main.transform.position.x < -1);
        Assert.Equal(0, Camera.main.transform.position.y);
    }

    [Fact]
    public void ModesAreOneAtATimeAndSetTheBodyThePathAndTheRotation()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        var body = square.GetComponent<Rigidbody2D>();
        // Gravity makes the body dynamic with gravity scale 1 and tints the square #F6B37F.
        Editor.Run("tap 700 700", Mode, Gravity);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        Assert.Equal(1, body.gravityScale);
        ColorUtility.TryParseHtmlString("#F6B37F", out var gravityColor);
        Assert.Equal(gravityColor, square.GetComponent<SpriteRenderer>().color);
        Assert.Equal("Gravity", Label("EditPanel/UtilPanel/ModeNode/ModeButton").text);

        Editor.Run(Mode, Move, Done);
        Assert.Equal(RigidbodyType2D.Kinematic, body.bodyType);
        Assert.NotNull(square.transform.Find("MoveTrack"));
        // The drag starts at (700, 1024), 324 pixels or 3 units above the square. It sets the
        // path's end to where the finger stops, while the start stays at the square.
        Editor.Run("drag 700 1024 900 1000");
        var move = square.GetComponent<CustomTranslate>();
        Assert.Equal(Editor.World(900, 1000).x, move.end.x, 3);
        Assert.Equal(Editor.World(900, 1000).y, move.end.y, 3);
        Assert.Equal(square.transform.position, move.start);
        Assert.Equal(1.5f, Singleton<SaveDateCtrl>.Instance.shapeLineDic[square].GetComponent<CircleCollider2D>().radius);

        // Static removes the move component and its track. Rotate followed by Gravity leaves no
        // RotateAnimation, so each mode clears the one before it.
        Editor.Run(Mode, Static);
        Assert.Null(square.GetComponent<CustomTranslate>());
        Assert.Null(square.transform.Find("MoveTrack"));
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Assert.Equal("Static", Label("EditPanel/UtilPanel/ModeNode/ModeButton").text);
        Editor.Run(Mode, Rotate, Done, Mode, Gravity);
        Assert.Null(square.GetComponent<RotateAnimation>());
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);

        Editor.Run("tap 1500 900", "tap 64 64", "tap 250 300");
        var laser = Place(0, 1200, 700);
        // The laser turns dynamic but keeps its white sprite. After it is set Static, reselecting
        // the square shows only Gravity on, so the toggles follow the selected shape.
        Editor.Run("tap 1200 700", Mode, Gravity);
        Assert.Equal(RigidbodyType2D.Dynamic, laser.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(Color.white, laser.GetComponentInChildren<SpriteRenderer>().color);
        Editor.Run(Mode, Static, "tap 700 700", Mode);
        Assert.Equal(new[] { "Gravity" }, Editor.Ui("EditPanel/UtilPanel/ModeToggles").GetComponentsInChildren<Toggle>().Where(t => t.isOn).Select(t => t.name));
    }

    [Fact]
    public void KindsAreOneAtATimeAndSetTheTagAndTheInterval()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        // Danger sets the tag and the tint. Interval adds DangerChangeable, picking Danger again
        // removes it, and the choice at x = 1230 leaves the shape Untagged.
        Editor.Run("tap 700 700", Kind, Danger);
        Assert.Equal("Danger", square.tag);
        ColorUtility.TryParseHtmlString("#FD6D43", out var dangerColor);
        Assert.Equal(dangerColor, square.GetComponent<SpriteRenderer>().color);
        Editor.Run(Kind, Interval, Done);
        Assert.NotNull(square.GetComponent<DangerChangeable>());
        Assert.StartsWith("DangerInterval", Label("EditPanel/UtilPanel/ModeNode/KindButton").text);
        Editor.Run(Kind, Danger);
        Assert.Equal("Danger", square.tag);
        Assert.Null(square.GetComponent<DangerChangeable>());
        Editor.Run(Kind, "tap 1230 175");
        Assert.Equal("Untagged", square.tag);
    }

    [Fact]
    public void TheSpeedPanelHandsTheChosenSpeedToTheShape()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        Editor.Run("tap 700 700", Mode, Move);
        // The option at (1360, 540) gives 5 for Move, 3 for the conveyer and 5 for the cannon, so
        // the option values depend on the shape; (560, 540) gives -3 for Rotate.
        Assert.Equal("Please set the Move speed", Editor.Ui("ValueSettingPanel/Title").GetComponent<Text>().text);
        Assert.Equal(5, Editor.Ui("ValueSettingPanel/TxtValues").transform.childCount);
        Editor.Run("tap 1360 540", Done);
        Assert.Equal(5, square.GetComponent<CustomTranslate>().speedLevel);
        Assert.Equal("Move 5", Label("EditPanel/UtilPanel/ModeNode/ModeButton").text);

        Editor.Run(Mode, Move, Mode, Rotate, "tap 560 540", Done);
        Assert.Equal(-3, square.GetComponent<RotateAnimation>().speedLevel);
        Assert.Equal("Rotate -3", Label("EditPanel/UtilPanel/ModeNode/ModeButton").text);
    }

    [Fact]
    public void FunctionButtonsFlipGravityAndSetConveyerAndCannon()
    {
        Editor.Open();
        Editor.Run("tap 250 300");
        var zone = Place(2, 700, 700);
        var conveyer = Place(1, 1200, 700);
        var cannon = Place(3, 1500, 900);
        // Tapping (350, 275) with the zone selected flips its gravity to -1; the conveyer and
        // cannon buttons open the value panel.
        Editor.Run("tap 700 700", "tap 350 275");
        Assert.Equal(-1, zone.GetComponent<GravityZone>().gravityScale);
        Assert.Equal("UpGravity", Label("EditPanel/UtilPanel/FunctionNode/GravityButton").text);

        Editor.Run("tap 1200 700", "tap 350 175", "tap 1360 540", Done);
        Assert.Equal(3, conveyer.GetComponent<Conveyer>().speedLevel);
        Assert.Equal("Rotate 3", Label("EditPanel/UtilPanel/FunctionNode/ConveyerButton").text);

        Editor.Run("tap 1500 900", "tap 350 75", "tap 1360 540", Done);
        Assert.Equal(5, cannon.GetComponent<Cannon>().speedLevel);
        Assert.Equal("Frequency 5", Label("EditPanel/UtilPanel/FunctionNode/CannonButton").text);
    }

    [Fact]
    public void PlaySavesAndRunsTimeOnceTheFingerLifts()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        Editor.Run("tap 700 700", Mode, Move, Done);
        int wakes = 0;
        EventDispatcher.AddEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, e => wakes++);
        // Play saves both the level JSON and PNG, hides the edit panel and removes outlines. While
        // a finger is down, time stays at 0 and nothing moves; after release time runs,
        // WAKE_UP_GAME fires once and the square leaves its start.
        Editor.Run(Play);
        Assert.True(File.Exists(Path.Combine(Editor.Folder, "level0.json")));
        Assert.True(File.Exists(Path.Combine(Editor.Folder, "level0.png")));
        Assert.False(Editor.Ui("EditPanel").activeSelf);
        Assert.Null(square.transform.Find("Outline"));
        var start = square.transform.position;
        Input.Press(0, new Vector2(1500, 900));
        Host.Frame(10);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(start, square.transform.position);
        Input.Release(0);
        Host.Frame(10);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, wakes);
        Assert.NotEqual(start, square.transform.position);
    }

    [Fact]
    public void EditAndResetRebuildTheSavedLayout()
    {
        Editor.Open();
        var square = Place(0, 700, 700);
        Editor.Run("tap 700 700", Mode, Move, Done, Play, "tap 1500 900", "wait 20");
        // Two taps at (1805, 1020) rebuild the saved layout in Play, with time stopped and the
        // move track hidden. Edit rebuilds it with the track shown, and a board tap in Edit starts
        // nothing.
        Editor.Run("tap 1805 1020", "tap 1805 1020");
        var rebuilt = Editor.Shape("Square");
        Assert.Equal(Editor.World(700, 700), rebuilt.transform.position);
        Assert.False(rebuilt.transform.Find("MoveTrack").gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(StateType.Play, Editor.Controller.currentState);

        Editor.Run("tap 1500 900", "wait 20", Edit);
        rebuilt = Editor.Shape("Square");
        Assert.Equal(StateType.Edit, Editor.Controller.currentState);
        Assert.Equal(Editor.World(700, 700), rebuilt.transform.position);
        Assert.True(rebuilt.transform.Find("MoveTrack").gameObject.activeSelf);
        Assert.True(Editor.Ui("EditPanel").activeSelf);
        Editor.Run("tap 1500 900", "wait 20");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Editor.World(700, 700), rebuilt.transform.position);
    }

    [Fact]
    public void ReturnLeavesTheEditor()
    {
        Editor.Open();
        // The bottom-bar button at (1295, 1020) loads the level-select scene.
        Editor.Run("tap 1295 1020");
        Assert.Equal(Scenes.LevelSelectScene.ToString(), SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AFirehydrantsGameOverTakesTheEditorBackToEditMode()
    {
        Editor.Open();
        Editor.Run("tap 250 300");
        Place(4, 1200, 700);
        // The fifth item of the second tab, index 4, is a firehydrant. 150 frames after the start
        // tap its countdown shows 2, and 150 more reach its game over, which returns the editor to
        // Edit with time stopped and the line script in Edit mode.
        Editor.Run(Play, "tap 1500 900", "wait 150");
        Assert.Equal(StateType.Play, Editor.Controller.currentState);
        Assert.Equal("2", Editor.Shape("Firehydrant").GetComponentInChildren<Text>().text);
        Editor.Run("wait 150");
        Assert.Equal(StateType.Edit, Editor.Controller.currentState);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Editor.Ui("EditPanel").activeSelf);
        Assert.Equal(OverLineScr.RunType.Edit, MonoSingleton<OverLineScr>.Instance.runType);
    }
}
