/*
 * Base class for an in-app payment flow that drives an Android SDK through the Unity activity. Pay
 * either fetches an order ID over HTTP first, handing the response to ProcessOrderID, or goes
 * straight to OnPay; subclasses fill in those hooks and the URL setters. When the SDK reports
 * success and polling is enabled, a repeating timer on GameManager sends up to 40 status requests.
 * Init must run before Pay so that the two flags are set.
 */
using UnityEngine;

public abstract class AbsSkdHelpler
{
    public IoBuffer buffer = new IoBuffer();
    private string mac = string.Empty;

    protected AbsSkdHelpler()
    {
    }

    /// <summary>
    /// Static, so the count is shared by every helper instance. Poll resets it to 0.
    /// </summary>
    private static int pollNum = 0;
    private bool bNeedOrderID; //是否需要获取orderID
    private bool bNeedPoll; //是否需要轮询订单

    private string OrderUrl;
    private string PollUrl;
    private AndroidJavaClass androidJavaClass;
    private AndroidJavaObject androidJavaObject;

    public void Init(bool bNeedOrderID, bool bNeedPoll)
    {
        this.bNeedOrderID = bNeedOrderID;
        this.bNeedPoll = bNeedPoll;

        androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    //从JAVA回调
    public virtual void PayResult(string str)
    {
    }
    //调用SDK进行支付
    public virtual void OnPay()
    {
    }
    //设置获取订单 URL
    public virtual void SetOrderIDUrl()
    {
    }
    //设置轮询 URL
    public virtual void SetPollUrl()
    {
    }
    //处理OrderID
    public virtual void ProcessOrderID(string str)
    {
    }
    public void Pay()
    {
        if (bNeedOrderID)
        {
            SetOrderIDUrl();
            // The response arrives later through HttpNetwork's coroutine. On an HTTP error the
            // callback is not called, so OnPay never runs.
            HttpNetwork.GetIns().HttpGet(OrderUrl, OpenSdkWithOrderID);
        }
        else
        {
            OnPay();
        }
    }
    //获取到OrderID之后调用SDK支付
    void OpenSdkWithOrderID(string str)
    {
        ProcessOrderID(str);
        OnPay();
    }

    public void SdkPayResult(string str)
    {
        switch (str)
        {
            case "succese":
                if (bNeedPoll)
                {
                    SetPollUrl();
                    //开始轮询
                    Poll();
                }
                break;
            case "faile":
                break;
            case "cancel":
                break;
        }
    }

    //开始轮询，间隔5秒
    private void Poll()
    {
        pollNum = 0;
        SetPollUrl();
        // Assigns this instance's StartPoll to GameManager's poll field, then has GameManager
        // invoke its method named StartPoll, first after 2 s and then every 5 s.
        GameManager.GetIns().poll = StartPoll;
        GameManager.GetIns().InvokeRepeating("StartPoll", 2, 5);
    }
    //每5秒访问一次后台查看是否支付完成。40次未查到则停止轮询
    private void StartPoll()
    {
        // With the limit of 40, requests go out on calls 1 to 40 (from 2 s to 197 s), and the 41st
        // call, at 202 s, cancels the repeat.
        if (pollNum >= pollMaxNum)
        {
            //轮询停止
            GameManager.GetIns().CancelInvoke("StartPoll");
            return;
        }
        pollNum++;
        HttpNetwork.GetIns().HttpGet(PollUrl, CheckPayComplete);
    }
    //检测轮询是否查到购买成功
    private void CheckPayComplete(string str)
    {
    }
    private const int pollMaxNum = 40; //控制轮询次数
}
