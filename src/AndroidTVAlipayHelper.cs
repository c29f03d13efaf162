/*
 * Lazily created singleton that starts a payment on the current Android activity with a display
 * title and a scaled amount. Init must be called first to fetch the activity. Pay saves the item
 * id and price, and a "success" result reports them through yidongReturnMsg.
 */
using UnityEngine;

public class AndroidTVAlipayHelper
{

    AndroidJavaClass androidJavaClass;
    AndroidJavaObject androidJavaObject;

    //实例 
    private static AndroidTVAlipayHelper ins;

    public static AndroidTVAlipayHelper GetIns()
    {
        if (ins == null)
        {
            ins = new AndroidTVAlipayHelper();
        }
        return ins;
    }

    //类实例化
    public void Init()
    {
        androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }
    //调试
    public void Toast(string str)
    {
        androidJavaObject.Call("SdkDebug", str);
    }

    /// <summary>
    /// 点击商品的时候执行
    /// </summary>
    /// <param name="keyName"></param>
    /// <param name="keyid"></param>
    public void BeforePay(string keyName, int keyid)
    {

    }

    //支付
    string title;
    int amount;
    string itemID;
    /// <summary>
    /// Titles are indexed by item id, so Pay needs itemId from 0 to 11 or the lookup throws.
    /// </summary>
    string[] payName = { "一点金币", "一摊金币", "一堆金币", "一袋金币", "一箱金币", "重生", "核弹", "急速", "体力", "呆呆妹", "3个急速", "3个核弹" };
    public void Pay(int itemId, int money)
    {
        itemID = System.Convert.ToString(itemId);
        title = payName[itemId];
        amount = money;

        // The amount sent is the price times 100, so a price of 5 is sent as 500, while the stored
        // amount stays unscaled.
        androidJavaObject.Call("SdkPay", title, amount * 100);
    }


    //执行逻辑的回掉
    public void JavaCallBack(string str)
    {
        androidJavaObject.Call("InvokeUnity", str);
    }

    //获取mac地址
    public void getMac()
    {
        androidJavaObject.Call("SdkMac");
    }


    public void SetSdkReturnState(string str)
    {
        switch (str)
        {
            case "success":
                {
                    Toast("success amount:" + amount);
                    // This reports the unscaled price stored by the last Pay.
                    UtilsShare.GetUtils().yidongReturnMsg(itemID, System.Convert.ToString(amount));
                    break;
                }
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
