/// <summary>
/// Which level the editor opens: a new one, or the saved level chooseId of type eLevelType.
/// </summary>
public class ScenceCtrl : Singleton<ScenceCtrl>
{
    public bool newLevel = true;
    public ELevelType eLevelType;
    public int chooseId;
}
