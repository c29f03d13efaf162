/*
 * Finite-state holder for the game flow, reachable through a static instance set in Awake.
 * SwitchState records the previous state, runs a one-time entry action for a few states, and
 * reports the new state to UtilsShare. tUpdate runs the per-frame work of the current state.
 * States without a case in either switch do nothing there.
 */
using UnityEngine;

public class GameState : MonoBehaviour
{
    /// <summary>
    /// Also the default value of curState, so before any SwitchState call the game counts as being
    /// in this state.
    /// </summary>
    public const byte GS_PRERARE = 0;
    public const byte GS_GAME_LOADING = 1;  //游戏设置加载
    public const byte GS_GAME_MENU = 2;		//菜单
    public const byte GS_ROLE_SELECT = 3; // 角色选择界面
    public const byte GS_ATTRIBUTEUPGRADE = 4;  // 属性升级界面
    public const byte GS_SHOP_MENU = 5; //角色商店
    public const byte GS_GAME_MAPS = 6; //部分关卡选择菜单
    public const byte GS_MUSIC_MENU = 7; //背景音乐选择菜单
    public const byte GS_DUIHUSN_MENU = 8; //兑换菜单
    public const byte GS_Loading_Buy_Menu = 9; //载入游戏商城菜单

    public const byte GS_SCENE_LOADING = 16; //加载场景
    public const byte GS_GETREADY = 17; //bgm 起来
    public const byte GS_COUNTDOWN = 18; // 倒计时
    public const byte GS_PLAYING = 19;		//游戏进行中
    public const byte GS_PAUSE = 20;		//游戏暂停
    public const byte GS_GAMEBUY = 21;		//游戏未结束
    public const byte GS_SUCCESS = 23;		//游戏通关	
    public const byte GS_GAMEOVER = 24;		//游戏结束
    public const byte GS_RESURRECTION = 25;  //复活界面

    private static GameState ins;

    private byte curState;
    private byte preState;

    public static GameState GetIns()
    {
        return ins;
    }

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        ins = null;
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="state"></param>
    public void SwitchState(byte state)
    {
        preState = curState;
        curState = state;
        Log.v("GameState.SwitchState:{0}", state);

        switch (state)
        {
            case GS_GETREADY:
                initPrepare();
                break;
            case GS_GAME_LOADING:
                initLoading();
                break;
            case GS_SCENE_LOADING:
                initSceneLoading();
                break;
            case GS_PLAYING:
                //---------------游戏开始强制向下-------------------
                if (Hero.GetIns().fsm.IsCurrStateID("MOVE_DOWN")== false)
                {
                    Hero.GetIns().MoveDown();
                }
                SceneManager.GetIns().bBgScroll = true;
                break;
        }


        // Uses curState rather than state. For GS_GAME_LOADING, initLoading has already switched
        // to GS_GAME_MENU, so UtilsShare receives GS_GAME_MENU twice and never receives
        // GS_GAME_LOADING.
        UtilsShare.GetUtils().setState(curState);
    }

    public bool IsCurState(byte state)
    {
        if (curState == state)
        {
            return true;
        }

        return false;
    }

    public byte GetCurState()
    {
        return curState;
    }

    public void tUpdate()
    {
        switch (curState)
        {
            case GS_PRERARE:
                onPrepare();
                break;
            case GS_GAME_LOADING:
                onLoading();
                break;
            case GS_SCENE_LOADING:
                onSceneLoading();
                break;
            case GS_PLAYING:
                // Updates the scene, then the sprites, then the hero, every frame while playing.
                // SpriteManager.tUpdate also rechecks this state itself.
                SceneManager.GetIns().tUpdate();
                SpriteManager.GetIns().tUpdate();
                Hero.GetIns().tUpdate();
                break;
        }
    }

    void initPrepare()
    {
        // Entered on GS_GETREADY. Builds the level with scrolling off until GS_PLAYING switches it
        // back on.
        SceneManager.GetIns().GenerateLevel();
		SceneManager.GetIns().bBgScroll = false;
    }


    void onPrepare()
    {
    }

    void initLoading()
    {
        SkillInfoManager.GetIns().InitSkill();

        // Re-entrant call: by the time this returns, curState is GS_GAME_MENU and preState is
        // GS_GAME_LOADING.
        SwitchState(GS_GAME_MENU);
    }

    void onLoading()
    {

    }


    void initSceneLoading()
    {

    }

    void onSceneLoading()
    {
        // While a scene loads, SwitchSceneManager advances the progress and calls SwitchState
        // itself when it reaches 100%.
        SwitchSceneManager.GetIns().tUpdate();
    }

}
