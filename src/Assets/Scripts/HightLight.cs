/*
 * Base class that highlights an object by making sure it has a HighlightableObject and switching
 * it constantly on. Removing destroys that component, so the next Add starts with a fresh one.
 */
using UnityEngine;
//高亮
public class HightLight : MonoBehaviour {

    //添加
    public void AddHightLight()
    {
        HighlightableObject HO = gameObject.GetComponent<HighlightableObject>();
        if (!HO)
        {
            HO = gameObject.AddComponent<HighlightableObject>();
        }
        HO.ConstantOnImmediate();//使用此作为底子，此功能增强对象的外观，突出显示，设置具有无限持续时间的效果。您可以随时重写当前效果- 突出显示，关闭，溶解，炸出效果取决于它们的参数AlphaMask，ForceClosing和持续时间。
    }
    //移除
    public void RemoveHightLight()
    {
        if (gameObject.GetComponent<HighlightableObject>())
        {
            Destroy(gameObject.GetComponent<HighlightableObject>());
        }
    }
}
