/*
 * Runs the start screen. It wires the contact and more-games buttons to AndroidTool. Starting
 * shows the loading overlay, hides those two buttons and loads the Game scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    public GameObject loading;
    private float alpha;
    public Button Contact;
    public Button More;
    void Start()
    {
        Contact.onClick.AddListener(ContactCallBack);
        More.onClick.AddListener(MoreGameCallBack);

        Constant.GetInstance.changeState(1);
    }

    private void ContactCallBack()
    {
        AndroidTool.single.KeFu();
    }

    private void MoreGameCallBack()
    {
        AndroidTool.single.MoreGame();
    }

    public void BtnStart()
    {
        // The overlay is turned on before the load call so that it covers the screen while Game
        // loads.
        loading.SetActive(true);
        Contact.gameObject.SetActive(false);
        More.gameObject.SetActive(false);
        SceneManager.LoadScene("Game");
    }


    IEnumerator LoadScene()
    {
        SceneManager.LoadScene("Game");
        while (true)
        {
            if (alpha >= 1)
                break;
            alpha += Time.deltaTime;
            loading.GetComponent<Image>().color = new Color(1, 1, 1, alpha);
            yield return 0;
        }
    }

    public void budan()
    {
        PlayerPrefs.SetInt("Greens12", 1);
    }
}
