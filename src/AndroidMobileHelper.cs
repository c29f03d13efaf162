/*
 * Lazily created singleton that sends payment calls to the current Android activity after turning
 * the item index into a three-digit code. Init must be called first to fetch the activity. Pay
 * stores the original index and price, and a "success" result passed to SetSdkReturnState reports
 * those through yidongReturnMsg.
 */
using UnityEngine;

public class AndroidMobileHelper
{

    AndroidJavaClass androidJavaClass;
    AndroidJavaObject androidJavaObject;

    //实例 
    private static AndroidMobileHelper ins;

    /// <summary>
    /// 点击商品的时候执行
    /// </summary>
    /// <param name="keyName"></param>
    /// <param name="keyid"></param>
    public void BeforePay(string keyName, int keyid)
    {

    }

    public static AndroidMobileHelper GetIns()
    {
        if (ins == null)
        {
            ins = new AndroidMobileHelper();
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

    //华为支付
    string itemID;
    string money;
    public void Pay(int itemID, int money)
    {
        // These are saved before padding, so the success report uses the caller's index.
        this.itemID = System.Convert.ToString(itemID);
        this.money = System.Convert.ToString(money);
        string huawei_itemID = string.Empty;
        string huawei_pricecode = string.Empty;
        Toast("itemID:" + itemID);
        // The code is itemID plus one, padded to three digits: itemID 3 gives "004", 8 gives "009"
        // and 9 gives "010". Both strings sent are the same code.
        if (itemID > 8)
        {
            huawei_itemID = "0" + System.Convert.ToString(itemID + 1);
            huawei_pricecode = huawei_itemID;
        }
        else
        {
            huawei_itemID = "00" + System.Convert.ToString(itemID + 1);
            huawei_pricecode = huawei_itemID;
        }

        androidJavaObject.Call("SdkPay", huawei_itemID, huawei_pricecode);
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
        // Every result string is echoed as a debug message before the switch.
        Toast("mobile pay result-->：" + str);
        switch (str)
        {
            case "success":
                {
                    Toast("success itemID:" + itemID);
                    // This reports the stored index and price, not the padded code.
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
