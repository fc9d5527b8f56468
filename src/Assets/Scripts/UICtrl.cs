/*
 * Drives the game's screen overlay. UICenterCtrl shows only the center child whose index matches a
 * CENTER_TYPE value. ShowItemList fills the info panel for an item or a shop entry. For an item it
 * keeps the item's ItemList, which Update redraws every frame while the panel is active, and
 * HideItemList or a shop entry drops it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面: 屏幕中心的图标, 物品信息面板, 上菜
/// </summary>
public class UICtrl : MonoBehaviour
{
    public static UICtrl Instance;

    public Transform center;            //中心图标, 按CENTER_TYPE的顺序
    public GameObject itemPanel;        //物品信息面板
    public Text txt_name;
    public Text txt_info;
    public Transform seasoningPar;      //调料列表
    public GameObject SeasoningPre;     //调料列表的一行

    private ItemList showList;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        //倒调料时列表跟着变
        if (showList && itemPanel.activeSelf)
        {
            ShowList(showList);
        }
    }

    public void UICenterCtrl(CENTER_TYPE type)
    {
        for (int i = 0; i < center.childCount; i++)
        {
            // e.g. Knief, value 6, shows the seventh child and hides all the others.
            center.GetChild(i).gameObject.SetActive(i == (int)type);
        }
    }

    public void ShowItemList(Item item)
    {
        itemPanel.SetActive(true);
        txt_name.text = item.itemName;
        txt_info.text = "";
        showList = item.GetComponent<ItemList>();
        ShowList(showList);
    }

    public void ShowItemList(Sell sell)
    {
        itemPanel.SetActive(true);
        txt_name.text = sell.sellItem;
        txt_info.text = "价格: " + sell.price + "  重量: " + sell.weight + " g";
        showList = null;
        ShowList(null);
    }

    public void HideItemList()
    {
        itemPanel.SetActive(false);
        showList = null;
    }

    //完成一道菜, 来新的订单
    public void Finished()
    {
        GameManager.Instance.OrderDishes();
    }

    private void ShowList(ItemList list)
    {
        int count = list ? list.itemLst.Count : 0;
        for (int i = 0; i < count; i++)
        {
            if (i >= seasoningPar.childCount)
            {
                // Rows are reused by index, and only missing rows are instantiated, e.g. three
                // entries and two rows add one.
                Instantiate(SeasoningPre).transform.SetParent(seasoningPar);
            }
            ItemAttribute it = list.itemLst[i];
            seasoningPar.GetChild(i).GetComponent<SeasoningUI>().Init(it.name, it.path, it.count);
        }
        for (int i = seasoningPar.childCount - 1; i >= count; i--)
        {
            Transform row = seasoningPar.GetChild(i);
            // Detached before Destroy, which waits until the end of the frame, so a later ShowList
            // in the same frame no longer counts this row.
            row.SetParent(null);
            Destroy(row.gameObject);
        }
    }
}
