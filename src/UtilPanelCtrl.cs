/*
 * Edits the physics mode and hazard kind of the shape selected in LevelEditorController. Start
 * wires two header buttons that show one toggle list at a time, and gives each child toggle a
 * handler carrying its child index. Mode toggles change the Rigidbody2D body type, tint and motion
 * components; kind toggles change the tag and DangerChangeable. On a new selection, Update
 * refreshes both labels and highlights from the shape's state; while the pointer is held, it drags
 * the end of a Move shape's path. Path lines live in SaveDateCtrl's shapeLineDic, which this panel
 * also reads through a local reference.
 */
using Lean.Touch;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// Pairs a toggle with its child index, so each listener passes the index the handler's switch
/// dispatches on.
/// </summary>
internal class ToggleTempClass
{
    public Toggle toggle;
    public int id;
}
internal class ButtonTempClass
{
    public Button button;
    public int id;
}
public class UtilPanelCtrl : MonoBehaviour
{
    [SerializeField] Button modebtn;
    [SerializeField] Button kindbtn;
    [SerializeField] Transform modeToogles;
    [SerializeField] Transform kindToogles;
    [SerializeField] GameObject ValueSettingPanel;
    ModeType currentModeType;
    KindType currentKindType;
    /// <summary>
    /// Sprite placed on the toggle that represents the current mode or kind.
    /// </summary>
    [SerializeField] public Sprite highlightSprite;
    /// <summary>
    /// Sprite restored on the toggle that loses the highlight.
    /// </summary>
    [SerializeField] public Sprite normalColor;
    /// <summary>
    /// These tints are filled by ColorConfig during Start.
    /// </summary>
    Color staticColor;
    Color gravityColor;
    Color moveColor;
    Color rotateColor;
    Color commonColor;
    Color dangerColor;
    /// <summary>
    /// The selected shape the panel last acted on; Update compares it with the current selection to
    /// notice a change.
    /// </summary>
    GameObject cureentObj;
    Text modeText;
    Text kindText;
    /// <summary>
    /// The kind and mode Images currently holding highlightSprite, kept so the next highlight can
    /// restore them.
    /// </summary>
    Image kindHighImage;
    Image ModeHlightImage;
    private SpriteRenderer m_SpriteRenderer;
    /// <summary>
    /// Last object whose SpriteRenderer was cached, so the lookup is skipped while the selection
    /// stays the same.
    /// </summary>
    private GameObject tempObj;
    /// <summary>
    /// Same map as SaveDateCtrl.shapeLineDic, from a Move shape to its path LineRenderer; it is
    /// fetched in Update when the selection changes.
    /// </summary>
    private Dictionary<GameObject, LineRenderer> shapeLineDic;
    /// <summary>
    /// World-unit gap between a shape and the handle end of a newly created path.
    /// </summary>
    public float lineHeight = 3;
    int index = 1;

    void Start()
    {
        modebtn.onClick.AddListener(ModeOnclickEvent);
        kindbtn.onClick.AddListener(KindOnclickEvent);

        // Each iteration creates its own ToggleTempClass, so every lambda captures a distinct id.
        // onValueChanged fires both on and off, and the handlers check isOn themselves.
        for (int i = 0; i < modeToogles.childCount; i++)
        {
            ToggleTempClass btc = new ToggleTempClass();
            btc.id = i;
            btc.toggle = modeToogles.GetChild(i).GetComponent<Toggle>();
            btc.toggle.onValueChanged.AddListener((bool toggle) => { SmallModeOnclickEvent(btc); });
        }
        for (int i = 0; i < kindToogles.childCount; i++)
        {
            ToggleTempClass btc = new ToggleTempClass();
            btc.id = i;
            btc.toggle = kindToogles.GetChild(i).GetComponent<Toggle>();
            // This wires the kind list the same way as the mode list.
            kindToogles.GetChild(i).GetComponent<Toggle>().onValueChanged.AddListener((bool toggle) => { SmallKindOnclickEvent(btc); });
        }
        modeText = modebtn.GetComponentInChildren<Text>();
        kindText = kindbtn.GetComponentInChildren<Text>();
        ColorConfig();

        // Both label refreshers run whenever SliderCtrl raises setButtonText, so edits in the
        // value panel, speed levels included, show on the buttons.
        Singleton<SliderCtrl>.Instance.setButtonText += SetModeText;
        Singleton<SliderCtrl>.Instance.setButtonText += SetKindText;
    }

    void Update()
    {
        // Nothing happens while no shape is selected.
        if (LevelEditorController.Instance.selectedShape != null)
        {
            // On a new selection, labels and toggles resync. Setting a Toggle's isOn raises
            // onValueChanged when the value changes, so the Small*OnclickEvent handlers can run
            // during this sync.
            if (cureentObj != LevelEditorController.Instance.selectedShape.gameObject)
            {
                cureentObj = LevelEditorController.Instance.selectedShape.gameObject;
                shapeLineDic = Singleton<SaveDateCtrl>.Instance.shapeLineDic;
                SetKindText();
                SetModeText();
            }
            else
            {
                // While the pointer is held on the same shape, its move path follows the shape and
                // the drag handle; the release frame shrinks the handle back.
                if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
                {
                    SetLinePosiotion();
                }
            }
        }
    }

    void ModeOnclickEvent()
    {//mode
        // Flips the mode list and always hides the kind list, so at most one list is open.
        modeToogles.gameObject.SetActive(!modeToogles.gameObject.activeSelf);
        kindToogles.gameObject.SetActive(false);
    }
    void KindOnclickEvent()
    {//kind
        // Mirror of the mode button: hides the mode list and flips the kind list.
        modeToogles.gameObject.SetActive(false);
        kindToogles.gameObject.SetActive(!kindToogles.gameObject.activeSelf);
    }




    /// <summary>
    /// Keeps the selected shape's path in step with input: point 0 follows the shape, and point 1
    /// follows the line object, which doubles as a drag handle. It returns at once for shapes
    /// without a path.
    /// </summary>
    void SetLinePosiotion()
    {
        if (!shapeLineDic.ContainsKey(cureentObj))
        {
            return;
        }
        // Point 0 moves only when the shape has moved. The Vector2 cast drops z, and
        // CustomTranslate's ends are refreshed to match.
        if (shapeLineDic[cureentObj].GetPosition(0) != cureentObj.transform.position)
        {
            shapeLineDic[cureentObj].SetPosition(0, (Vector2)cureentObj.transform.position);
            SetPathPosiotions();
        }

        // Only a ray hit on this shape's own line object counts as grabbing the handle.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        var hit = Physics2D.Raycast(ray.origin, ray.direction);
        var selectableLine = Singleton<SaveDateCtrl>.Instance.shapeLineDic[cureentObj].transform;
        if (hit.collider != null && hit.collider.gameObject == selectableLine.gameObject)
        {
            // On press away from UI, the handle jumps to the pointer and its collider radius grows
            // to 3, giving later raycasts a larger target during the drag.
            if (Input.GetMouseButtonDown(0))
            {
                if (!EventSystem.current.IsPointerOverGameObject(0))
                {
                    hit.collider.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    hit.collider.GetComponent<CircleCollider2D>().radius = 3;
                    if (shapeLineDic[cureentObj].GetPosition(1) != selectableLine.position)
                    {
                        shapeLineDic[cureentObj].SetPosition(1, (Vector2)selectableLine.position);
                        SetPathPosiotions();
                    }
                }
            }
            // While held away from UI, the handle keeps following the pointer. On release, or over
            // UI, the radius drops back to 1.5.
            if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject(0))
            {
                hit.collider.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                if (shapeLineDic[cureentObj].GetPosition(1) != selectableLine.position)
                {
                    shapeLineDic[cureentObj].SetPosition(1, (Vector2)selectableLine.position);
                    SetPathPosiotions();
                }
            }
            else
            {
                selectableLine.GetComponent<CircleCollider2D>().radius = 1.5f;
            }
        }
    }
    /// <summary>
    /// Adds CustomTranslate if missing, then copies the shape position as start and the handle
    /// position as end.
    /// </summary>
    void SetPathPosiotions()
    {
        var component = cureentObj.GetComponent<CustomTranslate>() == null ? cureentObj.AddComponent<CustomTranslate>() : cureentObj.GetComponent<CustomTranslate>();
        component.start = cureentObj.transform.position;
        component.end = Singleton<SaveDateCtrl>.Instance.shapeLineDic[cureentObj].transform.position;
    }

    /// <summary>
    /// Runs for the toggle switching on and for the one switching off. "On" branches set up the new
    /// mode; "off" branches for Move and Rotate remove their components, while Static and Gravity
    /// ignore turning off.
    /// </summary>
    void SmallModeOnclickEvent(ToggleTempClass btc)
    {
        cureentObj = LevelEditorController.Instance.selectedShape.gameObject;
        var rigidBody =cureentObj.GetComponent<Rigidbody2D>();
        modeToogles.gameObject.SetActive(false);
        // The SpriteRenderer is fetched again only when the selection differs from the last cached
        // one.
        if(tempObj!= cureentObj)
        {
            m_SpriteRenderer = cureentObj.GetComponent<SpriteRenderer>();
            tempObj = cureentObj;
        }
        switch (btc.id)
        {
            // Static sets an immovable body with gravity 0, a label and the highlight on child 0.
            case 0:
                if (btc.toggle.isOn==true)
                {
                    SetShapeColor(staticColor, false);
                    rigidBody.bodyType = RigidbodyType2D.Static;
                    rigidBody.gravityScale = 0;
                    currentModeType = ModeType.Static;
                    modeText.text = ModeType.Static.ToString();
                    ModeColors(0);
                }
                break;
            // Gravity sets a Dynamic body with gravity scale 1.
            case 1:
                if (btc.toggle.isOn == true)
                {
                    SetShapeColor(gravityColor, false);
                    rigidBody.bodyType = RigidbodyType2D.Dynamic;
                    rigidBody.gravityScale = 1;
                    currentModeType = ModeType.Gravity;
                    modeText.text = ModeType.Gravity.ToString();
                    ModeColors(1);
                }
                break;
            // Move sets a Kinematic body, creates a path only when the shape has none, then opens
            // the value panel on CustomTranslate's list with modeText as the label to update.
            case 2:
                if (btc.toggle.isOn == true)
                {
                    rigidBody.bodyType = RigidbodyType2D.Kinematic;
                    SetShapeColor(moveColor, false);
                    if(!shapeLineDic.ContainsKey(cureentObj))
                    {
                        SetMoveLineRenderer();
                    }
                    CustomTranslate translate= cureentObj.GetComponent<CustomTranslate>();
                    OpenSetShapeValue(translate.list, translate.setType, modeText, ModeType.Move.ToString());
                }
                else
                {
                    if (Singleton<SaveDateCtrl>.Instance.shapeLineDic.ContainsKey(cureentObj))
                    {
                        var obj = Singleton<SaveDateCtrl>.Instance.shapeLineDic[cureentObj].gameObject;
                        Destroy(obj);
                    }
                    shapeLineDic.Remove(cureentObj);
                    Destroy(cureentObj.GetComponent<CustomTranslate>());
                }
                Singleton<SaveDateCtrl>.Instance.shapeLineDic = shapeLineDic;
                break;
            // Rotate sets a Kinematic body, reuses or adds RotateAnimation and opens its values;
            // switching it off removes the component.
            case 3:
                if (btc.toggle.isOn == true)
                {
                    SetShapeColor(rotateColor, false);
                    rigidBody.bodyType = RigidbodyType2D.Kinematic;
                    var component = cureentObj.GetComponent<RotateAnimation>() == null ? cureentObj.AddComponent<RotateAnimation>() : cureentObj.GetComponent<RotateAnimation>();

                    OpenSetShapeValue(component.list, component.setType, modeText, ModeType.Rotate.ToString());
                }
                else
                {
                    Destroy(cureentObj.GetComponent<RotateAnimation>());
                }
                break;
        }
    }

    /// <summary>
    /// Returns without recolouring when the shape's name up to the first '(' is in
    /// SpecialShapesList; "Box(Clone)" checks "Box". Mode changes pass isChange false and recolour
    /// only Untagged shapes, so a tagged shape keeps its kind tint. Kind changes pass true and
    /// always recolour.
    /// </summary>
    void SetShapeColor(Color color, bool isChange)
    {
        string shapeName = LevelEditorController.Instance.selectedShape.name.Split('(')[0];
        if (Singleton<SaveDateCtrl>.Instance.SpecialShapesList.Contains(shapeName))
        {
            return;
        }
        if (isChange)
        {
            SetSpriteRenderer(color);
        }
        else
        {
            if (cureentObj.tag == "Untagged")
            {
                SetSpriteRenderer(color);
            }
        }
    }

    /// <summary>
    /// Tints the object's own SpriteRenderer, or, when it has none, every SpriteRenderer found
    /// among its children.
    /// </summary>
    void SetSpriteRenderer(Color color)
    {
        if (cureentObj.GetComponent<SpriteRenderer>() != null)
        {
            cureentObj.GetComponent<SpriteRenderer>().color = color;
        }
        else
        {
            var renderers = cureentObj.GetComponentsInChildren<SpriteRenderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].color = color;
            }
        }
    }

    /// <summary>
    /// The tag set here is what SetKindText and SetShapeColor read back later. Normal and Danger
    /// strip any DangerChangeable; only DangerInterval's toggle removes it when switched off.
    /// </summary>
    void SmallKindOnclickEvent(ToggleTempClass btc)
    {
        kindToogles.gameObject.SetActive(false);
        cureentObj = LevelEditorController.Instance.selectedShape.gameObject;
        switch (btc.id)
        {
            case 0:
                if (btc.toggle.isOn)
                {
                    cureentObj.tag = "Untagged";
                    SetShapeColor(commonColor,true);
                    currentKindType = KindType.Normal;
                    kindText.text = KindType.Normal.ToString();
                    if (cureentObj.GetComponent<DangerChangeable>() != null)
                    {
                        Destroy(cureentObj.GetComponent<DangerChangeable>());
                    }
                    KindColors(0);
                }
                break;
            case 1:
                if (btc.toggle.isOn)
                {
                    cureentObj.tag = "Danger";

                    SetShapeColor(dangerColor,true);
                    currentKindType = KindType.Danger;
                    kindText.text = KindType.Danger.ToString();
                    if (cureentObj.GetComponent<DangerChangeable>() != null)
                    {
                        Destroy(cureentObj.GetComponent<DangerChangeable>());
                    }
                    KindColors(1);
                }
                break;
            case 2:
                if (btc.toggle.isOn)
                {

                    // Unity throws on an undefined tag, so "Danger / Ground" must exist in the
                    // project's tag list. The tag is also passed as the panel title.
                    cureentObj.tag = "Danger / Ground";
                    SetShapeColor(dangerColor,true);
                    var component = cureentObj.GetComponent<DangerChangeable>() == null ? cureentObj.AddComponent<DangerChangeable>() : cureentObj.GetComponent<DangerChangeable>();
                    OpenSetShapeValue(component.list, component.type, kindText, cureentObj.tag);
                    currentKindType = KindType.DangerInterval;
                    KindColors(2);
                }
                else
                {
                    Destroy(cureentObj.GetComponent<DangerChangeable>());
                }
                break;
        }

    }


    /// <summary>
    /// Shows the value panel and hands it the component's list, its type string, the label to
    /// update and a title.
    /// </summary>
    void OpenSetShapeValue( List<float> list,string type ,Text text,string title)
    {
        ValueSettingPanel.SetActive(true);
        ValueSettingPanel.GetComponent<SliderSetting>().Init(list, type,  text,  title);
    }

    /// <summary>
    /// Instantiates the CustomLine prefab from Resources as a "MoveTrack" child of the shape and
    /// ensures it has a LineRenderer and a CircleCollider2D. It registers the line in
    /// SaveDateCtrl's map and seeds CustomTranslate with both ends.
    /// </summary>
    void SetMoveLineRenderer()
    {
        var path = Resources.Load<GameObject>("Prefabs/CustomLine");

        var obj = Instantiate(path);
        obj.name = "MoveTrack";
        var line = obj.GetComponent<LineRenderer>() == null ? obj.AddComponent<LineRenderer>() : obj.GetComponent<LineRenderer>();
        var circleCollider2D = obj.GetComponent<CircleCollider2D>() == null ? obj.AddComponent<CircleCollider2D>() : obj.GetComponent<CircleCollider2D>();
        obj.transform.SetParent(cureentObj.transform);
        // When the shape sits in the top third of the screen, the handle goes lineHeight below it,
        // otherwise above; at a screen height of 900 the cutoff is y 594.
        if (Camera.main.WorldToScreenPoint(cureentObj.transform.position).y >= Screen.height * 0.66f)
        {
            obj.transform.position = cureentObj.transform.position - Vector3.up * lineHeight;
        }
        else
        {
            obj.transform.position = cureentObj.transform.position + Vector3.up * lineHeight;
        }
        // Dictionary.Add throws on a duplicate key; the Move branch calls this only when the shape
        // has no entry.
        Singleton<SaveDateCtrl>.Instance.shapeLineDic.Add(cureentObj, line);
        // Point 0 is the shape and point 1 the handle, both with z set to 0.
        line.SetPositions(new Vector3[] { new Vector3(cureentObj.transform.position.x, cureentObj.transform.position.y), (Vector2)obj.transform.position });
        var component = cureentObj.GetComponent<CustomTranslate>() == null ? cureentObj.AddComponent<CustomTranslate>() : cureentObj.GetComponent<CustomTranslate>();
        component.start = cureentObj.transform.position;
        component.end = obj.transform.position;
    }

    /// <summary>
    /// Moves the highlight to the mode toggle at index, restoring the previous holder first; the
    /// first call has none to restore.
    /// </summary>
    void ModeColors(int index)
    {
        if (ModeHlightImage != null)
        {
            ModeHlightImage.sprite = normalColor;
        }
        var image = modeToogles.GetChild(index).GetComponent<Image>();
        image.sprite = highlightSprite;
        ModeHlightImage = image;
    }

    /// <summary>
    /// Same as ModeColors, for the kind list.
    /// </summary>
    void KindColors(int index)
    {
        if (kindHighImage != null)
        {
            kindHighImage.sprite = normalColor;
        }
        var image = kindToogles.GetChild(index).GetComponent<Image>();
        image.sprite = highlightSprite;
        kindHighImage = image;
    }

    /// <summary>
    /// Static and Dynamic map straight to labels. A Kinematic body reads as Move if it has
    /// CustomTranslate, else Rotate if it has RotateAnimation, with that component's speedLevel
    /// appended, as in "Move 2". A Kinematic body with neither keeps the old label. The value panel
    /// is always hidden.
    /// </summary>
    void SetModeText()
    {
        var rigidBody = cureentObj.GetComponent<Rigidbody2D>();
        switch (rigidBody.bodyType)
        {
            case RigidbodyType2D.Static:
                modeText.text = ModeType.Static.ToString();
                ModeColors(0);
                SetToggleIsOn(modeToogles, 0);
                break;

            case RigidbodyType2D.Dynamic:
                modeText.text = ModeType.Gravity.ToString();
                ModeColors(1);
                SetToggleIsOn(modeToogles, 1);
                break;
            case RigidbodyType2D.Kinematic:
                if (cureentObj.GetComponent<CustomTranslate>() != null)
                {
                    modeText.text = ModeType.Move.ToString() + " " + cureentObj.GetComponent<CustomTranslate>().speedLevel;
                    ModeColors(2);
                    SetToggleIsOn(modeToogles, 2);
                }
                else if (cureentObj.GetComponent<RotateAnimation>() != null)
                {
                    modeText.text = ModeType.Rotate.ToString() + " " + cureentObj.GetComponent<RotateAnimation>().speedLevel;
                    ModeColors(3);
                    SetToggleIsOn(modeToogles, 3);
                }
                break;
        }
        ValueSettingPanel.SetActive(false);
    }

    /// <summary>
    /// Includes inactive toggles, since the list may be hidden. The end state has only the toggle
    /// at index on.
    /// </summary>
    void SetToggleIsOn(Transform tran, int index)
    {
        var toggles = tran.GetComponentsInChildren<Toggle>(true);
        for (int i = 0; i < toggles.Length; i++)
        {
            toggles[index].isOn = true;
            if (i != index)
            {
                toggles[i].isOn = false;
            }
        }
    }

    /// <summary>
    /// Untagged shows Normal and Danger shows Danger. A DangerChangeable then overrides either,
    /// showing DangerInterval plus its speedLevel. Any other tag without that component keeps the
    /// old label.
    /// </summary>
    void SetKindText()
    {
        switch (cureentObj.tag)
        {
            case "Untagged":
                kindText.text = KindType.Normal.ToString();
                KindColors(0);
                SetToggleIsOn(kindToogles, 0);
                break;
            case "Danger":
                kindText.text = KindType.Danger.ToString();
                KindColors(1);
                SetToggleIsOn(kindToogles, 1);
                break;
        }
        if (cureentObj.GetComponent<DangerChangeable>() != null)
        {
            kindText.text = KindType.DangerInterval.ToString() + " " + cureentObj.GetComponent<DangerChangeable>().speedLevel;
            KindColors(2);
            SetToggleIsOn(kindToogles, 2);
        }
        ValueSettingPanel.SetActive(false);
    }

    /// <summary>
    /// Static, rotate and common colours share one hex value.
    /// </summary>
    void ColorConfig()
    {
        ColorUtility.TryParseHtmlString("#0CA495", out staticColor);
        ColorUtility.TryParseHtmlString("#F6B37F", out gravityColor);
        ColorUtility.TryParseHtmlString("#89C4BB", out moveColor);
        ColorUtility.TryParseHtmlString("#0CA495", out rotateColor);
        ColorUtility.TryParseHtmlString("#0CA495", out commonColor);
        ColorUtility.TryParseHtmlString("#FD6D43", out dangerColor);
    }

    /// <summary>
    /// Removes both handlers so SliderCtrl's event stops calling into a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        Singleton<SliderCtrl>.Instance.setButtonText -= SetModeText;
        Singleton<SliderCtrl>.Instance.setButtonText -= SetKindText;
    }
}
