/*
 * init shows coins with power hidden. isShowPower runs init, then turns power on and copies the
 * current and maximum power.
 */
using UnityEngine;

//顶部：金币和体力
public class topAttributeTitleCS : MonoBehaviour
{
    public int gold;
    public bool showPower;
    public int power;
    public int powerMax;

    public void init()
    {
        gold = GameCounter.GetIns().CoinNum;
        showPower = false;
    }

    public void isShowPower()
    {
        init();
        showPower = true;
        power = UtilsShare.GetUtils().my_power_cout;
        powerMax = UtilsShare.GetUtils().my_power_max;
    }
}
