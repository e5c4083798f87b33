/// <summary> 
/// 事件类型枚举 
/// </summary> 
public enum EventType
{
    /// <summary>
    /// Explicit values keep each member's integer fixed even if members are reordered.
    /// </summary>
    Default = 0,
    SwitchCtrl = 1,
    DrawLineCtrl = 2,
    DoorCtrl = 3,
    AxisCtrl = 4,
    DrawLine = 5,
} 
