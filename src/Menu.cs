/*
 * In-game menu. A static Instance, set in Awake, lets other scripts reach it. Start builds one
 * Greens entry for each Configs.MenuName item, using its index as the id. The buttons switch among
 * the cookbook, skin and help panels, or hide the whole menu.
 */
using UnityEngine;
using DG.Tweening;

public class Menu : MonoBehaviour
{
    public static Menu Instance;
    public GameObject cookBook;
    public GameObject skin;
    public GameObject btn_CookBookOpen;
    public GameObject btn_SkinOpen;
    public CookBook CB;
    public Transform GreensPar;
    public GameObject GreensPre;
    public GameObject Help;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {

        for (int i = 0; i < Configs.MenuName.Length; i++)
        {
            GameObject go = Instantiate(GreensPre);
            go.transform.SetParent(GreensPar);
            go.GetComponent<Greens>().id = i;
            // SetParent keeps the world scale by default, so the local scale is reset to one under
            // the UI parent.
            go.GetComponent<RectTransform>().localScale = Vector3.one;
        }
    }

    public void Btn_Help()
    {
        cookBook.SetActive(false);
        skin.SetActive(false);
        Help.SetActive(true);
    }
    public void Btn_CookBook()
    {
        Help.SetActive(false);
        cookBook.SetActive(true);
        skin.SetActive(false);
        btn_SkinOpen.SetActive(false);
        btn_CookBookOpen.SetActive(true);
    }

    public void Btn_Skin()
    {
        Help.SetActive(false);
        cookBook.SetActive(false);
        skin.SetActive(true);
        btn_SkinOpen.SetActive(true);
        btn_CookBookOpen.SetActive(false);
    }

    public void Btn_Resume()
    {
        gameObject.SetActive(false);
    }
}
