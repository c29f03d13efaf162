/*
 * Copies upgrade data from UtilsShare. setHeroAttribute takes the first heroAttributeID entry of
 * the selected role as the level, along with hp and my_ap_cout. initAttribute calls getsAttributes
 * before cloning the levels into a separate array, and gathers five item values in a fixed order.
 */
using UnityEngine;

//属性升级：角色生命攻击和五项道具属性
public class attributeUpgradeCS : MonoBehaviour
{
    public int heroLevel;
    public int hp;
    public int ap;
    public int[] attributeLevels;
    public float[] attributeValues;

    public void setHeroAttribute()
    {
        UtilsShare utils = UtilsShare.GetUtils();
        heroLevel = utils.heroAttributeID[utils.hero_role_id][0];
        hp = utils.getHeroHP();
        ap = utils.my_ap_cout;
    }

    public void initAttribute()
    {
        UtilsShare utils = UtilsShare.GetUtils();
        utils.getsAttributes();
        attributeLevels = (int[])utils.attributeUpgradeID.Clone();
        attributeValues = new float[] { utils.my_Invincible_cout, utils.my_FlyingShoes_cout, utils.my_Magnet_cout, utils.my_Double_cout, utils.my_Rage_bomb_cout };
    }
}
