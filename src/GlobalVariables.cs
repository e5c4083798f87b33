/*
 * Holds static state shared across scenes: the current chapter and level, flags for which
 * notification opened the game, hint mode, and numeric settings. Nothing here resets these values,
 * so they persist until the process ends.
 */
using UnityEngine;

public static class GlobalVariables
{
    public static int CurrentChapter;
    public static int CurrentLevel;
    
    public static float CurrentLevelSelectorPosition = 0;
    public static bool IsFromLevelUpdateNotify = false;
    public static bool IsFromHintNotify = false;
    public static bool IsGamePlayNotify = false;
    public static bool IsLoginRewardNotify = false;
    public static bool IsFromBoxNotify = false;
    public static int CurrentTimeLeft = 0;
    public static bool IsHintMode = false;
    public static string PreviousSceneName = string.Empty;
    public static bool WelcomeBackShown = false;
    
    public static int InitialHintNum = 0;
    public static int BuyHintNum = 5;
    public static int LevelUpdateNum = 120;
    public static int BoxSpritelevel = 2;
    public static int BuffDigit = 100;
    /// <summary>
    /// Holds three ascending values, so any index into it must be 0 to 2.
    /// </summary>
    public static int[] GoldAndGemAniArr = new int[] { 5, 20, 80 };
}
