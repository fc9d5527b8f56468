//屏幕中心的图标
public enum CENTER_TYPE
{
    /// <summary>
    /// Order matters: UICtrl shows the center child whose index equals this value.
    /// </summary>
    Point,
    Hand,
    PutdownTabel,
    TakeinContainer,
    Seasoning,
    Liquid,
    Knief,
    OpenDoor,
    CloseDoor,
    Trash,
    Switch
}
