/// <summary>
/// 动作模式枚举
/// </summary>
enum ModeType
{
    /// <summary>
    /// Zero is None, so a default-initialized ModeType means no mode.
    /// </summary>
    None = 0,
    Static = 1,
    Gravity = 2,
    Move = 3,
    Rotate = 4,
}

/// <summary>
/// 操作持续类型枚举
/// </summary>
enum KindType
{
    None = 0,
    Normal = 1,
    Danger = 2,
    DangerInterval = 3,
}

/// <summary> 
/// 游戏状态枚举 
/// </summary> 
public enum StateType
{
    /// <summary>
    /// Implicit values: None is 0, Edit 1, Play 2.
    /// </summary>
    None,
    Edit,
    Play
} 
