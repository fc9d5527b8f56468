//抽屉的状态
public enum DrawerState
{
    /// <summary>
    /// Open is 0, the value an unset field of this type holds.
    /// </summary>
    Open,
    Close,
    Moving
}
