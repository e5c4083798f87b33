using Reg;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Knows whether the editor is running a play test, takes it back to edit mode when that run is
/// over, and leaves the editor.
/// </summary>
public class OverLineScr : MonoSingleton<OverLineScr>
{
    public enum RunType
    {
        Edit,
        Play
    }

    public enum EOverType
    {
        BackOver
    }

    public RunType runType;

    private void Start()
    {
        EventDispatcher.AddEventListener<AppEvent>(AppEventType.GAME_OVER, OnGameOver);
    }

    private void OnDestroy()
    {
        EventDispatcher.RemoveEventListener<AppEvent>(AppEventType.GAME_OVER, OnGameOver);
    }

    private void OnGameOver(AppEvent appEvent)
    {
        // Only a play run ends; a GAME_OVER while editing changes nothing.
        if (runType != RunType.Play)
        {
            return;
        }
        runType = RunType.Edit;
        EventDispatcher.DispatchEvent(AppEventType.EnterEdit);
    }

    public void Over(EOverType type)
    {
        if (type == EOverType.BackOver)
        {
            SceneManager.LoadScene(Scenes.LevelSelectScene.ToString());
        }
    }
}
