/*
 * Drives the editor toolbar: the Edit, Play, Reset and Return buttons switch LevelEditorController
 * between Edit and Play, highlight the active button and set which buttons respond. Time.timeScale
 * is set to 0 when either mode is entered; in play the TimeScaleCtrl coroutine waits for a finger
 * to lift outside the UI, then sets it to 1 and dispatches WAKE_UP_GAME. Entering play saves the
 * shapes under emptyObject and dispatches Init. Entering edit or resetting destroys those shapes
 * and their lines and reloads them from "level0.json". The EnterEdit and EditorReset events reach
 * the same paths through listeners added in Start and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Reg;

public class PlayHUD: MonoBehaviour
{
    [SerializeField]
    private Button returnBtn;
    [SerializeField]
    private Button editBtn;
    [SerializeField]
    private Button playBtn;
    [SerializeField]
    private Button resetBtn;
    [SerializeField]
    private GameObject emptyObject;
    [SerializeField]
    private Transform GameCtrlObject;
    private object root;

    /// <summary>
    /// The button showing highlightSprite; ChangeButtonShow moves the highlight to another button.
    /// </summary>
    private Button currentButton;
    [SerializeField]
    private Sprite highlightSprite;
    [SerializeField]
    private Sprite normalSprite;

    void Start()
    {
        returnBtn.onClick.AddListener(ReturnEventClick);
        editBtn.onClick.AddListener(EditEventClick);
        playBtn.onClick.AddListener(PlayEventClick);
        resetBtn.onClick.AddListener(ResetEventClick);

        editBtn.image.sprite = highlightSprite;
        currentButton = editBtn;

        // The scene starts in edit mode with time frozen.
        Time.timeScale = 0;
        // Edit is highlighted and disabled, Play enabled, Reset disabled.
        ChangeButtonShow(editBtn, false, false);

        Singleton<SaveDateCtrl>.Instance.ReadPrefabsType();

        EventDispatcher.AddEventListener<AppEvent>(AppEventType.EnterEdit, OnEditModeEntered);
        EventDispatcher.AddEventListener<AppEvent>(AppEventType.EditorReset, OnButtonRetryClicked);
    }


    private void ReturnEventClick()
    {
        // Clears the selection and hides its outline before OverLineScr handles BackOver.
        if(LevelEditorController.Instance.selectedShape)
        {
            LevelEditorController.Instance.selectedShape.outline.SetActive(false);
            LevelEditorController.Instance.selectedShape = null;
        }
        MonoSingleton<OverLineScr>.Instance.Over(OverLineScr.EOverType.BackOver);
    }

    private void EditEventClick()
    {
        // runType and the button states update even on a repeated click; the state change below
        // runs only on an actual switch from Play.
        MonoSingleton<OverLineScr>.Instance.runType = OverLineScr.RunType.Edit;
        LevelEditorController.Instance.SetEditPanelActive(true);
        ChangeButtonShow(editBtn, false, false);
        if(LevelEditorController.Instance.currentState == StateType.Edit)
        {
            return;
        }

        LevelEditorController.Instance.currentState = StateType.Edit;
        // Reset ends in Playing, which activates GameCtrlObject, so Pause must follow to turn it
        // off again for editing.
        Reset();

        Time.timeScale = 0;
        // A coroutine started by name can only be stopped by name, and clearing isRuning lets the
        // next Play start it again.
        StopCoroutine("TimeScaleCtrl");
        isRuning = false;
        Pause();

        ShowLine();
    }

    private void PlayEventClick()
    {
        MonoSingleton<OverLineScr>.Instance.runType = OverLineScr.RunType.Play;
        MonoSingleton<ScreenShot>.Instance.Shot();
        LevelEditorController.Instance.SetEditPanelActive(false);
        ChangeButtonShow(playBtn, true, true);
        if(LevelEditorController.Instance.currentState == StateType.Play)
        {
            return;
        }

        LevelEditorController.Instance.currentState = StateType.Play;
        // Time stays frozen until TimeScaleCtrl sees a qualifying touch; isRuning prevents a
        // second copy.
        Time.timeScale = 0;
        if (!isRuning)
            StartCoroutine("TimeScaleCtrl");
        Playing();

        // The current layout is stored each time play starts, before Init is dispatched.
        Singleton<SaveDateCtrl>.Instance.SaveDate(emptyObject.transform);
        EventDispatcher.DispatchEvent(AppEventType.Init);
        NotShowLine();


    }

    /// <summary>
    /// Rebuilds the level while staying in play, freezes time and waits for a touch again; lines
    /// stay hidden.
    /// </summary>
    private void ResetEventClick()
    {
        Reset();
        Time.timeScale = 0;
        if (!isRuning)
            StartCoroutine("TimeScaleCtrl");
        NotShowLine();
        EventDispatcher.DispatchEvent(AppEventType.Init);
    }

    /// <summary>
    /// Callers in edit mode must call Pause afterwards, because Playing activates GameCtrlObject.
    /// </summary>
    public void Reset()
    {
        ShapeClear();
        Singleton<SaveDateCtrl>.Instance.ReadDate(emptyObject.transform, "level0.json", false);
        Playing();
    }

    private void ShapeClear()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink inside this
        // loop and every index stays valid.
        for(int i = 0; i < emptyObject.transform.childCount; i++)
        {
            Destroy(emptyObject.transform.GetChild(i).gameObject);
        }
        for(int i = 0; i < Singleton<SaveDateCtrl>.Instance.LineList.Count; i++)
        {
            Destroy(Singleton<SaveDateCtrl>.Instance.LineList[i]);
        }
        // Emptied so ShowLine and NotShowLine no longer reach destroyed renderers.
        Singleton<SaveDateCtrl>.Instance.shapeLineDic.Clear();
    }

    /// <summary>
    /// yield return null waits one frame regardless of timeScale, so this polling keeps running
    /// while time is 0.
    /// </summary>
    IEnumerator TimeScaleCtrl()
    {
        isRuning = true;
        while(true)
        {
            yield return null;
            if(Input.touches.Length > 0)
            {
                foreach(Touch touch in Input.touches)
                {
                    // Only a touch that ended or was cancelled away from UI elements starts time,
                    // so tapping the toolbar buttons does not.
                    if((Input.GetTouch(touch.fingerId).phase == TouchPhase.Ended ||
                        Input.GetTouch(touch.fingerId).phase == TouchPhase.Canceled) && !EventSystem.current.IsPointerOverGameObject(touch.fingerId))
                    {
                        Time.timeScale = 1;
                        EventDispatcher.DispatchEvent(AppEventType.WAKE_UP_GAME);
                        Debug.Log("finger id is: " + touch.fingerId);
                        StopCoroutine("TimeScaleCtrl");
                        isRuning = false;
                    }

                }
            }
        }
    }

    /// <summary>
    /// True while TimeScaleCtrl is waiting for a touch.
    /// </summary>
    private bool isRuning;

    /// <summary>
    /// Example: Play calls this with (playBtn, true, true), enabling Edit and Reset and disabling
    /// Play; a disabled Button component ignores clicks.
    /// </summary>
    private void ChangeButtonShow(Button button, bool isEdit, bool isReset)
    {
        if(currentButton != null)
        {
            currentButton.image.sprite = normalSprite;
        }

        currentButton = button;
        button.image.sprite = highlightSprite;

        editBtn.enabled = isEdit;
        playBtn.enabled = !isEdit;
        resetBtn.enabled = isReset;
    }

    /// <summary>
    /// The null check skips generated shapes that have already been destroyed.
    /// </summary>
    private void Playing()
    {
        GameCtrlObject.gameObject.SetActive(true);
        foreach(ShapeController item in LevelEditorController.Instance.generatedShapes)
        {
            if(item != null)
            {
                item.DestroyAllChildren();
            }
        }
    }

    private void Pause()
    {
        GameCtrlObject.gameObject.SetActive(false);
    }

    private void NotShowLine()
    {
        foreach(LineRenderer lr in Singleton<SaveDateCtrl>.Instance.shapeLineDic.Values)
        {
            lr.gameObject.SetActive(false);
        }
    }

    private void ShowLine()
    {
        foreach(LineRenderer lr in Singleton<SaveDateCtrl>.Instance.shapeLineDic.Values)
        {
            lr.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Unlike ResetEventClick, this does not start TimeScaleCtrl.
    /// </summary>
    public void OnButtonRetryClicked(AppEvent appEvent)
    {
        Reset();
        Time.timeScale = 0;
    }

    /// <summary>
    /// Same steps as EditEventClick except that runType is not set.
    /// </summary>
    private void OnEditModeEntered(AppEvent appEvent)
    {
        LevelEditorController.Instance.SetEditPanelActive(true);
        ChangeButtonShow(editBtn, false, false);
        if(LevelEditorController.Instance.currentState == StateType.Edit)
        {
            return;
        }

        LevelEditorController.Instance.currentState = StateType.Edit;
        Reset();

        Time.timeScale = 0;
        StopCoroutine("TimeScaleCtrl");
        isRuning = false;
        Pause();

        ShowLine();
    }

    void OnDestroy()
    {
        EventDispatcher.RemoveEventListener<AppEvent>(AppEventType.EnterEdit, OnEditModeEntered);
        EventDispatcher.RemoveEventListener<AppEvent>(AppEventType.EditorReset, OnButtonRetryClicked);
    }
}
