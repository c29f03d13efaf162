/*
 * Drives GameState through each state and checks that the matching Utils widget is active and
 * holds the expected values. It also covers the mission screen and the countdown into play, the
 * pop title, jumping between states, and code redemption. Each test starts from the shared Game
 * fixture. Load(0) must come before the in-game states so their widgets have a level behind them.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScreenTests : Game
{
    /// <summary>
    /// Asserts that the widget is shown before it returns the component, so each check also
    /// confirms that the state opened that screen.
    /// </summary>
    static T Screen<T>(GameObject widget) where T : class
    {
        Assert.True(widget.activeSelf);
        return widget.GetComponent<T>();
    }

    [Fact]
    public void EachStateOpensItsScreenWithItsValues()
    {
        Switch(GameState.GS_ROLE_SELECT);
        Assert.Equal("阿蓝", Screen<choiceRoleUiCS>(Utils.choiceRoleUIWidget).roleName);
        Assert.Equal(100, Screen<topAttributeTitleCS>(Utils.topAttributeTitleWidget).power);
        Switch(GameState.GS_ATTRIBUTEUPGRADE);
        Assert.Equal(300, Screen<attributeUpgradeCS>(Utils.AttibuteUpgradeWidget).hp);
        // The first upgrade value, 5, matches the "1,0,5" row that StartTests reads from the
        // attribute upgrade table.
        Assert.Equal(5f, Utils.AttibuteUpgradeWidget.GetComponent<attributeUpgradeCS>().attributeValues[0]);
        Switch(GameState.GS_SHOP_MENU);
        Assert.Equal(5, Screen<shopWidgetCS>(Utils.shopMenuWidget).goods.Count);
        Switch(GameState.GS_GAME_MAPS);
        Assert.Equal("海底世界", Screen<mapuiWidgetCs>(Utils.mapUIWidget).maps[0]);
        Switch(GameState.GS_MUSIC_MENU);
        Assert.True(Utils.musicWidget.activeSelf);
        Switch(GameState.GS_DUIHUSN_MENU);
        Assert.Equal("", Screen<inputPopWidgetCS>(Utils.duihuanWidget).code);
        Switch(GameState.GS_Loading_Buy_Menu);
        Assert.True(Utils.buyLoadingWidget.activeSelf);
        Switch(GameState.GS_SCENE_LOADING);
        // The loading title must be one of the strings in Utils.loadingTitleString.
        Assert.Contains(Screen<loadingWidgetCS>(Utils.loadingWidget).title, Utils.loadingTitleString);

        // Loads level 0 so the game-run and in-level widgets that follow have values. The level's
        // goal is 200 and the walk counter starts at 0.
        Load(0);
        Assert.Equal(200f, Screen<gameRunUIWidget>(Utils.gameUIWidget).goal);
        Assert.Equal(0f, Utils.gameUIWidget.GetComponent<gameRunWalkGoldCS>().walk);
        Switch(GameState.GS_COUNTDOWN);
        Assert.Equal(3, Screen<countDownNumberCS>(Utils.CountDownNuberWidget).number);
        Switch(GameState.GS_PAUSE);
        Assert.Equal(TitleState.pauseState, Screen<pauseWidgetCS>(Utils.pauseWidget).titleState);
        Switch(GameState.GS_GAMEBUY);
        // Buying during play opens the pop with kind 4. Kind 2 in a later test comes from
        // setPopTitle.
        Assert.Equal(4, Screen<popWidgetCS>(Utils.popWidget).kind);
        Switch(GameState.GS_RESURRECTION);
        Assert.Equal(TitleState.resurrectionState, Screen<pauseWidgetCS>(Utils.pauseWidget).titleState);
        Switch(GameState.GS_SUCCESS);
        Assert.True(Screen<gameWinWidgetCS>(Utils.gameWinWidget).isWin);
        Switch(GameState.GS_GAMEOVER);
        Assert.False(Screen<gameWinWidgetCS>(Utils.gameWinWidget).isWin);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(KeyCode.Return)]
    [InlineData((KeyCode)10)]
    public void EnterOnTheMissionStartsTheCountdownWhichStartsPlay(KeyCode enter)
    {
        Load(0);
        Assert.Equal("[ffff00]前进[-] 100 [ffff00]米[-]", Screen<mapMissionCS>(Utils.mapMissionWidget).task[0]);
        // Five frames after loading, the level should be waiting in GS_GETREADY with the mission
        // shown.
        Run(5);
        Assert.Equal(GameState.GS_GETREADY, State);

        // The key is pressed for one frame. One more frame is needed before the state reads
        // GS_COUNTDOWN.
        Run(1, enter);
        Run(1);
        Assert.Equal(GameState.GS_COUNTDOWN, State);
        Assert.False(Utils.mapMissionWidget.activeSelf);
        countDownNumberCS countDown = Utils.CountDownNuberWidget.GetComponent<countDownNumberCS>();
        List<int> shown = new List<int>();
        // Records each number the countdown shows, once, until play begins.
        RunUntil(() =>
        {
            if (!shown.Contains(countDown.number)) shown.Add(countDown.number);
            return State == GameState.GS_PLAYING;
        });
        // The countdown shows 3, 2, 1 and 0 in that order, then play starts and the background
        // scrolls.
        Assert.Equal(new[] { 3, 2, 1, 0 }, shown);
        Assert.True(SceneManager.GetIns().bBgScroll);
    }

    [Fact]
    public void PopTitleShowsAndJumpStateLeavesForTheShopOrTheNextState()
    {
        Utils.setPopTitle("hi", 2);
        Assert.Equal("hi", Screen<popWidgetCS>(Utils.popWidget).text);
        Assert.Equal(2, Utils.popWidget.GetComponent<popWidgetCS>().kind);

        Switch(GameState.GS_ATTRIBUTEUPGRADE);
        // setJumpState only leaves the current state when is_Jump_state is set. It then hides the
        // current screen and opens nextUtilsState.
        Utils.nextUtilsState = GameState.GS_SHOP_MENU;
        Utils.is_Jump_state = true;
        Utils.setJumpState();
        Assert.Equal(GameState.GS_SHOP_MENU, State);
        Assert.False(Utils.AttibuteUpgradeWidget.activeSelf);
        Assert.Equal(5, Screen<shopWidgetCS>(Utils.shopMenuWidget).goods.Count);

        Load(0);
        // Jumping from the win screen opens a shop that lists 4 goods, not the 5 shown from the
        // menu.
        Switch(GameState.GS_SUCCESS);
        Utils.is_Jump_state = true;
        Utils.setJumpState();
        Assert.False(Utils.gameWinWidget.activeSelf);
        Assert.Equal(4, Screen<shopWidgetCS>(Utils.shopMenuWidget).goods.Count);
        // The flag is not set again, so this call leaves the state at GS_SUCCESS.
        Utils.setJumpState();
        Assert.Equal(GameState.GS_SUCCESS, State);
    }

    [Fact]
    public void RedeemingACodeAddsItsGoodsWithStaminaCappedAndListsThemInThePop()
    {
        int coins = Counter.CoinNum;
        int[] props = { Utils.getIntSave("addPropNumber0"), Utils.getIntSave("addPropNumber1"), Utils.getIntSave("addPropNumber2") };
        // Stamina starts at 95, and the code grants 10 more. The total is capped at the maximum of
        // 100, not raised to 105.
        Utils.my_power_cout = 95;
        Utils.getInputPopMsg("100", "1", "2", "3", "10", "0");
        Assert.Equal(coins + 100, Utils.getIntSave("CoinNum"));
        Assert.Equal(props[0] + 1, Utils.getIntSave("addPropNumber0"));
        Assert.Equal(props[1] + 2, Utils.getIntSave("addPropNumber1"));
        Assert.Equal(props[2] + 3, Utils.getIntSave("addPropNumber2"));
        Assert.Equal(100, Utils.my_power_cout);
        Assert.Equal("成功兑换，获得100个金币1个急速2个重生3个核弹10点体力", Screen<popWidgetCS>(Utils.popWidget).text);

        Utils.popWidget.SetActive(false);
        // A code worth nothing still shows the success prefix and changes no counts.
        Utils.getInputPopMsg("0", "0", "0", "0", "0", "0");
        Assert.Equal("成功兑换，获得", Screen<popWidgetCS>(Utils.popWidget).text);
        Assert.Equal(coins + 100, Utils.getIntSave("CoinNum"));
    }
}
