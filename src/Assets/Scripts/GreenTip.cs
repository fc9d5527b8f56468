/*
 * Wires the prompt's buttons once at Start: yes calls Constant.GetInstance.pay(0), and no only
 * hides the frame. buySuccess passes GameManager's UnlockGreensSuccess to AndroidTool's
 * CallAdEvent for Greens, then hides the frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 解锁青菜提示框
/// </summary>
public class GreenTip : MonoBehaviour
{
    public GameObject GreenTipFrame;

    void Start()
    {
        InitGreenTipFrame();
    }

    private void InitGreenTipFrame()
    {
        // Listeners are added once in Start, so calling InitGreenTipFrame again would stack
        // duplicate handlers on both buttons.
        GreenTipFrame.transform.Find("YesBtn").GetComponent<Button>().onClick.AddListener
        (
            () =>
            {
                Debug.Log("是");
                Constant.GetInstance.pay(0);
            }
        );
        GreenTipFrame.transform.Find("NoBtn").GetComponent<Button>().onClick.AddListener
        (
          () =>
          {
              GreenTipFrame.SetActive(false);
              Debug.Log("否");
          }
        );
    }

    void Update()
    {

    }

    public void buySuccess()
    {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Greens, GameManager.Instance.UnlockGreensSuccess);
        GreenTipFrame.SetActive(false);

    }
}
