/*
 * Loads levels through SwitchSceneManager and checks four things: what a load builds, what leaving
 * a level clears and which state follows, that covering a level's distance wins it, and that hero
 * figures and tasks come from the tables. Each test begins at the menu that the Game base class
 * reaches.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void SwitchSceneLoadsTheLevelsMapInfoHeroItemsAndTorpedoes()
    {
        Load(1);

        // Loading is over once GS_GETREADY is reached, so the percent already reads 100.
        Assert.Equal(100, SwitchSceneManager.GetIns().GetLoadPercent());
        Assert.Equal(300f, SceneManager.GetIns().mapInfo.TotalDis);
        Assert.Equal(3, Hero.GetIns().Date.heroInfo.Hp);
        Assert.Equal(5f + 5f, Hero.GetIns().heroProtectedComp.DurSec);
        Assert.Equal(3, ItemManager.GetIns().itemList.Count);
        Assert.Equal(5, SpriteManager.GetIns().spriteList.OfType<Torpedo>().Count());
        Assert.Equal(8, SpriteManager.GetIns().spriteList.Count);
        Assert.Equal(1, Utils.getIntSave("input_checkPoint_id"));
    }

    [Fact]
    public void LeavingALevelClearsItAndEndsInTheNextLevelTheMapsOrTheAttributes()
    {
        Load(0);
        SwitchSceneManager.GetIns().Switch2NextLevel(1);
        RunUntil(() => State == GameState.GS_GETREADY);
        Assert.Equal(300f, SceneManager.GetIns().mapInfo.TotalDis);
        Assert.Equal(8, SpriteManager.GetIns().spriteList.Count);
        Assert.Equal(ItemFactory.ID_BASE, ItemManager.GetIns().itemList[0].Date.ID);

        SwitchSceneManager.GetIns().UnloadScene();
        RunUntil(() => State == GameState.GS_GAME_MAPS);
        Assert.Null(Hero.GetIns());
        Assert.Empty(SpriteManager.GetIns().spriteList);
        Assert.Empty(ItemManager.GetIns().itemList);

        Load(0);
        SwitchSceneManager.GetIns().UnloadScene2RoleAttr();
        RunUntil(() => State == GameState.GS_ATTRIBUTEUPGRADE);
        Assert.Empty(SpriteManager.GetIns().spriteList);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RunningTheLevelsDistanceWinsAndUnlocksTheNextCheckpoint()
    {
        Load(0);
        Play();
        // Raised so that hits along the way cannot end the run before the distance is covered.
        Hero.GetIns().Date.heroInfo.Hp = 99;
        Run(50);
        // Fifty frames cover about 10 units, about 0.2 a frame.
        Assert.InRange(Counter.Distance, 9.9f, 10.1f);

        RunUntil(() => State == GameState.GS_SUCCESS);
        Assert.True(Counter.Distance >= 200f);
        // Winning level 0 saves checkpoint 1, the next one.
        Assert.Equal(1, Utils.getIntSave("checkPoint_id"));
        Assert.True(Utils.gameWinWidget.GetComponent<gameWinWidgetCS>().isWin);
        Assert.True(Utils.gameWinWidget.GetComponent<gameWinWidgetCS>().isTaskDone);
    }

    [Fact]
    public void HeroFiguresAndTasksComeFromTheTables()
    {
        Utils.hero_role_id = 1;
        // Role 1 with attribute ids 2, 3 and 1 gives the figures below. Then setting
        // attributeUpgradeID[0] to 3 and calling getsAttributes gives an invincible count of 12.
        Utils.heroAttributeID[1] = new int[] { 2, 3, 1 };
        Assert.Equal(600, Utils.getHeroHP());
        Assert.Equal(6, Utils.my_hp_cout);
        Assert.Equal(20, Utils.my_ap_cout);
        Assert.Equal(20, Utils.my_skill_add_gold);
        Assert.Equal(30, Utils.my_skill_God_bless);
        Utils.attributeUpgradeID[0] = 3;
        Utils.getsAttributes();
        Assert.Equal(12f, Utils.my_Invincible_cout);

        Assert.Equal(new[] { "[c]前进[-] 100 [c]米[-]", "gameUIGold", "50" }, Utils.getTaskTable(0, "[c]"));
        Assert.Equal("急速", Utils.getTaskTable(1, "")[1]);
        Assert.False(Utils.isAccomplishTasks(0));
        // Task 0 counts as done once Distance reaches 100, the figure in its text, and it pays the
        // 50 coins in its third field.
        Counter.Distance = 100;
        Assert.True(Utils.isAccomplishTasks(0));
        int coins = Counter.CoinNum;
        Utils.getAccomplishTasks(0);
        Assert.Equal(coins + 50, Counter.CoinNum);
        Utils.getAccomplishTasks(1);
        // Task 1 leaves a count of 3 under addPropNumber0.
        Assert.Equal(3, Utils.getIntSave("addPropNumber0"));
    }
}
