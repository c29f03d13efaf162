/*
 * init records the start time. Update sets number to 3 minus the whole seconds elapsed, so it is 3
 * at 0.5 s and 1 at 2.5 s; at 3 s it hides the widget and starts play.
 */
using UnityEngine;

//倒数3、2、1后开始游戏
public class countDownNumberCS : MonoBehaviour
{
    public const int COUNT = 3;

    public int number;
    private float startTime;

    public void init()
    {
        number = COUNT;
        startTime = Time.time;
    }

    void Update()
    {
        number = COUNT - (int)(Time.time - startTime);
        if (number <= 0)
        {
            gameObject.SetActive(false);
            GameState.GetIns().SwitchState(GameState.GS_PLAYING);
        }
    }
}
