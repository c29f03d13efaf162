/*
 * Keeps counts in one live instance that Awake sets and OnDestroy clears. CoinNum and StarNum are
 * totals that Reset leaves alone; the rest belong to one run, and Reset zeroes them. Hero, Item
 * and SceneManager add to them during play.
 */
using UnityEngine;

public class GameCounter : MonoBehaviour
{
    private static GameCounter ins;

    public int CoinNum; //金币
    public int StarNum; //星星
    //本局计数
    public int CurCoinNum;
    public float Distance;
    public int KillMonsterNum;
    public int KillBossNum;
    public int DieNum;
    public int ItemProtectNum;
    public int ItemAbsorbNum;
    public int ItemAccelerateNum;

    public static GameCounter GetIns()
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

    //本局计数清零
    public void Reset()
    {
        CurCoinNum = 0;
        Distance = 0;
        KillMonsterNum = 0;
        KillBossNum = 0;
        DieNum = 0;
        ItemProtectNum = 0;
        ItemAbsorbNum = 0;
        ItemAccelerateNum = 0;
    }
}
