/*
 * Checks start-up and stamina. Start() must pass through GS_GAME_LOADING before GS_GAME_MENU, load
 * the tables and set the default saves. A second start keeps existing saves and refills stamina
 * for the time passed. Stamina then regains one point each time its countdown runs out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void StartGoesThroughLoadingToTheMenuWithTheTablesAndASecondStartKeepsTheSaves()
    {
        // The loading switch must appear in Host.Logs before the menu switch.
        int loading = Host.Logs.IndexOf("GameState.SwitchState:" + GameState.GS_GAME_LOADING);
        Assert.True(loading >= 0 && loading < Host.Logs.IndexOf("GameState.SwitchState:" + GameState.GS_GAME_MENU));
        Assert.Empty(Host.Errors);
        Assert.Equal(3, Utils.hero_role_max);
        Assert.Equal(9, Utils.shopListString.Length);
        Assert.All(Utils.attribute_upgradeTXT_string, rows => Assert.Equal(3, rows.Length));
        Assert.Equal("1,0,5", Utils.attribute_upgradeTXT_string[0][0]);
        Assert.Equal(100, Utils.my_power_max);
        Assert.Equal(3, Utils.my_hp_cout);
        Assert.True(Utils.playMenuUIWidget.activeSelf);
        Assert.Equal(3, Utils.getIntSave("addPropNumber1"));

        Utils.setIntSave("CoinNum", 70);
        Utils.setIntSave("my_power_cout", 90);
        // The last time is set 370.5 s ago. At 180 s per point that is two points, 90 to 92, with
        // 10 s used, which leaves 170 on the timer.
        Utils.setStringSave("last_Time_cout", "" + (System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - (6 * 60 + 10) * 1000 - 500));
        Start();

        Assert.Equal(3, Utils.getIntSave("addPropNumber1"));
        Assert.Equal(70, Counter.CoinNum);
        Assert.Equal(92, Utils.my_power_cout);
        Assert.Equal(170, Utils.power_time_m);
        Assert.Equal(GameState.GS_GAME_MENU, State);
    }

    [Fact]
    public void StaminaCountsDownWhileTheGameRunsAndComesBackOneAtATimeUpToTheMax()
    {
        Run(9100);
        Utils.my_power_cout = 50;
        Utils.setTimePower();
        // The timer is set to 2. When it ticks down past 1, stamina gains one point, the new value
        // is saved, and the timer resets to 180.
        Utils.power_time_m = 2;
        RunUntil(() => Utils.power_time_m == 1, 60);
        Assert.Equal(50, Utils.my_power_cout);
        RunUntil(() => Utils.my_power_cout == 51, 60);
        Assert.Equal(51, Utils.getIntSave("my_power_cout"));
        Assert.Equal(180, Utils.power_time_m);

        // 51 plus 60 is capped at the maximum, so 100 is saved.
        Utils.addPowerNum(60);
        Assert.Equal(100, Utils.getIntSave("my_power_cout"));
    }
}
