/*
 * Scene-wide singleton. At start it builds the set of unlocked dishes, spawns one random unlocked
 * dish card under Greens_par and applies the saved floor skin. Instance is set in Awake so other
 * scripts can use it from their Start. Opening a dish shows the cookbook and notifies Android, and
 * unlocking is handed to the card stored in Configs.greens.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public CookBook CB;
    public GameObject Greens;       //菜品预设
    public Transform Greens_par;    //菜品生成的父物体
    public GameObject Dimian;
    void Awake() {
        Instance = this;
    }
	void Start () {
        
        // Indices 0 to 2 are always written as unlocked, and others count only when their
        // PlayerPrefs key is 1.
        for (int i = 0; i < Configs.MenuName.Length; i++) {
            //默认给前三份解锁
            if (i < 3) {
                PlayerPrefs.SetInt("Greens" + i, 1);
                Configs.UnlockGreens.Add(i);
            } else {
                if (PlayerPrefs.GetInt("Greens" + i, 0) == 1) {
                    Configs.UnlockGreens.Add(i);
                }
            }
        }
        OrderDishes();
        ChangeSkin();
    }

    public void OrderDishes() {
        //生成新的菜品时,销毁旧菜品
        if (Greens_par.childCount > 0) {
            // Only the first child is removed, and Destroy takes effect at frame end.
            Destroy(Greens_par.transform.GetChild(0).gameObject);
        }
        GameObject gre = Instantiate(Greens);
        // Int Range excludes its max, so rand is a valid list position. With three or more menu
        // names the list is never empty.
        int rand = UnityEngine.Random.Range(0, Configs.UnlockGreens.Count);
        Debug.Log("rand" + rand);
        int index = Configs.UnlockGreens[rand];
        Debug.Log("Configs.UnlockGreens" + Configs.UnlockGreens);
        Debug.Log("index:" + index+","+PlayerPrefs.GetInt("Greens"+index));
        gre.transform.parent = Greens_par;
        gre.transform.localPosition = Vector3.zero;
        gre.GetComponent<Greens>().id = index;
        // The card's Start runs later, so id is already set when it loads its sprite.
        gre.GetComponent<Greens>().isShowChpin = false;
        gre.GetComponent<RectTransform>().localScale = Vector3.one;
        Debug.Log("go");
    }

    //打开 菜品
    public void OpenGreensCooking(int index)
    {
        CB.Open(index);
        Constant.GetInstance.changeState(0);
    }

    public void ChangeSkin() {
        // Uses CurSkin, which defaults to 0 when unset, giving Skin/0/dimian.
        Texture mat = Resources.Load<Texture>("Skin/" + PlayerPrefs.GetInt("CurSkin")+"/dimian");
        Dimian.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", mat);
    }

    public void UnlockGreensSuccess() {
        Configs.greens.UnlockGreensSuccess();
    }
}
