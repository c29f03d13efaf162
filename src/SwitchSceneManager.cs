/*
 * Drives scene transitions behind a loading screen while the game is in GS_SCENE_LOADING. Each
 * public entry point sets LoadingState and totalResNum, resets progress, and then starts either a
 * scene load or the ClearScene coroutine. ClearScene tears down the current level over three
 * frames and adds 100 to curResNum. GameState calls tUpdate every frame. tUpdate spawns the hero
 * and items once curResNum nears its target, advances progressIndex one step toward curResNum, and
 * at 100% switches GameState to the screen that follows this kind of load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SwitchSceneManager : MonoBehaviour
{
    //装载场景
    public const byte LOADING_SCENE = 0;
    //场景卸载
    public const byte LOADING_UNLOAD_SCENE = 1;
    //场景切换
    public const byte LOADING_SWITCH_SCENE = 2;
    //场景载入角色属性界面
    public const byte LOADING_SWITCH_ROLEAT = 3;
    //载入完成
    private const byte LOADING_SCENE_DONG = 4;

    private static SwitchSceneManager ins;
    /// <summary>
    /// progressIndex trails curResNum by at most one step per tUpdate, so the percentage climbs
    /// smoothly even when curResNum jumps.
    /// </summary>
    private int progressIndex = 0;//读取进度
    /// <summary>
    /// Public so that other components can report loaded resources. ClearScene adds 25, 25 and 50
    /// to it.
    /// </summary>
    public int curResNum; //当前的资源个数量	
    private int totalResNum = 100; //总的资源量，暂定100，根据每个关卡的资源读取数量进行定制

    private int curSceneID; //当前场景编号
    public byte LoadingState;//读取状态

    public static SwitchSceneManager GetIns()
    {
        return ins;
    }

    public int GetLoadPercent()
    {
        // Integer division. Example: totalResNum 200 and progressIndex 150 give 75. The result
        // reaches 100 only when progressIndex equals totalResNum.
        return progressIndex * 100 / totalResNum;
    }

    void ResetProgress()
    {
        progressIndex = 0;
        curResNum = 0;
    }
    void Awake()
    {
        ins = this;
    }
    void OnDestroy()
    {
        ins = null;
    }

    //载入场景
    public void SwitchScene(int level)
    {
        // Switching state first makes GameState start calling tUpdate through onSceneLoading.
        GameState.GetIns().SwitchState(GameState.GS_SCENE_LOADING);
        ResetProgress();
        curSceneID = level;
        totalResNum = 100;

        // curResNum starts at 0 here and must reach 95 through other code before the hero and
        // items are created.
        LoadingState = LOADING_SCENE;
        SceneManager.GetIns().LoadScene(level);
    }

    void InitSkillAttr()
    {
        Hero hero = Hero.GetIns();

        // The shield duration is the base plus a flat skill bonus. The magnet below is scaled
        // instead: base 10 with bonus 2 gives 10 + 10 * 2 = 30.
        hero.heroProtectedComp.DurSec = UtilsShare.GetUtils().my_Invincible_cout + UtilsShare.GetUtils().my_skill_add_Invincible;

        hero.heroAccelerateComp.DurSec = UtilsShare.GetUtils().my_FlyingShoes_cout;

        hero.heroAbsorbComp.DurSec = UtilsShare.GetUtils().my_Magnet_cout + UtilsShare.GetUtils().my_Magnet_cout * UtilsShare.GetUtils().my_skill_add_Magnet;
    }

    //角色升级界面载入
    public void UnloadScene2RoleAttr()
    {
        GameState.GetIns().SwitchState(GameState.GS_SCENE_LOADING);
        LoadingState = LOADING_SWITCH_ROLEAT;
        ResetProgress();
        totalResNum = 100;

        StartCoroutine("ClearScene");
    }

    //载入下一关卡资源
    public void Switch2NextLevel(int level)
    {

        GameState.GetIns().SwitchState(GameState.GS_SCENE_LOADING);
        ResetProgress();
        LoadingState = LOADING_SWITCH_SCENE;
        curSceneID = level;
        // Twice the usual total: ClearScene fills the first 100, and then the new scene load must
        // bring curResNum to 195.
        totalResNum = 200;
        StartCoroutine("ClearScene");
    }
    //清空场景
    public void UnloadScene()
    {
        GameState.GetIns().SwitchState(GameState.GS_SCENE_LOADING);
        LoadingState = LOADING_UNLOAD_SCENE;
        ResetProgress();
        totalResNum = 100;

        StartCoroutine("ClearScene");
    }

    void loadItems()
    {
        MapInfo mapInfo = SceneManager.GetIns().mapInfo;

        if (mapInfo.bHasItemAccelerate == true)
        {
            //生成飞行鞋
            SpriteInfo spriteItem = new SpriteInfo();
            spriteItem.Name = "ItemAccelete";
            // ResID 0, 1 and 2 are the positions of itemAccelerate, itemProtected and itemAbsorb
            // in ResInfoManager's tables.
            spriteItem.ResID = 0;
            spriteItem.MoveSpeed = 0.03f;
            Item item = ItemFactory.CreateItem(spriteItem);
            ItemManager.GetIns().AddItem(item);
        }
        if (mapInfo.bHasItemProtec == true)
        {
            //生成保护罩
            SpriteInfo spritePro = new SpriteInfo();
            spritePro.Name = "Protected";
            spritePro.ResID = 1;
            spritePro.MoveSpeed = 0.03f;
            Item pro = ItemFactory.CreateItem(spritePro);
            ItemManager.GetIns().AddItem(pro);
            //加入道具列表
        }
        if (mapInfo.bHasItemAbsorb == true)
        {
            //生成磁铁
            SpriteInfo spriteAbs = new SpriteInfo();
            spriteAbs.Name = "Absorb";
            spriteAbs.ResID = 2;
            spriteAbs.MoveSpeed = 0.03f;
            Item abs = ItemFactory.CreateItem(spriteAbs);
            ItemManager.GetIns().AddItem(abs);
            //加入道具列表

        }
        if (mapInfo.bHasItemDouble == true)
        {
        }

    }

    IEnumerator ClearScene()
    {
        // The old scene is unloaded first, and a frame passes before the hero and sprites are
        // destroyed.
        SceneManager.GetIns().UnLoadScene();
        curResNum = curResNum + 25;

        //等待帧
        yield return 0;

        //先清除角色
        DestroyImmediate(Hero.GetIns().gameObject);
        //最增加的资源
        SpriteManager.GetIns().Unload();
        ItemManager.GetIns().ClearItemList();
        // ID counters restart at 0, so the next level numbers items, scene sprites and torpedoes
        // from the start. No ID collides, because the sprite registry was emptied just above.
        ItemFactory.ItemIDCounter = 0;
        SceneSprFactory.SceneSprIDCounter = 0;
        TorpedoFactory.TorpedoIDCounter = 0;
        PoolManager.GetIns().Clear();

        //等待帧
        curResNum = curResNum + 25;

        yield return 0;
        // Runs after the pool is cleared and the objects destroyed, so their unused assets can be
        // freed.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();


        curResNum = curResNum + 50;

        //等待帧
        yield return 0;

    }


    public void tUpdate()
    {
        // The threshold is 95 rather than 100, leaving room for the final step: once the hero and
        // items exist, curResNum is set to exactly 100.
        if (LoadingState == LOADING_SCENE && curResNum >= 95)
        {
            GameCounter.GetIns().Reset();

            //重置主角基本信息
            SpriteInfo mySpriteInfo = new SpriteInfo();
            mySpriteInfo.ID = UtilsShare.GetUtils().hero_role_id;
            mySpriteInfo.heroInfo = new HeroInfo();
            mySpriteInfo.heroInfo.Hp = UtilsShare.GetUtils().my_hp_cout;
            HeroFactory.CreateHero(mySpriteInfo);

            //生成道具
            loadItems();

            LoadingState = LOADING_SCENE_DONG;

            // With totalResNum 100, this lets progressIndex catch up to 100 and the percentage
            // reach 100.
            curResNum = 100;

            InitSkillAttr();
        }

        if (LoadingState == LOADING_SWITCH_SCENE)
        {

            // The same spawn step as a first load, but against the doubled target of 200.
            if (curResNum >= 195)
            {

                GameCounter.GetIns().Reset();//验证次数重置


                //重置主角基本信息
                SpriteInfo mySpriteInfo = new SpriteInfo();
                mySpriteInfo.ID = UtilsShare.GetUtils().hero_role_id;
                mySpriteInfo.heroInfo = new HeroInfo();
                mySpriteInfo.heroInfo.Hp = UtilsShare.GetUtils().my_hp_cout;
                HeroFactory.CreateHero(mySpriteInfo);

                //生成道具
                loadItems();

                LoadingState = LOADING_SCENE_DONG;

                curResNum = 200;
                InitSkillAttr();

            }
            else if (curResNum == 100)
            {
                // A count of exactly 100 means ClearScene has finished, so the next level is
                // loaded using the ID saved by Switch2NextLevel.
                SceneManager.GetIns().LoadScene(curSceneID);
            }

        }

        // One step per call. Example: if curResNum jumps from 50 to 100, progressIndex needs 50
        // more tUpdate calls to catch up.
        if (curResNum > progressIndex)
        {
            progressIndex++;
        }

        if (GetLoadPercent() >= 100)
        {

            // LOADING_SWITCH_SCENE has no branch of its own. It becomes LOADING_SCENE_DONG once
            // the hero is created, and then leads to GS_GETREADY like a normal load.
            if (LoadingState == LOADING_SCENE_DONG)
            {
                GameState.GetIns().SwitchState(GameState.GS_GETREADY);
            }
            else if (LoadingState == LOADING_UNLOAD_SCENE)
            {
                GameState.GetIns().SwitchState(GameState.GS_GAME_MAPS);
            }
            else if (LoadingState == LOADING_SWITCH_ROLEAT)
            {
                GameState.GetIns().SwitchState(GameState.GS_ATTRIBUTEUPGRADE);
            }

        }

    }
}
