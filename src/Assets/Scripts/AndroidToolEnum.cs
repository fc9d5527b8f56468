//广告回调的类型
public enum AndroidToolEnum
{
    /// <summary>
    /// None is 0, the value an unset field of this type holds.
    /// </summary>
    None,
    Greens,
    Skin
}
