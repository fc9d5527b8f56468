/*
 * Fills and shows the recipe panel for a menu index. The picture is loaded from Resources/Greens
 * by dish name, and the seasoning and cooking strings from Configs are split on spaces into one
 * line each. Close only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CookBook : MonoBehaviour
{
    public Image menuTexture;
    public Text menuSeasoning;
    public Text menuName;
    public Text menuCooking;

    public void Open(int index)
    {
        gameObject.SetActive(true);
        menuTexture.sprite = Resources.Load<Sprite>("Greens/" + Configs.MenuName[index]);
        menuSeasoning.text = "";
        // Example: "salt sugar" becomes "salt\nsugar\n", and two spaces in a row yield an empty
        // line.
        string[] sArray = Configs.MenuSeasoning[index].Split(' ');
        foreach (string s in sArray)
        {
            menuSeasoning.text += s + "\n";
        }
        string[] destr = Configs.MenuCooking[index].Split(' ');
        menuName.text = Configs.MenuName[index];
        menuCooking.text = "";
        foreach (string s in destr)
        {
            menuCooking.text += s + "\n";
        }

    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
