/*
 * init takes a snapshot of the run's distance and coins, and asks whether the tasks of the level
 * saved as input_checkPoint_id are done.
 */
using UnityEngine;

//游戏结果：成败、距离、金币、任务
public class gameWinWidgetCS : MonoBehaviour
{
    public bool isWin;
    public float distance;
    public int gold;
    public bool isTaskDone;

    public void init(bool win)
    {
        isWin = win;
        distance = GameCounter.GetIns().Distance;
        gold = GameCounter.GetIns().CurCoinNum;
        isTaskDone = UtilsShare.GetUtils().isAccomplishTasks(UtilsShare.GetUtils().getIntSave("input_checkPoint_id"));
    }
}
