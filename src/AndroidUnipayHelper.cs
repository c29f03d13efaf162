/*
 * Lazily created singleton that starts a payment on the current Android activity using a fixed pay
 * code per item and a scaled price. Init must be called first to fetch the activity. Pay stores
 * the item index and unscaled price, and a "success" result reports them through yidongReturnMsg.
 */
using UnityEngine;

public class AndroidUnipayHelper
{

    AndroidJavaClass androidJavaClass;
    AndroidJavaObject androidJavaObject;

    //实例 
    private static AndroidUnipayHelper ins;

    public static AndroidUnipayHelper GetIns()
    {
        if (ins == null)
        {
            ins = new AndroidUnipayHelper();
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


    //联通支付
    string itemID;
    string money;
    /// <summary>
    /// There are twelve codes indexed by item id, so Pay needs itemID from 0 to 11 or the lookup
    /// throws.
    /// </summary>
    string[] payid = {"PAYCODE_01","PAYCODE_02","PAYCODE_03","PAYCODE_04","PAYCODE_05","PAYCODE_06","PAYCODE_07","PAYCODE_08","PAYCODE_09","PAYCODE_10","PAYCODE_11","PAYCODE_12"};

    public void Pay(int itemID, int money)
    {
        this.itemID = System.Convert.ToString(itemID);
        this.money = System.Convert.ToString(money);

        // Sends the code and the price times 100 as a string, so item 2 at price 5 sends
        // "PAYCODE_03" and "500".
        androidJavaObject.Call("SdkPay", payid[itemID], System.Convert.ToString(money*100));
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
                    Toast("success itemID:" + itemID);
                    // This reports the index and unscaled price, not the pay code.
                    UtilsShare.GetUtils().yidongReturnMsg(itemID, money);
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
