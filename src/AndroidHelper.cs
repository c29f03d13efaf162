/*
 * Unity component that forwards calls to the current Android activity and records purchase session
 * ids. Awake publishes the instance through GetIns, and Start fetches the activity, so the other
 * methods work only after both have run. Payment results arrive as strings in SetSdkReturnState.
 * addSessionId keeps two parallel comma-separated lists in saved storage, one of ids and one of
 * times.
 */
using UnityEngine;
using System;

/// <summary>
/// 与android 交互
/// </summary>
public class AndroidHelper : MonoBehaviour
{

    AndroidJavaClass androidJavaClass;
    AndroidJavaObject androidJavaObject;


    //实例
    private static AndroidHelper ins;
    //是否成功支付
    public bool bPayClose = false; 
    private string buy_ssid;

    private void Awake()
    {
        ins = this;
    }

    //类的公有属性
    public static AndroidHelper GetIns()
    {
        return ins;
    }


    // Use this for initialization
    void Start()
    {
        androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Every Call below goes through this activity object, and it stays null until Start runs.
        androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void Toast(string str)
    {
        UtilsShare.GetUtils().setCloseLoadingBuy();
        androidJavaObject.Call("SdkDebug", str);
    }

    //执行逻辑的回掉
    public void JavaCallBack(string str)
    {
        androidJavaObject.Call("InvokeUnity", str);
    }

    //关闭界面
    public void ClosePay()
    {
        androidJavaObject.Call("SdkClose");
    }

    //获取mac地址
    public void getMac()
    {
        androidJavaObject.Call("SdkMac");
    }

    //设置mac地址
    public void SetSdkReturnMac(string _str)
    {
        UtilsShare.GetUtils().setMacID(_str);
    }

    public void SetSdkReturnState(string str)
    {
        // Every branch except "test" goes through Toast, which also closes the buy loading state
        // before sending the debug message.
        switch (str)
        {
            case "success":
                {
                    bPayClose = true;
                    Toast("success");
                    break;
                }

            case "faile":
                Toast("error");
                break;
            case "test":
                break;

            default:
                Toast("unknow error");
                break;
        }
    }

    public void addSessionId(string _ssid)
    {
        buy_ssid = _ssid;
        string ssid = UtilsShare.GetUtils().getStringSave("sessionId");
        string time = UtilsShare.GetUtils().getStringSave("sessionIdTime");

        // Milliseconds since the Unix epoch in UTC, stored beside each session id.
        long time_millis = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1,0,0,0,DateTimeKind.Utc)).TotalMilliseconds;

        // A stored list longer than one character gets a comma before the new entry, so ids and
        // times stay paired by position. For example, "a,b" plus "c" gives "a,b,c", and an empty
        // list becomes just the new id.
        if (ssid.Length > 1)
        {
            ssid = ssid + "," + _ssid;
            time = time + "," + time_millis;
        }
        else
        {
            ssid = ssid + "" + _ssid;
            time = time + "" + time_millis;
        }
        UtilsShare.GetUtils().setStringSave("sessionId", ssid);
        UtilsShare.GetUtils().setStringSave("sessionIdTime", time);

        UtilsShare.GetUtils().setIsLunxu(buy_ssid);
        UtilsShare.GetUtils().gameBuySessionIDList();
    }
}
