/*
 * Cookware variant of Sell: it loads from Resources/Ware, sets the item layer on the first child's
 * Container and returns that child, not the spawned root.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 出售炊具
/// </summary>
public class SellWare : Sell
{
    public override GameObject BuyItem()
    {
        GameObject prefab = Instantiate(Resources.Load<GameObject>("Ware/" + path));
        prefab.transform.GetChild(0).GetComponent<Container>().layer=LayerMask.NameToLayer("item");
        prefab.transform.position = transform.position + new Vector3(0, 1f, 0);
        return prefab.transform.GetChild(0).gameObject;

    }

}
