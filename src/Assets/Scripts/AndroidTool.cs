/*
 * Routes ad requests to callbacks keyed by AndroidToolEnum. CallAdEvent stores one callback per
 * enum value, and Ad1Func logs the request and reports success at once. AdSuccessCallBack then
 * turns the numeric key back into the stored callback and runs it. The instance is a lazily
 * created singleton that survives scene loads, and a key must hold a callback before it succeeds.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class AndroidTool : MonoBehaviour
{
    private string evaluating = "EVALUATING";
    private string oppo = "OPPO";
    private string vivo = "VIVO";
    private string other = "OTHER";
    private static AndroidTool _single;

    private static string objName = "AndroidObj";
    private static string gameVideo1 = "GameVideo1";
    private static string noDataVideo = "NoDataVideo";
    private static string gameVideo2 = "ChaPing";



    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
    public delegate void AdCallBack();
    public static AndroidTool single
    {
        get
        {
            if (_single == null)
            {
                // Adding the component to a new active GameObject runs Awake at once, so actions
                // is filled before the first caller uses it.
                GameObject go = new GameObject(objName);

                _single = go.AddComponent<AndroidTool>();

                DontDestroyOnLoad(go);
            }
            return _single;
        }
    }
    private Dictionary<int, Delegate> actions;

    private void Awake()
    {
        actions = new Dictionary<int, Delegate>();
        foreach (var i in Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add((int)i, null);
        }
    }

    public void CallAdEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Assigning replaces any earlier callback for this type rather than combining with it.
        actions[(int)type] = callBack;
        Ad1Func(type);
    }

    public void UnlockGreens()
    {

    }

    private void Ad1Func(AndroidToolEnum i = AndroidToolEnum.None)
    {

        int index = (int)i;
        Debug.Log(string.Format("视频广告{0}", i));
        AdSuccessCallBack(index.ToString());
    }

    private void NoDataValue()
    {
        Debug.Log("noDataVideo");
    }

    public void Ad2Func()
    {
        Debug.Log("插屏广告");
    }

    public void KeFu()
    {
        Debug.Log("Kefu");
    }

    public void MoreGame()
    {
        Debug.Log("MoreGame");
    }

    private void AdSuccessCallBack(string iStr = "0")
    {
        int i = int.Parse(iStr);
        if (actions[i] == null)
        {
            throw new Exception(string.Format("此委托没有数据{0}", (AndroidToolEnum)i));
        }
        (actions[i] as AdCallBack)();
    }

    public void RemoveEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Delegate subtraction leaves null when the removed callback was the only one, so a later
        // success for this type throws.
        actions[(int)type] = (actions[(int)type] as AdCallBack) - callBack;
    }
}
