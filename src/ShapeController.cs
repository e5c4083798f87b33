/*
 * Turns a placed level-editor shape into something the user can select and edit. On Start it
 * applies the editor config, collects its sprite renderers and their sorting orders, and builds a
 * hidden black outline sized by shape type. It then attaches LeanSelectable and LeanTranslate;
 * every shape except the ball and goal also gets a scale component chosen by name plus LeanRotate.
 * Selecting a shape moves it under LeanRoot, shows its outline and raises its sorting orders.
 * Releasing it moves it back under ShapeRoot and resets LeanRoot. The next selected shape reads
 * this one's renderers, sorting lists and outline to undo the highlight.
 */
using System.Collections.Generic;
using UnityEngine;
using Lean.Touch;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class ShapeController : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    public bool isAspectRatioFixed;
    public bool isScaleXFixed;
    public bool isScaleYFixed;
    public bool isInitializing;
    /// <summary>
    /// Filled by the editor config in Start; the pinch scalers clamp their running width between
    /// minScale and maxScale.
    /// </summary>
    public float minScale;
    public float maxScale;

    /// <summary>
    /// Initial size read by the scale components in Start and SetShapeSize.
    /// </summary>
    public float initWidth;
    public float initHeight;
    private int touchNum;

    private SpriteRenderer renderer;
    public GameObject outlinePrefab;
    public GameObject outline;
    List<SpriteRenderer> renderers, outlineRenderers;

    private Transform shapeRoot;
    private Transform leanRoot;

    /// <summary>
    /// defaultSortingOrder[i] and selectedSortingOrder[i] belong to renderers[i], and the selected
    /// order is always the default plus 2.
    /// </summary>
    public List<int> defaultSortingOrder;
    public List<int> selectedSortingOrder;

    /// <summary>
    /// The MoveTrack child, detached while the shape is held and re-attached on release.
    /// </summary>
    private Transform child;

    /// <summary>
    /// True for objects tagged Player or Finish, which are the ball and goal. These get an outline
    /// copied from their own sprite, no scale or rotate components, and no util panel.
    /// </summary>
    bool CheckIfBallOrGoal
    {
        get
        {
            return gameObject.CompareTag("Player") || gameObject.CompareTag("Finish");
        }
    }

    void Awake()
    {

    }

    void Start()
    {
        LevelEditorController.Instance.UpdateShapeWithConfig(this);

        // Both roots are looked up by name: LeanRoot holds the shape while a finger is down, and
        // ShapeRoot receives it on release.
        shapeRoot = GameObject.Find("ShapeRoot").transform;
        leanRoot = GameObject.Find("LeanRoot").transform;

        InitShape();
    }

    /// <summary>
    /// The order of calls matters: CreateOutline copies sorting layers and the first default order
    /// from the lists that ProcessRenderers fills, and the ball and goal outline reuses
    /// renderers[0]'s sprite.
    /// </summary>
    void InitShape()
    {
        //sort all renderers, except Ball and goal
        ProcessRenderers();

        //create outline gameobject
        CreateOutline();

        CreateLeanTouchComponents();

        // Hides the outline of whichever shape is currently selected; that shape's sorting orders
        // and the selection itself stay as they are.
        if (LevelEditorController.Instance.selectedShape != null && LevelEditorController.Instance.selectedShape.outline != null)
            LevelEditorController.Instance.selectedShape.outline.gameObject.SetActive(false);
    }

    void CreateOutline()
    {
        //avoid duplication
        if (outline != null)
            return;

        // Only the ball/goal branch and the prefab branch add to this list; the named-shape
        // branches leave it empty, so the sorting and stripping loop below runs just for those two
        // cases.
        outlineRenderers = new List<SpriteRenderer>();
        // The shared border sprite, drawn tiled by most named shapes.
        Sprite outlineBorder = Resources.Load<Sprite>("EditorResources/Images/OutlineFrame");
        // Branches are chosen by substrings of the object name, tested in order, so a name that
        // contains two keywords takes the earlier branch.
        if (CheckIfBallOrGoal)
        {
            outline = new GameObject();

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            // Ball and goal get a black copy of their own sprite, made larger by the 1.1 scale
            // applied further down.
            renderer.sprite = renderers[0].sprite;
            renderer.color = Color.black;

            outlineRenderers.Add(renderer);
        }
        else if (gameObject.name.Contains("AnchoredSquare"))
        {
            outline = new GameObject();
            Transform square = transform.Find("Square");

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            renderer.sprite = outlineBorder;
            renderer.color = Color.black;
            renderer.drawMode = SpriteDrawMode.Tiled;
            renderer.size = square.GetComponent<SpriteRenderer>().size;
            renderer.SetAlpha(0.4f);
            // The outline size is the sprite size times the square's local scale; a 1×1 sprite
            // scaled 3×0.5 gives a 3×0.5 outline.
            renderer.size = new Vector2(renderer.size.x * square.transform.localScale.x, renderer.size.y * square.transform.localScale.y);
        }
        else if (gameObject.name.Contains("CrossRotor"))
        {
            outline = new GameObject();
            Transform square = transform.Find("Square");

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            renderer.sprite = outlineBorder;
            renderer.color = Color.black;
            renderer.drawMode = SpriteDrawMode.Tiled;
            renderer.SetAlpha(0.4f);
            // Both sides use the square's y scale, so the outline is square; a y scale of 2 gives
            // a 2×2 frame.
            float scale = square.transform.localScale.y;
            renderer.size = new Vector2(scale, scale);
        }
        else if (gameObject.name.Contains("PryBar"))
        {
            outline = new GameObject();
            SpriteRenderer square = transform.Find("Pry").Find("Square").GetComponent<SpriteRenderer>();

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            renderer.sprite = outlineBorder;
            renderer.color = Color.black;
            renderer.drawMode = SpriteDrawMode.Tiled;
            // The height is fixed at 1.05 and only the width follows the Pry square; the 0.35 lift
            // on y is set again after parenting.
            renderer.size = new Vector2(square.size.x, 1.05f);
            renderer.SetAlpha(0.4f);
            renderer.size = new Vector2(square.size.x * square.transform.localScale.x, 1.05f);
            outline.transform.localPosition = new Vector3(outline.transform.localPosition.x, 0.35f);
        }
        else if (gameObject.name.Contains("Net"))
        {
            outline = new GameObject();
            SpriteRenderer square = GetComponent<SpriteRenderer>();

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            renderer.sprite = outlineBorder;
            renderer.color = Color.black;
            renderer.drawMode = SpriteDrawMode.Tiled;
            renderer.size = square.size;
            renderer.SetAlpha(0.4f);
            renderer.size = new Vector2(square.size.x * square.transform.localScale.x, square.size.y * square.transform.localScale.y);
        }
        else if (gameObject.name.Contains("Conveyer"))
        {
            outline = new GameObject();
            SpriteRenderer main = GetComponent<SpriteRenderer>();

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            renderer.sprite = outlineBorder;
            renderer.color = Color.black;
            renderer.drawMode = SpriteDrawMode.Tiled;
            renderer.size = main.size;
            renderer.SetAlpha(0.4f);

            renderer.size = new Vector2(main.size.x * main.transform.localScale.x, main.size.y * main.transform.localScale.y);
        }
        else if (gameObject.name.Contains("Laser"))
        {
            outline = new GameObject();
            SpriteRenderer square = transform.Find("Renderer").GetComponent<SpriteRenderer>();

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            renderer.sprite = outlineBorder;
            renderer.color = Color.black;
            renderer.drawMode = SpriteDrawMode.Tiled;
            renderer.size = GetComponent<BoxCollider2D>().size;
            renderer.SetAlpha(0.4f);
            renderer.size = new Vector2(square.size.x * square.transform.localScale.x, square.size.y * square.transform.localScale.y);
        }
        else if (gameObject.name.Contains("GravityZone"))
        {
            outline = new GameObject();
            SpriteRenderer main = GetComponent<SpriteRenderer>();

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            // GravityZone tiles its own sprite in black instead of using the border frame.
            renderer.sprite = main.sprite;
            renderer.color = Color.black;
            renderer.drawMode = SpriteDrawMode.Tiled;
            renderer.size = main.size;
            renderer.SetAlpha(0.4f);
            renderer.size = new Vector2(main.size.x * main.transform.localScale.x, main.size.y * main.transform.localScale.y);
        }
        else if (gameObject.name.Contains("Spring"))
        {
            outline = new GameObject();
            Transform square = transform.Find("Square");

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            renderer.color = Color.black;
            renderer.sprite = outlineBorder;
            renderer.drawMode = SpriteDrawMode.Tiled;
            renderer.size = square.GetComponent<SpriteRenderer>().size;
            renderer.SetAlpha(0.4f);
            renderer.size = new Vector2(renderer.size.x * square.transform.localScale.x, renderer.size.y * square.transform.localScale.y);
        }
        else if (gameObject.name.Contains("Cannon"))
        {
            outline = new GameObject();
            SpriteRenderer main = GetComponent<SpriteRenderer>();

            SpriteRenderer renderer = outline.AddComponent<SpriteRenderer>();
            renderer.color = Color.black;
            renderer.sprite = outlineBorder;
            renderer.drawMode = SpriteDrawMode.Tiled;
            renderer.size = new Vector2(main.size.x * main.transform.localScale.x, main.size.y * main.transform.localScale.y);
            renderer.SetAlpha(0.4f);
        }
        else
        {
            // Any other shape clones its outlinePrefab, and child renderers named MoveTrack are
            // left out.
            outline = Instantiate(outlinePrefab);

            SpriteRenderer[] outlineRenderers = outline.GetComponentsInChildren<SpriteRenderer>();
            if (renderers != null && outlineRenderers.Length > 0)
            {
                foreach (SpriteRenderer renderer in outlineRenderers)
                {
                    if(renderer.gameObject.name != "MoveTrack")
                        this.outlineRenderers.Add(renderer);
                }
            }

            
            if (this.outlineRenderers.Count == 0) //this is for no prefab
                this.outlineRenderers.Add(outline.GetComponent<SpriteRenderer>());
        }

            //reset outline's sorting order    
        for (int i = 0; i < outlineRenderers.Count; i++)
        {
            if (outlineRenderers[i] != null)
            {
                // Each outline renderer takes the sorting layer of the shape renderer at the same
                // index and sits one above the first default order. With a default of 5, the
                // outline draws at 6 and the selected shape at 7.
                outlineRenderers[i].sortingLayerID = renderers[i].sortingLayerID;
                outlineRenderers[i].sortingOrder = defaultSortingOrder[0] + 1;
                outlineRenderers[i].color = Color.black;

                // Everything in the outline hierarchy except SpriteRenderer, Transform and
                // Shapes2D.Shape is destroyed, so the copy carries only its visuals.
                Component[] components = outline.GetComponentsInChildren<Component>();

                //remove all component except sprite renderer
                for (int j = components.Length - 1; j >= 0; j--)
                {

                    if (components[j].GetType() != typeof(SpriteRenderer) && 
                        components[j].GetType() != typeof(Transform) && 
                        components[j].GetType() != typeof(Shapes2D.Shape))
                        Destroy(components[j]);
                }
            }
        }

        //adjust the outline position and euluer angle
        outline.name = "Outline";
        outline.tag = "ShapeOutline";
        // The outline is parented with its world position kept, then reset to local zero, no
        // rotation and 1.1 scale, so it frames the shape slightly larger than the shape itself.
        outline.transform.SetParent(transform, true);
        outline.transform.localScale = new Vector3 (1.1f, 1.1f);
        if (gameObject.name.Contains("PryBar"))
        {
            outline.transform.localPosition = new Vector3(0, 0.35f);
        }
        else
        {
            outline.transform.localPosition = Vector3.zero;
        }
        outline.transform.localEulerAngles = Vector3.zero;

        // The outline starts hidden, and SetShapeOutline shows it on selection.
        outline.SetActive(false);
    }

    /// <summary>
    /// The goal uses its first child's renderer and the ball its own. Other shapes collect every
    /// SpriteRenderer in their hierarchy except MoveTrack and fall back to their own renderer when
    /// none is found.
    /// </summary>
    void ProcessRenderers()
    {
        renderers = new List<SpriteRenderer>();
        defaultSortingOrder = new List<int>();
        selectedSortingOrder = new List<int>();

        if (CheckIfBallOrGoal)
        {
            renderers.Add(gameObject.CompareTag("Finish") ? transform.GetChild(0).GetComponent<SpriteRenderer>() : 
                GetComponent<SpriteRenderer>());
            defaultSortingOrder.Add(renderers[0].sortingOrder);
            // The selected order is two above the default, so 3 becomes 5, which also clears the
            // outline drawn at default plus 1.
            selectedSortingOrder.Add(defaultSortingOrder[0] + 2);
        }
        else
        {
            SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>();
            if (renderers != null && renderers.Length > 0)
            {
                for (int i = 0; i < renderers.Length; i++)
                {
                    if(renderers[i].gameObject.name != "MoveTrack")
                    {
                        this.renderers.Add(renderers[i]);
                        defaultSortingOrder.Add(this.renderers[this.renderers.Count - 1].sortingOrder);
                        selectedSortingOrder.Add(defaultSortingOrder[defaultSortingOrder.Count - 1] + 2);
                    }
                }
            }

            if (this.renderers.Count == 0 && GetComponent<SpriteRenderer>()) //for no prefab case
            {
                this.renderers.Add(GetComponent<SpriteRenderer>());
                defaultSortingOrder.Add(this.renderers[0].sortingOrder);
                selectedSortingOrder.Add(defaultSortingOrder[0] + 2);
            }
        }
    }

    /// <summary>
    /// Connects the selection events to the handlers below; DeselectOnUp makes the selection end
    /// when the finger lifts.
    /// </summary>
    void CreateLeanTouchComponents()
    {
        LeanSelectable selectable = gameObject.AddComponent<LeanSelectable>();
        selectable.DeselectOnUp = true;
        selectable.OnSelect = new LeanSelectable.LeanFingerEvent();
        selectable.OnSelect.AddListener(OnShapeSetSelected);
        selectable.OnSelectSet = new LeanSelectable.LeanFingerEvent();
        selectable.OnSelectSet.AddListener(OnShapeSelecting);
        selectable.OnSelectUp = new LeanSelectable.LeanFingerEvent();
        selectable.OnSelectUp.AddListener(OnShapeSelectUp);
        selectable.OnDeselect = new UnityEvent();
        selectable.OnDeselect.AddListener(OnShapeDeselect);

        LeanTranslate translate = gameObject.AddComponent<LeanTranslate>();

        if (!CheckIfBallOrGoal)
        {
            LeanScale scale;

            // This is an exact name match, unlike the substring tests in CreateOutline, so a name
            // with any suffix falls through to LeanScaleGeneral.
            switch (gameObject.name)
            {
                case "Spring":
                    scale = gameObject.AddComponent<LeanScaleSpring>();
                    break;
                case "AnchoredSquare":
                    scale = gameObject.AddComponent<LeanScaleAnchoredSquare>();
                    break;
                case "Laser":
                    scale = gameObject.AddComponent<LeanScaleLaser>();
                    break;
                case "Conveyer":
                    scale = gameObject.AddComponent<LeanScaleConveyer>();
                    break;
                case "Net":
                    scale = gameObject.AddComponent<LeanScaleNet>();
                    break;
                default:
                    scale = gameObject.AddComponent<LeanScaleGeneral>();
                    break;
            }

            LeanRotate rotate = gameObject.AddComponent<LeanRotate>();
        }
    }

    /// <summary>
    /// When this shape is set selected
    /// </summary>
    /// <param name="finger"></param>
    public void OnShapeSetSelected(LeanFinger finger)
    {
        //remove all move track child with parent
        if(transform.childCount > 1)
        {
            // child is kept so OnShapeSelectUp can re-attach the MoveTrack; it is detached only
            // when the shape has more than one child.
            child = transform.Find("MoveTrack");
            if(child != null)
            {
                child.SetParent(null);
            }
        }

        SetShapeOutline();
        //hide button selector if shape in selected
        LevelEditorController.Instance.HideButtonSelector();
        //hide shape selector if it's shown
        LevelEditorController.Instance.HideShapeSelector();
        //show utilpanel
        if (!CheckIfBallOrGoal)
        {
            LevelEditorController.Instance.ShowUtilPanel();
        }
        else
        {
            LevelEditorController.Instance.HideUtilPanel();
        }

        // LeanRoot is moved to the touch centre and takes the shape's rotation and scale, and then
        // the shape is reparented with its world transform kept, so its pose does not change on
        // screen.
        if (transform.parent.name != "LeanRoot")
        {
            leanRoot.transform.position = Camera.main.ScreenToWorldPoint(LeanGesture.GetScreenCenter());
            leanRoot.transform.localEulerAngles = transform.localEulerAngles;
            leanRoot.transform.localScale = transform.localScale;

            transform.SetParent(leanRoot, true);
        }
    }

    public void OnShapeSelecting(LeanFinger finger)
    {
        if (!CheckIfBallOrGoal)
        {
            // The finger position goes to the bin check on each select-set event; ball and goal
            // skip this check and the delete check on release.
            LevelEditorController.Instance.CheckOnBin(finger.ScreenPosition);
        }
    }

    public void OnShapeSelectUp(LeanFinger finger)
    {
        //move back MoveTrack
        if(child != null)
        {
            // Re-attaches the MoveTrack detached on select. child is not cleared afterwards, so
            // later releases parent it again.
            child.SetParent(transform);
        }

        if (!CheckIfBallOrGoal)
        {
            LevelEditorController.Instance.CheckDelete(finger.ScreenPosition, this);
        }

        // The shape goes back to ShapeRoot with its world pose kept, and LeanRoot is reset to
        // identity for the next selection.
        if (transform.parent.name == "LeanRoot")
        {
            transform.SetParent(shapeRoot, true);

            leanRoot.transform.position = Vector3.zero;
            leanRoot.transform.localEulerAngles = Vector3.zero;
            leanRoot.transform.localScale = Vector3.one;
        }
    }

    public void OnShapeDeselect()
    {
    }

    /// <summary>
    /// Only one shape is highlighted at a time: the previous one's outline is hidden and its orders
    /// reset, and this shape's orders are raised.
    /// </summary>
    void SetShapeOutline()
    {
        // The previous selection's renderers go back to defaultSortingOrder[i], but only when that
        // shape has an outline.
        if (LevelEditorController.Instance.selectedShape != null && LevelEditorController.Instance.selectedShape.outline != null)
        {
            for (int i = 0; i < LevelEditorController.Instance.selectedShape.renderers.Count; i++)
            {
                LevelEditorController.Instance.selectedShape.renderers[i].sortingOrder = LevelEditorController.Instance.selectedShape.defaultSortingOrder[i];
            }
            LevelEditorController.Instance.selectedShape.outline.SetActive(false);
        }

        LevelEditorController.Instance.selectedShape = this;

        // A shape with no outline still becomes the selection but keeps its default orders.
        if (outline != null)
        {
            for (int i = 0; i < renderers.Count; i++)
            {
                renderers[i].sortingOrder = selectedSortingOrder[i];
            }
            outline.gameObject.SetActive(true);
        }
    }


    virtual protected void SetShapeSize(float width, float height)
    {
        
    }

    /// <summary>
    /// Destroys only the children named Outline; Destroy takes effect at the end of the frame, so
    /// the index loop still visits every child.
    /// </summary>
    public void DestroyAllChildren() {
        if (transform.childCount == 0) {
            return;
        }
        for (var i = 0; i < transform.childCount; i++) {
            if (transform.GetChild(i).gameObject.name == "Outline") {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
