/*
 * Shows one skin at a time from the children of skin, keeping unlock flags in PlayerPrefs keys
 * Skin{i} and the worn index in CurSkin. Start marks every skin unlocked before InitSkin hides all
 * children and shows the worn one. ChooseSkin previews an index and ChoosedSkin saves it.
 * UnlockSkin records the index that UnlockSinSuccess later stores as unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

///<summary>
/// 穿皮肤
/// </summary>
public class Skin : MonoBehaviour
{
    public static Skin single;
    public Transform skin;
    private int CurChoosSkinIndex;//当前选择解锁的皮肤Index
    void Awake()
    {
        single = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < skin.childCount; i++)
        {
            PlayerPrefs.SetInt("Skin" + i, 1);
        }
        InitSkin();
    }

    //初始化皮肤
    public void InitSkin()
    {
        for (int i = 0; i < skin.childCount; i++)
        {

            if (PlayerPrefs.GetInt("Skin" + i, 0) == 1)
            {
                skin.GetChild(i).Find("mask").gameObject.SetActive(false);
                skin.GetChild(i).Find("mask").Find("AdImage").gameObject.SetActive(false);
                skin.GetChild(i).Find("mask").Find("lock").gameObject.SetActive(true);
            }
            skin.GetChild(i).gameObject.SetActive(false);
        }
        // CurSkin defaults to 0, so with nothing saved the first child is shown; an index at or
        // past childCount throws.
        skin.GetChild(PlayerPrefs.GetInt("CurSkin", 0)).gameObject.SetActive(true);


    }
    //临时选择皮肤
    public void ChooseSkin(int index)
    {
        AndroidTool.single.Ad2Func();
        for (int i = 0; i < skin.childCount; i++)
        {
            skin.GetChild(i).gameObject.SetActive(false);
        }
        skin.GetChild(index).gameObject.SetActive(true);
    }
    //穿上皮肤
    public void ChoosedSkin(int index)
    {
        // Skipping an unchanged index avoids a redundant GameManager.ChangeSkin call.
        if (index != PlayerPrefs.GetInt("CurSkin"))
        {
            PlayerPrefs.SetInt("CurSkin", index);
            GameManager.Instance.ChangeSkin();
        }

    }

    public void UnlockSkin(int index)
    {
        CurChoosSkinIndex = index;
        GameObject.Find("SkinTip").GetComponent<SkinTip>().TipFrame.SetActive(true);
        Debug.Log("观看视频解锁皮肤");
        Constant.GetInstance.changeState(0);

    }
    public void UnlockSinSuccess()
    {
        PlayerPrefs.SetInt("Skin" + CurChoosSkinIndex, 1);
        InitSkin();

    }
}
