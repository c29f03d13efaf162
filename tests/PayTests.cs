/*
 * Drives the pay flows without a device. A pay request shows up in Host.Logs as the Java-side call
 * with its arguments, and the result is fed back by calling a helper's result method directly.
 * Grants land within that call, while reports reach Server only after frames run. Session expiry,
 * polling and failure screens are checked over many frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PayTests : Game
{
    /// <summary>
    /// Compares whole lines, so the arguments must match exactly, as in SdkPay(1, 5).
    /// </summary>
    static bool Called(string call)
    {
        return Host.Logs.Any(l => l == "com.unity3d.player.UnityPlayer.currentActivity." + call);
    }

    [Fact]
    public void ShopPurchaseIsGrantedOnlyWhenTheJavaSideReportsSuccess()
    {
        int coins = Counter.CoinNum;
        Utils.shopBuySDK(0, "金币", 1);
        Assert.True(Called("SdkPay(1, 5)"));
        Wait(20);
        // Twenty frames without a result grant nothing and send no report.
        Assert.Equal(coins, Counter.CoinNum);
        Assert.Empty(Server.Reports);

        AndroidSdkHelper.GetIns().SetPayResultState("success");
        // The grant comes inside SetPayResultState itself, before any frame runs; only the report
        // needs frames.
        Assert.Equal(coins + 6000, Counter.CoinNum);
        Assert.Equal("付费成功，获得6000金币", Utils.popWidget.GetComponent<popWidgetCS>().text);
        RunUntil(() => Server.Reports.Count == 1);
        Assert.Equal(" shop buyGold 5", Server.Reports[0]);

        Utils.shopBuySDK(0, "道具", 0);
        Assert.True(Called("SdkPay(7, 2)"));
        AndroidSdkHelper.GetIns().SetPayResultState("success");
        Assert.Equal(5, Utils.getIntSave("addPropNumber2"));
        AndroidSdkHelper.GetIns().SetPayResultState("faile");
        // A faile result after the success leaves the count at 5.
        Assert.Equal(5, Utils.getIntSave("addPropNumber2"));
    }

    [Fact]
    public void EachChannelHelperPaysWithItsOwnCodeAndGrantsOnSuccess()
    {
        // Every helper is asked for the same purchase, 0 with 2, yet each sends its own code. The
        // Alipay and Unipay calls carry 200 where the others carry 2.
        Check(() => { AndroidEgameHelper.GetIns().Init(); AndroidEgameHelper.GetIns().Pay(0, 2); }, "SdkPay(91124, 2)", () => AndroidEgameHelper.GetIns().SetSdkReturnState("success"));
        Check(() => { AndroidLetvHelper.GetIns().Init(); AndroidLetvHelper.GetIns().Pay(0, 2); }, "SdkPay(0, 2)", () => AndroidLetvHelper.GetIns().SetSdkReturnState("success"));
        Check(() => { AndroidMobileHelper.GetIns().Init(); AndroidMobileHelper.GetIns().Pay(0, 2); }, "SdkPay(001, 001)", () => AndroidMobileHelper.GetIns().SetSdkReturnState("success"));
        Check(() => { AndroidTVAlipayHelper.GetIns().Init(); AndroidTVAlipayHelper.GetIns().Pay(0, 2); }, "SdkPay(一点金币, 200)", () => AndroidTVAlipayHelper.GetIns().SetSdkReturnState("success"));
        Check(() => { AndroidTVPutaoHelper.GetIns().Init(); AndroidTVPutaoHelper.GetIns().Pay("0", "2"); }, "SdkPay(0, 2)", () => AndroidTVPutaoHelper.GetIns().SetSdkReturnState("success"));
        Check(() => { AndroidUnipayHelper.GetIns().Init(); AndroidUnipayHelper.GetIns().Pay(0, 2); }, "SdkPay(PAYCODE_01, 200)", () => AndroidUnipayHelper.GetIns().SetSdkReturnState("success"));

        // A pop's goods and a role come through popWidgetCS, a prop's new count shows in the shop.
        AndroidTVPutaoHelper.GetIns().Pay("304", "6");
        AndroidTVPutaoHelper.GetIns().SetSdkReturnState("success");
        Assert.Equal(4 + 3, Utils.getIntSave("addPropNumber2"));
        AndroidTVPutaoHelper.GetIns().Pay("102", "2");
        AndroidTVPutaoHelper.GetIns().SetSdkReturnState("success");
        Assert.Equal(8, Utils.shopMenuWidget.GetComponent<shopWidgetCS>().propNum);
        AndroidTVPutaoHelper.GetIns().Pay("202", "8");
        AndroidTVPutaoHelper.GetIns().SetSdkReturnState("success");
        Assert.Equal(1, Utils.getIntSave("hero_role_unlock_2"));
    }

    /// <summary>
    /// Clears the logs first because two helpers send the same SdkPay(0, 2), and a later check
    /// could otherwise match the earlier call. Coins must not move on the request, and must rise by
    /// exactly 2000 on success.
    /// </summary>
    static void Check(Action pay, string call, Action success)
    {
        int coins = Counter.CoinNum;
        Host.Logs.Clear();
        pay();
        Assert.True(Called(call));
        Assert.Equal(coins, Counter.CoinNum);
        success();
        Assert.Equal(coins + 2000, Counter.CoinNum);
    }

    [Fact]
    public void MacGetsTheServersDeviceIdEvenWithAReportSentInTheSameFrame()
    {
        AndroidHelper.GetIns().SetSdkReturnMac("00:11:22:33:44:55");
        httpGetUUIDCS.GetHttpUUID().setUrlString("shop", "buyGold", "2");
        // Waits for both the saved device id and the first report, then 20 more frames to show
        // that no second report follows.
        RunUntil(() => Utils.getStringSave("data") != "" && Server.Reports.Count > 0);
        Wait(20);

        Assert.Equal("00-11-22-33-44-55", Utils.getStringSave("braridor_mac"));
        Assert.Equal(32, Utils.getStringSave("data").Length);
        Assert.Equal(new[] { " shop buyGold 2" }, Server.Reports);
    }

    [Fact]
    public void AnUnpaidSessionIsDroppedAfterItsTimeAndAPaidOneGrantsOnce()
    {
        AndroidHelper.GetIns().addSessionId("s1");
        Assert.Equal(GameState.GS_Loading_Buy_Menu, State);
        // Three hundred frames of an unpaid session keep it saved and the loading widget open.
        Wait(300);
        Assert.Equal("s1", Utils.getStringSave("sessionId"));
        Assert.True(Utils.buyLoadingWidget.activeSelf);

        long sixMinutesAgo = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 6 * 60 * 1000;
        // Backdating the saved start time, in milliseconds, by six minutes makes the session drop
        // on a later frame and returns to the menu.
        Utils.setStringSave("sessionIdTime", "" + sixMinutesAgo);
        RunUntil(() => Utils.getStringSave("sessionId") == "");
        Assert.Equal(GameState.GS_GAME_MENU, State);
        Assert.False(Utils.buyLoadingWidget.activeSelf);

        int coins = Counter.CoinNum;
        AndroidHelper.GetIns().addSessionId("s2");
        Server.MarkPaid("s2", "0", "2");
        RunUntil(() => Utils.getStringSave("sessionId") == "");
        Assert.Equal(coins + 2000, Counter.CoinNum);
        Assert.Equal(GameState.GS_GAME_MENU, State);
        // Six hundred more frames bring no second grant for s2.
        Wait(600);
        Assert.Equal(coins + 2000, Counter.CoinNum);
    }

    [Fact]
    public void PaySuccessWithPollingPollsThroughGameManagerEveryFiveSecondsFortyTimes()
    {
        SDKAndroidLePay pay = new SDKAndroidLePay();
        pay.Init(false, true);
        // A failed result logs no error over 200 frames.
        pay.SdkPayResult("faile");
        Run(200);
        Assert.Empty(Host.Errors);

        pay.SdkPayResult("succese");
        // Each poll logs one error here: the first comes within 110 frames and the second within
        // 250 more. The 50 * 5 * 40 frames count five seconds at 50 frames a second for each of 40
        // polls, and the total stops at 40.
        Run(110);
        Assert.Single(Host.Errors);
        Run(250);
        Assert.Equal(2, Host.Errors.Count());
        Run(50 * 5 * 40);
        Assert.Equal(40, Host.Errors.Count());
    }

    [Fact]
    public void JavaSidePayFailuresGoBackToTheScreenThePayOpenedFromAndPopFailure()
    {
        Utils.shopBuyOrderIDSDK("o1", "");
        Assert.Equal("o1", Utils.xs_buy_order);
        // Both failure callbacks are checked the same way, each after an order is set and the
        // loading screen is opened from the shop.
        foreach (Action fail in new Action[] { Utils.overBuyOrderIDSDK, Utils.deletBuyOrderIDSDK })
        {
            Switch(GameState.GS_SHOP_MENU);
            Utils.setIsLunxu("s1");
            Switch(GameState.GS_Loading_Buy_Menu);
            fail();
            Assert.Equal(GameState.GS_SHOP_MENU, State);
            Assert.False(Utils.buyLoadingWidget.activeSelf);
            Assert.True(Utils.popWidget.activeSelf);
            Assert.Equal("购买失败", Utils.popWidget.GetComponent<popWidgetCS>().text);
            // Hidden again so that the next pass sees the failure pop open anew.
            Utils.popWidget.SetActive(false);
        }
    }
}
