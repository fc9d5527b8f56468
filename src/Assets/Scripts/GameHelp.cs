/*
 * Shows the help panel on the child page chosen by index after making an Android ad call. Closing
 * hides every page and then the panel.
 */
using UnityEngine;

public class GameHelp : MonoBehaviour {
 public GameObject help;
    public void Btn_Click(int index) {
        AndroidTool.single.Ad2Func();
        help.SetActive(true);
        // index must be a valid child index of help.
        help.transform.GetChild(index).gameObject.SetActive(true);
    }

    public void Btn_Close() {
        for (int i = 0; i < help.transform.childCount; i++) {
            help.transform.GetChild(i).gameObject.SetActive(false);
        }
        help.SetActive(false);
    }
}
