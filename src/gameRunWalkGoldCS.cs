/*
 * Copies the run's distance and coins from GameCounter on each Update; init copies them at once.
 */
using UnityEngine;

//跑步界面：已跑距离和本局金币
public class gameRunWalkGoldCS : MonoBehaviour
{
    public float walk;
    public int gold;

    public void init()
    {
        Update();
    }

    void Update()
    {
        walk = GameCounter.GetIns().Distance;
        gold = GameCounter.GetIns().CurCoinNum;
    }
}
