/*
 * init fetches the task table for the saved level, passing a tag string. While the widget is
 * active, an ENTER press hides it and switches to the countdown state.
 */
using UnityEngine;

//关卡任务，确认后开始倒数
public class mapMissionCS : MonoBehaviour
{
    public string[] task;

    public void init()
    {
        task = UtilsShare.GetUtils().getTaskTable(UtilsShare.GetUtils().getIntSave("input_checkPoint_id"), "[ffff00]");
    }

    void Update()
    {
        if (InputManager.GetIns().KeyDown(InputManager.ENTER))
        {
            gameObject.SetActive(false);
            GameState.GetIns().SwitchState(GameState.GS_COUNTDOWN);
        }
    }
}
