using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 穿皮肤提示框
/// </summary>
public class SkinTip : MonoBehaviour
{
    public GameObject TipFrame;

    // Start is called before the first frame update
    void Start()
    {
        InitTipFrame();
    }

    private void InitTipFrame()
    {
        TipFrame.transform.Find("YesBtn").GetComponent<Button>().onClick.AddListener
        (
            () =>
            {
                Debug.Log("是");
                AndroidTool.single.CallAdEvent(AndroidToolEnum.Skin, Skin.single.UnlockSinSuccess);
                TipFrame.SetActive(false);
            }
        );
        TipFrame.transform.Find("NoBtn").GetComponent<Button>().onClick.AddListener
        (
          () =>
          {
              TipFrame.SetActive(false);
              Debug.Log("否");
          }
        );
    }

    // Update is called once per frame
    void Update()
    {

    }
}
