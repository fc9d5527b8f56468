/*
 * Describes one shop item by name, price, weight and resource path. BuyItem spawns it from
 * Resources/Food, sets its UnContainer parent to the player's item_par and its layer to item, and
 * places it two units above the stall.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 商品信息
/// </summary>
public class Sell : HightLight
{
    public string sellItem;//商品名字
    public int price;//价格
    public int weight;//重量
    public string path;//路径

    /// <summary>
    /// 实例化商品
    /// </summary>
    /// <returns></returns>
    public virtual GameObject BuyItem()
    {
        GameObject obj = Instantiate(Resources.Load<GameObject>("Food/" + path));
        obj.GetComponent<UnContainer>().par = PlayerCtrl.Instance.item_par;
        obj.GetComponent<UnContainer>().layer = LayerMask.NameToLayer("item");
        obj.transform.position = transform.position + new Vector3(0, 2f, 0);
        return obj;
    }
}
