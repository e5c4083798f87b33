/*
 * Controller behind the level result dialog: it hides the dialog on Escape unless the spin reward
 * or collection picture dialog is open, reports analytics events, checks whether a guide button
 * should show, and credits gems for newly earned stars. For virtual users it moves on to the next
 * level after two seconds. The level config root is read once at construction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelResultCtrl
{
    readonly LevelResultDialog view;
    LevelConfigRoot root;
    public LevelResultCtrl(LevelResultDialog view)
    {
        this.view = view;
        LevelResultAnimation = new LevelResultAnimation(view, this);
        root = Singleton<SaveDateCtrl>.Instance.ConFigRoot;
    }
    #region Animation
    public LevelResultAnimation LevelResultAnimation { get; set; }

    #endregion

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !MonoSingleton<DialogUtil>.Instance.IsDialogShowing("SpinRewardDialog") && !MonoSingleton<DialogUtil>.Instance.IsDialogShowing("CollectionPicturePanel"))
        {
            view.Hide();
        }
    }

    public void StatisticsLogic(string name, string pageEventName)
    {
        PlatformUtils.ReportEvent(name, pageEventName, UserBehaviour.Instance.LevelName);
        UserBehaviorUtil.TrackUserBehavior(name, pageEventName, true);
    }
    public bool IsShowSpecialGuideButton()
    {
        // True only at idle guide steps 2, 8 or 9.
        if (Singleton<CatIdleModel>.Instance.catIdleData.IdlePlayGuideStep == 2 || Singleton<CatIdleModel>.Instance.catIdleData.IdlePlayGuideStep == 9 || Singleton<CatIdleModel>.Instance.catIdleData.IdlePlayGuideStep == 8)
        {
            return true;
        }
        return false;
    }

    public void SetLevelGem()
    {
        // Only stars beyond the previous best earn gems, so an equal or lower star count returns
        // early.
        if (view.DialogContext.starNum <= view.DialogContext.lastStarNum)
            return;
        int level = Singleton<SaveDateCtrl>.Instance.GetCurrentLevelIndex(UserBehaviour.Instance.UserData.CurrentLevel);
        List<int> gemArr = root.levels.Find(p => p.id == level).diamond_output;
        // Star i pays diamond_output[i - 1]; with starNum 3 and lastStarNum 1, entries 2 and 1 are
        // added.
        for (int i = view.DialogContext.starNum; i >= 1; --i)
        {
            if (i > view.DialogContext.lastStarNum)
            {
                view.LevelGem += gemArr[i - 1];
            }
        }
        // The summed view.LevelGem is added to the stored diamond count.
        Singleton<DiamondSystemModel>.Instance.DiamondSystemdata().DiamondNum += view.LevelGem;

    }

    public void AutoNext()
    {
        if (Singleton<HintHelper>.Instance.IsVirtualUser)
        {
            Timer.Schedule(2f, () =>
            {
                int newLevelTimeLeft = PlatformUtils.GetNewLevelTimeLeft();
                // While the new-level timer still has time left, the cap is
                // GlobalVariables.LevelUpdateNum rather than the total level count.
                int t_UpdateLevelNum = newLevelTimeLeft > 0 ? GlobalVariables.LevelUpdateNum : Singleton<SaveDateCtrl>.Instance.GetTotalLevels();
                UserBehaviour.Instance.UserData.CurrentLevel++;
                // If the incremented level is below the cap, its scene is loaded; otherwise the
                // level list opens.
                if (UserBehaviour.Instance.UserData.CurrentLevel < t_UpdateLevelNum)
                {
                    SceneManager.LoadScene("Level" + Singleton<SaveDateCtrl>.Instance.GetCurrentLevelIndex(UserBehaviour.Instance.UserData.CurrentLevel));
                    view.Hide();
                }
                else
                {
                    SceneNavigator.GotoLevelList(true, true);
                    view.Hide();
                }
            },
           view);
        }
    }
}
