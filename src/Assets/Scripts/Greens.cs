/*
 * Menu card for one dish. On Start it marks the dish unlocked in PlayerPrefs unless its id is 12,
 * loads the dish picture and hides the lock if the dish is unlocked. Unlock stores this card in
 * Configs.greens and shows the GreenTip dialog. UnlockGreensSuccess, reached through GameManager,
 * saves the unlock and adds the id to the unlocked list.
 */
using UnityEngine;
using UnityEngine.UI;
public class Greens : MonoBehaviour {

    public int id;
    public GameObject AdObj;
    public GameObject lockObj;

    public bool isShowChpin=true;

    void Start () {
        
        if (id !=12) {
            //除 烤三文鱼排配香橙沙拉 外的菜品不需要解锁
            PlayerPrefs.SetInt("Greens" + id, 1);
        }

        AdObj.SetActive(false);
        lockObj.SetActive(true);

        Debug.Log("菜品"+id);
        transform.GetChild(0).GetComponent<Image>().sprite= Resources.Load<Sprite>("Greens/" + Configs.MenuName[id]);
        transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        if (PlayerPrefs.GetInt("Greens" + id, 0) == 1)
        {
            transform.Find("lock").gameObject.SetActive(false);
        }
        

    }
    public void Btn_WantToGreens() {
    }
    //解锁
    public void Unlock() {
        //观看广告 
        Configs.greens = this;
        GameObject.Find("GreenTip").GetComponent<GreenTip>().GreenTipFrame.SetActive(true);
        Debug.Log("观看视频解锁菜品");
        Constant.GetInstance.changeState(0);
    }

    public void UnlockGreensSuccess() {
        //解锁成功
        Debug.Log("解锁成功");
        // Only dish 12 is gated in Start, so the saved key is fixed at 12.
        PlayerPrefs.SetInt("Greens" + 12, 1);
        transform.Find("lock").gameObject.SetActive(false);
        Configs.UnlockGreens.Add(id);
    }

    public void Click() {
        Btn_WantToGreens();
        GameManager.Instance.OpenGreensCooking(id);
    }
}
