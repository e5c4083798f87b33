/*
 * Runs the level editor scene: it loads a new or saved level, slides the palette, the show-palette
 * button and the util panel in and out with short DOTween moves, and turns drags and touches into
 * editing actions. A drag that starts in the bottom palette strip marks a generation. Once the
 * pointer rises above selectorHeight, the item's prefab is instantiated with a ShapeController and
 * follows the pointer until the drag ends, which reopens the palette. While the palette is open,
 * the same drag motion scrolls the open tab panel and snaps it back past its edges. Update handles
 * touch taps on empty board space and one-finger camera panning, in Edit state only.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.EventSystems;

public partial class LevelEditorController : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField]
    private RectTransform screenRect;

    public RectTransform editPanel;

    [SerializeField]
    private RectTransform btnShowSelectorRect;

    [SerializeField]
    private RectTransform shapeSelectorRect;

    [SerializeField]
    private RectTransform selectorScrollRect;

    [SerializeField]
    private RectTransform utilPanel;

    [SerializeField]
    private RectTransform binImage;

    /// <summary>
    /// Shapes created by dragging from the palette; CheckDelete removes entries from it, and Awake
    /// resets it to an empty list.
    /// </summary>
    [SerializeField]
    public List<ShapeController> generatedShapes;//记录生成在棋盘上的道具

    /// <summary>
    /// Maps a shape name to the names of the FunctionNode children to show for it; filled in by
    /// InitShapeFunctionConfig.
    /// </summary>
    private Dictionary<string, List<string>> shapeFunctionConfig;//记录道具功能配置

    public ShapeController selectedShape;

    private ShapeSelectorItem currentCreatingShape;

    public Transform shapeRoot;

    private ShapeController generatedShape;

    /// <summary>
    /// Set when a drag starts inside the palette strip; OnDrag ignores any drag that did not set
    /// it.
    /// </summary>
    private bool isGenerating;//正在生成道具

    /// <summary>
    /// Set once the first instance is made during a drag, so later OnDrag calls move that instance
    /// instead of creating another.
    /// </summary>
    private bool isCreated;//道具已生成

    [SerializeField]
    private RectTransform ModeNode;

    [SerializeField]
    private RectTransform FunctionNode;

    public StateType currentState;

    private bool isDraggingCamera;

    private Vector3 currentMousePos;

    /// <summary>
    /// Assigned in Awake, so Instance is null before then.
    /// </summary>
    private static LevelEditorController instance;
    public static LevelEditorController Instance { get => instance; }

    public ShapeSelectorItemConfig[][] shapesConfig;
    /// <summary>
    /// 加载默认开局场景
    /// </summary>
    private void InitEditPanelConroller()
    {
        //Hide UtilPanel
        utilPanel.gameObject.SetActive(false);
        // A new level gets a default ball and target. Otherwise a path of the form
        // type/levelN.json is built from the chosen level and read under shapeRoot; for example,
        // chooseId 3 gives level3.json in the type's folder.
        if (ScenceCtrl.Instance.newLevel)
        {
            CreateDefaultEditorResources();
        }
        else
        {
            string fileName = ScenceCtrl.Instance.eLevelType.ToString() + "/" + "level" + ScenceCtrl.Instance.chooseId + ".json";
            SaveDateCtrl.Instance.ReadDate(shapeRoot, fileName);
        }
    }
    //Make Editor Fast
    private void CreateDefaultEditorResources()
    {
        string prefabPath = "Prefabs/Base/" + "Ball";
        string targetPath = "Prefabs/Base/" + "Target";
        GameObject ball = Resources.Load<GameObject>(prefabPath);
        GameObject freshBall = Instantiate(ball);
        Ball ballc = ball.GetComponent<Ball>();
        ShapeController ballController = freshBall.AddComponent<ShapeController>();
        // outlinePrefab points to the prefab asset, not to the new instance, and the same holds
        // for the target below.
        ballController.outlinePrefab = ball;

        GameObject targetPrefab = Resources.Load<GameObject>(targetPath);
        GameObject freshTarget = Instantiate(targetPrefab);
        Targeter target = targetPrefab.GetComponent<Targeter>();
        ShapeController targetController = freshTarget.AddComponent<ShapeController>();
        targetController.outlinePrefab = targetPrefab;

        // Ball and target start at the same height, mirrored on x.
        Vector3 ballPos = new Vector3(-3f, 3f, 0);
        Vector3 targetPos = new Vector3(3f, 3f, 0);

        freshBall.transform.SetParent(shapeRoot);
        freshTarget.transform.SetParent(shapeRoot);
        freshBall.transform.position = ballPos;
        freshTarget.transform.position = targetPos;
    }

    /// <summary>
    /// 将要拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // A drag can pick an item only in Edit state and only while the palette is open.
        if (currentState != StateType.Edit || !shapeSelectorRect.gameObject.activeSelf)
            return;

        // The item under the pointer is kept for OnDrag. A drag starting in the strip below
        // selectorHeight sets isGenerating even when no item is hit, so it can still scroll the
        // panel.
        ShapeSelectorItem shapeSelected = CheckIfOnShapes(eventData.position);
        //启动生成道具
        if (eventData.position.y <= selectorHeight)
            isGenerating = true;

        //检查位置是否在shapeitem上( 第一个拖动的是shapeitem 吗)
        if (shapeSelected != null)
            currentCreatingShape = shapeSelected;
    }

    /// <summary>
    /// 拖拽中
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (currentState != StateType.Edit)
            return;
        if (!isGenerating)
            return;
        // While the palette is open, every drag delta also scrolls the open tab.
        if (shapeSelectorRect.gameObject.activeSelf)
            OnScrollDrag(eventData);

        //世界坐标
        Vector2 worldPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(screenRect, eventData.position, Camera.main, out worldPos);
        Vector3 cameraToWorldPos = Camera.main.ScreenToWorldPoint(eventData.position);
        //第一次实例化道具
        if (!isCreated)
        {
            // Nothing is created until the pointer leaves the palette strip, so a sideways drag
            // inside the strip only scrolls.
            if (eventData.position.y >= selectorHeight)
            {
                if (currentCreatingShape != null)
                {
                    if (selectedShape != null && selectedShape.outline != null)
                        selectedShape.outline.SetActive(false);
                    selectedShape = Instantiate(currentCreatingShape.shapePrefab).AddComponent<ShapeController>();
                    selectedShape.outlinePrefab = currentCreatingShape.shapePrefab;
                    generatedShapes.Add(selectedShape);
                    selectedShape.transform.position = new Vector3(cameraToWorldPos.x, cameraToWorldPos.y, 0);
                    // The GameObject is named after the config entry, and both
                    // UpdateShapeWithConfig and the function lookup in ShowUtilPanel match on this
                    // name.
                    selectedShape.gameObject.name = currentCreatingShape.name;
                    selectedShape.isInitializing = true;

                    selectedShape.transform.SetParent(shapeRoot);
                    isCreated = true;
                    //UI控制
                    HideButtonSelector();
                    HideShapeSelector();
                    HideUtilPanel();
                }
            }
        }
        else//拖动已生成的道具
        {
            selectedShape.transform.position = new Vector3(cameraToWorldPos.x, cameraToWorldPos.y, 0);
        }
    }

    private void OnScrollDrag(PointerEventData eventData)
    {
        Vector2 currentPos = tabPanels[currentTabIndex].anchoredPosition;
        // When the panel is more than 300 units past an edge, the running tween is stopped instead
        // of adding motion. The left limit is x=300, and the right limit is the scroll width minus
        // the panel width minus 300; for example, a 1000-wide area with a 2000-wide panel gives
        // -1300.
        if (currentPos.x >= 300 || currentPos.x <= selectorScrollRect.rect.width - tabPanels[currentTabIndex].rect.width - 300)
        {
            DOTween.Kill(tabPanels[currentTabIndex]);
        }
        else
        {
            // Each drag delta is multiplied by five and eased over 0.3 s. The tween's target is
            // the RectTransform, which is why DOTween.Kill on that RectTransform stops it.
            tabPanels[currentTabIndex].DOAnchorPosX(currentPos.x + eventData.delta.x * 5, 0.3f)
                .OnUpdate(() =>
                {
                    CheckIfScrollingReachBoundary(tabPanels[currentTabIndex]);
                })
                .OnComplete(() =>
                {
                    CheckIfScrollEndReachBoundary(tabPanels[currentTabIndex]);
                });
        }
    }

    private void CheckIfScrollingReachBoundary(RectTransform scroll)
    {
        // While the tween runs, an overshoot beyond the 300-unit margin is pulled back to the
        // matching edge at once.
        if (scroll.anchoredPosition.x >= 300)
        {
            DOTween.Kill(scroll);
            scroll.DOAnchorPosX(0, 0.15f);
        }
        else if (scroll.anchoredPosition.x < selectorScrollRect.rect.width - scroll.rect.width - 300)
        {
            DOTween.Kill(scroll);
            scroll.DOAnchorPosX(selectorScrollRect.rect.width - scroll.rect.width, 0.2f);
        }
    }

    private void CheckIfScrollEndReachBoundary(RectTransform scroll)
    {
        // Once motion ends, any position past the exact edges is pulled back with no margin. An x
        // above 0 returns to 0, and an x below the scroll width minus the panel width returns
        // there, which lines up the panel's right end with the scroll area's.
        if (scroll.anchoredPosition.x >= 0)
        {
            DOTween.Kill(scroll);
            scroll.DOAnchorPosX(0, 0.15f);
        }
        else if (scroll.anchoredPosition.x < selectorScrollRect.rect.width - scroll.rect.width)
        {
            DOTween.Kill(scroll);
            scroll.DOAnchorPosX(selectorScrollRect.rect.width - scroll.rect.width, 0.2f);
        }
    }

    /// <summary>
    /// Screen-pixel height of the bottom palette strip, also used as the distance the palette
    /// slides down when it hides.
    /// </summary>
    float selectorHeight = 350f;

    /// <summary>
    /// 结束拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (currentState != StateType.Edit)
            return;
        // Runs on every drag end in Edit state, settling the open tab inside its bounds.
        CheckIfScrollEndReachBoundary(tabPanels[currentTabIndex]);
        if (isGenerating)
        {
            // Resets the drag state so the next drag must start from the palette again.
            isGenerating = false;
            isCreated = false;
            currentCreatingShape = null;
            ShowShapeSelector();
        }
    }
    //点击棋盘没有在任何形状上，隐藏UtilPanel，取消外框
    private void ProcessClick(int fingerId)
    {
        //点击空白区域关闭Util
        if (!EventSystem.current.IsPointerOverGameObject(fingerId) &&
            !CheckIfOnGeneratedShapes(Input.mousePosition) &&
            utilPanel.gameObject.activeSelf)
        {
            // A tap on empty board while the util panel is open closes it and the palette, brings
            // the show-palette button back, and hides the selected shape's outline.
            ShowButtonSelector();
            HideUtilPanel();
            HideShapeSelector();
            if (selectedShape != null)
            {
                if (selectedShape.outline != null)
                {
                    Debug.Log("selectedShape canceled.");
                    selectedShape.outline.SetActive(false);
                    // The selection is cleared only when the shape has an outline object.
                    selectedShape = null;
                }
            }
        }
        else if (Input.mousePosition.y > selectorHeight && shapeSelectorRect.gameObject.activeSelf && !EventSystem.current.IsPointerOverGameObject(0))
        {
            // A tap above the palette strip that is not on any UI element closes an open palette.
            HideShapeSelector();
            ShowButtonSelector();
        }

        //点击画布空白取消Item的外框
        if (!shapeSelectorRect.gameObject.activeSelf &&
            !utilPanel.gameObject.activeSelf &&
            !btnShowSelectorRect.gameObject.activeSelf &&
             !CheckIfOnGeneratedShapes(Input.mousePosition))
        {
            // When every panel and the button are hidden, a tap on empty board brings the button
            // back.
            ShowButtonSelector();
            if (selectedShape != null)
            {
                if (selectedShape.outline != null)
                {
                    selectedShape.outline.SetActive(false);
                    selectedShape = null;
                }
            }
        }
    }

    //检测射线是否碰撞物体
    private bool CheckIfOnGeneratedShapes(Vector2 point)
    {
        // Any 2D collider hit along the camera ray counts as being on a shape.
        Ray ray = Camera.main.ScreenPointToRay(point);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

        if (hit.collider != null)
            return true;
        return false;
    }

    //检测点是否在范围内
    private bool CheckIfInBound(Vector2 point, Vector2 pos, Vector2 size)
    {
        // Bounds are center-based and inclusive. For example, pos (0,0) with size (100,40) accepts
        // x from -50 to 50 and y from -20 to 20.
        if (point.x <= pos.x + size.x / 2 &&
                   point.x >= pos.x - size.x / 2 &&
                   point.y <= pos.y + size.y / 2 &&
                   point.y >= pos.y - size.y / 2)
            return true;
        return false;
    }
    //检测是否触摸垃圾桶
    public void CheckOnBin(Vector2 shapePos)
    {
        Vector2 worldPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(utilPanel, shapePos, Camera.main, out worldPos);
        //worldPos移动量 世界坐标
        Vector2 worldPosWithOffset = new Vector2(binImage.anchoredPosition.x, binImage.anchoredPosition.y + utilPanel.sizeDelta.y / 2);

        if (CheckIfInBound(worldPos, worldPosWithOffset, binImage.sizeDelta))
        {
            // The bin grows to 1.2 once, and its scale resets only when the point leaves it.
            if (binImage.localScale == Vector3.one)
                binImage.localScale = new Vector3(1.2f, 1.2f);
        }
        else
        {
            binImage.localScale = Vector3.one;
        }
    }

    //判断是否删除道具
    public void CheckDelete(Vector3 pos, ShapeController shape)
    {
        Vector2 worldPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(utilPanel, pos, Camera.main, out worldPos);
        Vector2 worldPosWithOffset = new Vector2(binImage.anchoredPosition.x, binImage.anchoredPosition.y + utilPanel.sizeDelta.y / 2);

        if (CheckIfInBound(worldPos, worldPosWithOffset, binImage.sizeDelta))
        {
            binImage.localScale = Vector3.one;
            if (generatedShapes.Contains(selectedShape))
            {
                generatedShapes.Remove(selectedShape);
            }
            Destroy(shape.gameObject);
            HideUtilPanel();
            ShowButtonSelector();
        }
    }

    #region SetEditPanelActive
    /// <summary>
    /// 设置编辑场景UI是否显示
    /// </summary>
    /// <param name="active"></param>
    public void SetEditPanelActive(bool active)
    {
        if (active)
        {
            editPanel.gameObject.SetActive(true);
            HideUtilPanel();
            HideShapeSelector();
            ShowButtonSelector();
        }
        else
        {
            editPanel.gameObject.SetActive(false);
        }
    }
    #endregion


    #region UI elements

    public void ShowButtonSelector()
    {
        btnShowSelectorRect.gameObject.SetActive(true);
        btnShowSelectorRect.DOAnchorPosX(0, 0.1f);
    }

    public void HideButtonSelector()
    {
        btnShowSelectorRect.DOAnchorPosX(-128, 0.1f)
            .OnComplete(() => btnShowSelectorRect.gameObject.SetActive(false));
    }

    public void ShowShapeSelector()
    {
        shapeSelectorRect.gameObject.SetActive(true);
        shapeSelectorRect.DOAnchorPosY(0, 0.1f);
    }

    public void HideShapeSelector()
    {
        shapeSelectorRect.DOAnchorPosY(-selectorHeight, 0.1f).OnComplete(() =>
        shapeSelectorRect.gameObject.SetActive(false));
    }

    public void ShowUtilPanel()
    {
        if (selectedShape != null)
        {
            List<string> funcList;
            // Shapes with a function list show only the listed FunctionNode children and hide
            // ModeNode, while all other shapes show ModeNode instead.
            bool containsBoolean = shapeFunctionConfig.TryGetValue(selectedShape.name, out funcList);
            // All children are hidden first, so entries shown for a previously selected shape do
            // not stay visible.
            for (int i = 0; i < FunctionNode.childCount; i++)
            {
                FunctionNode.GetChild(i).gameObject.SetActive(false);
            }
            if (containsBoolean)
            {
                FunctionNode.gameObject.SetActive(true);
                ModeNode.gameObject.SetActive(false);
                foreach (string s in funcList)
                {
                    FunctionNode.Find(s).gameObject.SetActive(true);
                }
            }
            else
            {
                FunctionNode.gameObject.SetActive(false);
                ModeNode.gameObject.SetActive(true);
            }
        }
        // The panel opens even with no selection, and in that case the node states stay as they
        // were.
        utilPanel.gameObject.SetActive(true);
        utilPanel.DOAnchorPosY(0, 0.1f);
    }

    public void HideUtilPanel()
    {
        // Slides down 350 units, the same value as selectorHeight, then deactivates when the tween
        // completes.
        utilPanel.DOAnchorPosY(-350, 0.1f).OnComplete(() => utilPanel.gameObject.SetActive(false));
    }
    #endregion
    void Awake()
    {
        instance = this;
        // Configs load in Awake so Start can build the tab arrays from them.
        InitConfig();
        InitShapeFunctionConfig();
        generatedShapes = new List<ShapeController>();
        Application.targetFrameRate = 60;
    }


    //Init Level Function In Editor
    private void InitShapeFunctionConfig()
    {
        shapeFunctionConfig = new Dictionary<string, List<string>>();
        TextAsset ta = Resources.Load<TextAsset>("SerializableFile/" + "ShapeFunctionConfig");
        // Each non-empty line has the form name = func1,func2. The name is trimmed at its end and
        // the list at its start, then split on commas with no further trimming; for example,
        // "Board = Move,Rotate" maps Board to Move and Rotate. A repeated name makes
        // Dictionary.Add throw.
        string[] configString = ta.text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string line in configString)
        {
            string boardName = line.Split('=')[0].TrimEnd(' ');
            List<string> funcToBoard = new List<string>();
            string[] funcs = line.Split('=')[1].TrimStart(' ').Split(',');
            foreach (string func in funcs)
            {
                funcToBoard.Add(func);
            }
            shapeFunctionConfig.Add(boardName, funcToBoard);
        }
    }

    void Start()
    {
        // Edit state is set before the palette is built and the level is loaded.
        currentState = StateType.Edit;
        InitShapeSelectorController();
        InitEditPanelConroller();
    }

    void Update()
    {
        //处理点击空白
        if (currentState == StateType.Edit)
        {
            DragCamera();
            int fingerId = 0;
            // Only a single-touch Began phase is treated as a tap.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    ProcessClick(fingerId);
                }
            }
        }
    }

    /// <summary>
    /// 控制画布拖动
    /// </summary>
    private void DragCamera()
    {
        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Began)
                //检测射线没有碰撞物体时允许控制镜头
                if (!CheckIfOnGeneratedShapes(Input.GetTouch(0).position))
                {
                    // Panning starts only on a touch that misses every shape, and, while the
                    // palette is open, only above the strip.
                    if (!shapeSelectorRect.gameObject.activeSelf || Input.GetTouch(0).position.y > selectorHeight)
                    {
                        Debug.Log("start drag camera.");
                        isDraggingCamera = true;
                        currentMousePos = Input.mousePosition;
                    }
                }
        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Moved && isDraggingCamera)
            {
                // The offset from the last sample is applied along its larger axis only and scaled
                // by unscaled frame time. For example, an offset of (30, 10) at 1/60 s moves the
                // camera 0.5 units on x.
                Vector3 dragPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y) - currentMousePos;

                if (Mathf.Abs(Input.GetTouch(0).position.x - currentMousePos.x)
                        > Mathf.Abs(Input.GetTouch(0).position.y - currentMousePos.y))
                {//水平移动
                    Camera.main.transform.position += new Vector3(dragPos.x, 0) * Time.unscaledDeltaTime;
                    currentMousePos = Input.mousePosition;
                }
                else
                {//垂直移动
                    Camera.main.transform.position += new Vector3(0, dragPos.y) * Time.unscaledDeltaTime;
                    currentMousePos = Input.GetTouch(0).position;
                }
            }
        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Ended && isDraggingCamera)
            {
                // Lifting the finger ends panning until the next touch that qualifies.
                isDraggingCamera = false;
            }
    }
}
