/*
 * Fills one seasoning row: an icon loaded from Resources under ItemIcon/Seasoning, the name, and
 * the count followed by " g".
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasoningUI : MonoBehaviour
{
    public Image img;
    public Text txt_name;
    public Text txt_count;

    public void Init(string name, string path, int count)
    {
        img.sprite = Resources.Load<Sprite>("ItemIcon/Seasoning/" + path);
        txt_name.text = name;
        txt_count.text = count + " g";
    }
}
