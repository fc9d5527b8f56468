//烹饪方式
public enum CookingPattern
{
    Fry,    //煎
    Bake,   //烤
    Stew    //焖
}
