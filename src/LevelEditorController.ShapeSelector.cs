/*
 * Builds the editor's shape palette from a JSON resource. InitConfig parses the resource into
 * shapesConfig, one array of item configs per tab. InitShapeSelectorController then creates one
 * tab button and one horizontally laid-out panel per array, and fills each panel with a
 * ShapeSelectorItem for each config entry. InitConfig must run first, because both the tab count
 * and the panel count come from shapesConfig.Length. Only one panel is active at a time, tracked
 * by currentTabIndex, and drag hit-testing reads that index. Placed shapes can copy their scaling
 * limits back from the same config, matched by name.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public partial class LevelEditorController
{
    //选项卡按钮节点
    [SerializeField]
    private RectTransform tabButtonsNode;
    //选项卡页节点
    [SerializeField]
    private RectTransform tabPanelsNode;

    [SerializeField]
    private Button tabButtonPrefab;

    //全物体配置
    [SerializeField]
    private ShapeSelectorItem shapeSelectorItemPrefab;

    [SerializeField]
    private RectTransform shapeSelectorScrollPrefab;

    public Sprite spriteSelecting;
    public Sprite spriteUnselecting;

    private Button[] tabButtons;
    private RectTransform[] tabPanels;
    /// <summary>
    /// Jagged array indexed [tab][item], parallel to shapesConfig, so shapeSelectorItems[i][j] is
    /// the UI item built from shapesConfig[i][j].
    /// </summary>
    public ShapeSelectorItem[][] shapeSelectorItems;

    /// <summary>
    /// A value of -1 means no tab is open yet, and OnTabButtonClicked uses this to decide whether
    /// there is a previous tab to close.
    /// </summary>
    private int currentTabIndex;

    private void InitShapeSelectorController()
    {
        // Set before the first tab is opened, so OnTabButtonClicked(0) skips the close branch and
        // never indexes the arrays with -1.
        currentTabIndex = -1;
        InitTabButtons();
        InitTabPanels();

        // Panels are created inactive, so tab 0 is opened here to show one panel at start; both
        // tab arrays must already be built.
        OnTabButtonClicked(0);
    }

    private void InitConfig()
    {
        // The JSON root holds a list of groups, each with a list of item configs, and each group
        // becomes one tab.
        ShapeDataRoot root = JsonMapper.ToObject<ShapeDataRoot>(Resources.Load<TextAsset>("Config/" + "ElementConfig").text);
        shapesConfig = new ShapeSelectorItemConfig[root.data.Count][];
        for (int i = 0; i < root.data.Count; i++)
        {
            List<ShapeSelectorItemConfig> shapeSelectorItemConfigList = root.data[i].list;
            shapesConfig[i] = shapeSelectorItemConfigList.ToArray();
        }
    }

    /// <summary>
    /// 初始化选项卡按钮
    /// </summary>
    private void InitTabButtons()
    {
        tabButtons = tabButtonsNode.GetComponentsInChildren<Button>();
        tabButtons = new Button[shapesConfig.Length];//选项卡总数
        for (int i = 0; i < tabButtons.Length; i++)
        {
            // Copied on every pass so each listener captures its own tab index, not the shared
            // loop variable, which would equal the tab count by the time of a click.
            int index = i;

            tabButtons[i] = Instantiate(tabButtonPrefab);
            tabButtons[i].transform.SetParent(tabButtonsNode, false);//设为tabButtonsNode的子项

            Image image = tabButtons[i].transform.Find("TabIcon").GetComponent<Image>();
            // Tab icons are found by 1-based position: tab 0 loads Tab1, tab 1 loads Tab2, and so
            // on.
            image.sprite = Resources.Load<Sprite>("EditorResources/" + "Images/" + "Tab" + (i + 1));

            image.SetNativeSize();

            tabButtons[i].onClick.AddListener(() => OnTabButtonClicked(index));
        }
    }

    private void OnTabButtonClicked(int index)
    {
        // Clicking the tab that is already open does nothing.
        if (currentTabIndex == index)
            return;

        if (currentTabIndex != -1)
        {
            tabButtons[currentTabIndex].image.sprite = spriteUnselecting;
            tabButtons[currentTabIndex].image.SetNativeSize();
            tabPanels[currentTabIndex].gameObject.SetActive(false);
        }

        currentTabIndex = index;
        tabButtons[currentTabIndex].image.sprite = spriteSelecting;
        tabButtons[currentTabIndex].GetComponent<RectTransform>().sizeDelta *= 1.1f;
        tabPanels[currentTabIndex].gameObject.SetActive(true);
    }

    private void InitTabPanels()
    {
        string imagePath = "EditorResources/" + "Images" + "/";
        string prefabPath = "Prefabs/Base/";
        tabPanels = new RectTransform[shapesConfig.Length];
        shapeSelectorItems = new ShapeSelectorItem[tabPanels.Length][];
        for (int i = 0; i < tabPanels.Length; i++)
        {
            // Running panel width, where each item adds its native width plus the layout spacing;
            // for example, three items 100 wide with spacing 20 give 360.
            float width = 0;
            shapeSelectorItems[i] = new ShapeSelectorItem[shapesConfig[i].Length];
            tabPanels[i] = Instantiate(shapeSelectorScrollPrefab);
            var layoutGroup = tabPanels[i].GetComponent<HorizontalLayoutGroup>();
            tabPanels[i].SetParent(tabPanelsNode, false);
            tabPanels[i].gameObject.SetActive(false);

            //加载全物体
            for (int j = 0; j < shapeSelectorItems[i].Length; j++)
            {
                ShapeSelectorItemConfig shapeSelectorItemConfig = shapesConfig[i][j];

                ShapeSelectorItem newItem = Instantiate(shapeSelectorItemPrefab);

                newItem.name = shapeSelectorItemConfig.name;
                newItem.gameObject.name = newItem.name;

                newItem.image = newItem.GetComponent<Image>();
                // The icon sprite and the shape prefab are both loaded by the config name, so each
                // name must match a file under the Images folder and under Prefabs/Base.
                newItem.image.sprite = Resources.Load<Sprite>(imagePath + shapesConfig[i][j].name);

                // Native size is applied before the width is summed below, so the panel width
                // follows the sprite sizes.
                newItem.image.SetNativeSize();//适配大小
                newItem.rect = newItem.GetComponent<RectTransform>();
                newItem.shapePrefab = Resources.Load<GameObject>(prefabPath + shapesConfig[i][j].name);

                newItem.initWidth = (float)shapeSelectorItemConfig.initWidth;
                newItem.initHeight = (float)shapeSelectorItemConfig.initHeight;

                newItem.transform.SetParent(tabPanels[i], false);
                width += newItem.rect.sizeDelta.x + layoutGroup.spacing;
                shapeSelectorItems[i][j] = newItem;
            }

            // Only the width is changed, so the panel is as wide as its items for the scroll
            // bounds used when dragging; the height stays as in the prefab.
            tabPanels[i].sizeDelta = new Vector2(width, tabPanels[i].sizeDelta.y);
        }
    }


    /// <summary>
    /// Check if mouse point is on shapes intensively
    /// </summary>
    /// <param name="mousePos"></param>
    /// <returns></returns>
    public ShapeSelectorItem CheckIfOnShapes(Vector2 mousePos)
    {
        Vector2 worldPos;
        // Converts the screen point into the local space of the open panel, the same space the
        // items' anchoredPosition values use.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(tabPanels[currentTabIndex], mousePos, Camera.main, out worldPos);

        for (int i = 0; i < shapeSelectorItems[currentTabIndex].Length; i++)
        {
            RectTransform rect = shapeSelectorItems[currentTabIndex][i].rect;
            Vector2 worldPosWithOffset = new Vector2(worldPos.x, worldPos.y - selectorScrollRect.sizeDelta.y / 2);
            // The first item whose center-based rectangle holds the offset point is returned; the
            // method returns null when no item holds it.
            if (CheckIfInBound(worldPosWithOffset, rect.anchoredPosition, rect.sizeDelta))
                return shapeSelectorItems[currentTabIndex][i];
        }
        return null;
    }
    /// <summary>
    /// Update Current Shape By Config File 
    /// </summary>
    /// <param name="shape"></param>
    public void UpdateShapeWithConfig(ShapeController shape)
    {
        string shapeName = shape.gameObject.name;
        // Scans every tab for configs whose name equals the shape's GameObject name. If several
        // match, the last one's values stay; if none match, the shape is left unchanged.
        foreach (ShapeSelectorItemConfig[] shapeSelectorItemArr in shapesConfig)
        {
            foreach (ShapeSelectorItemConfig shapeSelectorItemConfig in shapeSelectorItemArr)
            {
                if (shapeSelectorItemConfig.name == shapeName)
                {
                    shape.isAspectRatioFixed = shapeSelectorItemConfig.isAspectRatioFixed;
                    shape.isScaleXFixed = shapeSelectorItemConfig.isScaleXFixed;
                    shape.isScaleYFixed = shapeSelectorItemConfig.isScaleYFixed;
                    shape.minScale = (float)shapeSelectorItemConfig.minScale;
                    shape.maxScale = (float)shapeSelectorItemConfig.maxScale;
                    shape.initWidth = (float)shapeSelectorItemConfig.initWidth;
                    shape.initHeight = (float)shapeSelectorItemConfig.initHeight;
                }
            }
        }
    }
}
