//容器类型 (锅也是Pan)
public enum ContainerType
{
    Pan,
    FryingPan,
    Bowl,
    Dish
}
