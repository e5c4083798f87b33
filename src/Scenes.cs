/// <summary>
/// Names two scenes, main menu and level select, with MainMenuScene as zero.
/// </summary>
public enum Scenes {
    MainMenuScene,
    LevelSelectScene,
}
