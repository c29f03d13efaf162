/*
 * Lazily created singleton that forwards payment, toast and MAC requests to methods on the current
 * Unity Android activity, and handles the payment result string that comes back. Init must be
 * called before any other method, because all of them call through androidJavaObject. Pay
 * remembers the item and amount as strings so that SetSdkReturnState can report them on success.
 */
using UnityEngine;
using System;

public class AndroidEgameHelper
{
    /// <summary>
    /// Indexed by the itemID passed to Pay, so valid items are 0 to 11. Any other value throws
    /// IndexOutOfRangeException.
    /// </summary>
    private string[] payid = new string[]{
        "91124","91125","91126","91127",
        "91128","91129","91130","91131",
        "91132","91133","91134","91135"
    };

    private AndroidJavaClass androidJavaClass;
    private AndroidJavaObject androidJavaObject;

    private static AndroidEgameHelper ins;

    private string itemID;
    private string money;

    public static AndroidEgameHelper GetIns()
    {
        if (ins == null)
        {
            ins = new AndroidEgameHelper();
        }

        return ins;
    }

    public void Init()
    {
        androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void Toast(string str)
    {
        androidJavaObject.Call("SdkDebug", str);
    }

    public void BeforePay(string keyName, int keyid)
    {
    }

    public void Pay(int itemID, int money)
    {
        this.itemID = Convert.ToString(itemID);
        this.money = Convert.ToString(money);

        androidJavaObject.Call("SdkPay", payid[itemID], Convert.ToString(money));
    }

    public void JavaCallBack(string str)
    {
        androidJavaObject.Call("InvokeUnity", str);
    }

    public void getMac()
    {
        androidJavaObject.Call("SdkMac");
    }

    public void SetSdkReturnState(string str){
        // Only "success" reports the purchase to UtilsShare. "cancel" is silent, and anything
        // unrecognised shows a toast.
        switch (str)
        {
            case "success":
                Toast("success itemID:"+this.itemID);
                UtilsShare.GetUtils().yidongReturnMsg(itemID,money);
                break;
            case "faile":
                Toast("failed");
                break;
            case "cancel":
                break;

            default:
                Toast("unknow error");
                break;
        }
    }
}
