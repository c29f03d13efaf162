/*
 * initText stores text and kind. addShopGold grants a purchase in saved ints: id 4 adds 3 to
 * addPropNumber2, id 5 adds 3 to addPropNumber0, and any other id, such as 2, sets
 * hero_role_unlock_2 to 1.
 */
using UnityEngine;

public class popWidgetCS : MonoBehaviour
{
    public string text;
    public int kind;

    public void initText(string _t, int _cout)
    {
        text = _t;
        kind = _cout;
    }

    //弹窗购买所得：4为3个核弹，5为3个急速，其他为解锁角色
    public void addShopGold(int id)
    {
        UtilsShare utils = UtilsShare.GetUtils();
        switch (id)
        {
            case 4:
                utils.setIntSave("addPropNumber2", utils.getIntSave("addPropNumber2") + 3);
                break;
            case 5:
                utils.setIntSave("addPropNumber0", utils.getIntSave("addPropNumber0") + 3);
                break;
            default:
                utils.setIntSave("hero_role_unlock_" + id, 1);
                break;
        }
    }
}
