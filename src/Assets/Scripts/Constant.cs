/*
 * Bridges Unity game code to the hosting Android activity through JNI. Each method looks up the
 * current activity and calls the Java method of the same name on it, passing at most one int. The
 * getters return the Java result and also cache it in a public field, so those fields only hold
 * real values after the matching getter has run. Callers reach the class through the lazily
 * created static GetInstance.
 */
using UnityEngine;

public class Constant : MonoBehaviour
{
    public static Constant instance = null;

    public static Constant GetInstance
    {
        get
        {
            if (instance == null)
            {
                Debug.Log("Constant instance");
                instance = new Constant();
            }

            return instance;
        }
    }
    private void Awake()
    {  
    }
    /// <summary>
    /// Resolves the activity afresh on every call by reading UnityPlayer's static currentActivity
    /// field, and nothing is cached between calls. This needs an Android player, since
    /// AndroidJavaClass requires the Java VM.
    /// </summary>
    public AndroidJavaObject getAndroidJo()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    public int nStatus = 0; // 0 未启动 1 banner 能看，插屏能看 2 banner 不能看 插屏 不能看 3 banner不能看 插屏能看
    public bool bReward = true;
    public bool bOrder = true;
    public string sChannel = "none";

    /// <summary>
    /// Shared path for the no-argument calls, and name must match a public method on the activity
    /// exactly.
    /// </summary>
    public void androidJni(string name)
    {
        getAndroidJo().Call(name);
    }
    //是否展示互推
    public int getStatus()
    {
        nStatus = getAndroidJo().Call<int>("getStatus");
        return nStatus;
    }
    //是否展示奖励
    public bool getReward()
    {
        bReward = getAndroidJo().Call<bool>("getReward");
        return bReward;
    }
    public bool getOrder()
    {
        bOrder = getAndroidJo().Call<bool>("getOrder");
        return bOrder;

    }

    public string getChannel()
    {
        sChannel = getAndroidJo().Call<string>("getChannel");

        return sChannel;
    }
    //打开插屏
    public void openInsert()
    {
        androidJni("openInsert");
    }
    //展示banner
    public void openBanner()
    {
        androidJni("openBanner");
    }
    //销毁banner
    public void destroyBanner()
    {
        androidJni("destroyBanner");
    }
    //打开视频
    public void openVideo(int num)
    {
       
        getAndroidJo().Call("openVideo",num);
    }
    //打开关闭游戏
    public void exit()
    {
        androidJni("exit");
    }
    //游戏内购
    public void pay(int num)
    {
        getAndroidJo().Call("pay", num);
    }
    //游戏结束
    public void gameOver()
    {
        androidJni("gameOver");
    }
    public void changeState(int num)
    {
        Debug.Log("changeState"+num);
        getAndroidJo().Call("changeState", num);
    }
    public void setScene(int num)
    {
        getAndroidJo().Call("setScene", num);
    }
    public void moreGame()
    {
        androidJni("moreGame");
    }

    public void clickYS() {
        androidJni("clickYS");
    }
}
