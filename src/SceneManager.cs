/*
 * Runs a level. LoadScene fills mapInfo, and GenerateLevel places torpedoes along it. While
 * bBgScroll is set, tUpdate adds run distance to GameCounter and switches to success at the total.
 * mapInfo must be loaded before either of the latter two runs; Init and UnLoadScene clear it.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
    public const float RUN_SPEED = 10f; //每秒前进距离
    public const float TORPEDO_SPACE = 50f; //鱼雷间距
    public const float TORPEDO_SPEED = 10f; //鱼雷速度

    private static SceneManager ins;

    public bool bBgScroll; //背景滚动
    public MapInfo mapInfo;

    public static SceneManager GetIns()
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

    public void Init()
    {
        bBgScroll = false;
        mapInfo = null;
    }

    //读取关卡信息：总距离,急速,保护罩,磁铁,双倍
    public void LoadScene(int level)
    {
        // level indexes the strings from mapInfo.txt. Each string needs five comma fields, and
        // only exactly 1 turns an item on, so 3000,1,0,1,0 means 3000 units with accelerate and
        // absorb.
        string[] line = UtilsShare.GetUtils().readFileStrings("mapInfo.txt")[level].Split(',');
        mapInfo = new MapInfo();
        mapInfo.TotalDis = float.Parse(line[0]);
        mapInfo.bHasItemAccelerate = line[1] == "1";
        mapInfo.bHasItemProtec = line[2] == "1";
        mapInfo.bHasItemAbsorb = line[3] == "1";
        mapInfo.bHasItemDouble = line[4] == "1";
        UtilsShare.GetUtils().setIntSave("input_checkPoint_id", level);

        SwitchSceneManager.GetIns().curResNum += 100;
    }

    public void UnLoadScene()
    {
        Init();
    }

    //沿关卡距离放置鱼雷
    public void GenerateLevel()
    {
        // Places one torpedo every 50 units, stopping short of the total: a total of 120 gives
        // torpedoes at 50 and 100.
        for (float x = TORPEDO_SPACE; x < mapInfo.TotalDis; x += TORPEDO_SPACE)
        {
            SpriteInfo info = new SpriteInfo();
            info.Name = "Torpedo";
            info.MoveSpeed = TORPEDO_SPEED;
            Torpedo torpedo = TorpedoFactory.CreateTorpedo(info);
            torpedo.trmComp.x = x;
        }
    }

    public void tUpdate()
    {
        if (!bBgScroll)
        {
            return;
        }
        // The speed is 10 units a second, or 20 while accelerate is on, which adds 0.2 or 0.4 per
        // 0.02 s frame.
        float speed = Hero.GetIns().heroAccelerateComp.IsOn() ? RUN_SPEED * 2 : RUN_SPEED;
        GameCounter.GetIns().Distance += speed * Time.deltaTime;

        if (GameCounter.GetIns().Distance >= mapInfo.TotalDis)
        {
            bBgScroll = false;
            GameState.GetIns().SwitchState(GameState.GS_SUCCESS);
        }
    }
}
