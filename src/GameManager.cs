/*
 * Drives the game. Start puts GameState into loading, and each Update advances GameState before
 * ResManager; StartPoll calls whatever poll delegate was assigned.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager ins;

    //请求轮询的支付帮助类
    public System.Action poll;

    public static GameManager GetIns()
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

    void Start()
    {
        GameState.GetIns().SwitchState(GameState.GS_GAME_LOADING);
    }

    void Update()
    {
        GameState.GetIns().tUpdate();
        ResManager.GetIns().tUpdate();
    }

    //轮询交给请求的支付帮助类
    void StartPoll()
    {
        poll();
    }
}
