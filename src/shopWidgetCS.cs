/*
 * init keeps, as text, the shop lines whose third comma field equals topId, so topId 1 keeps
 * a,b,1, and a line with fewer than three fields throws. addShopGold reads id 3 from my_power_cout
 * and other ids from addPropNumber plus the id.
 */
using UnityEngine;
using System.Collections.Generic;

//商店：ShopGold.txt中当前页签的商品
public class shopWidgetCS : MonoBehaviour
{
    public int topId; //0金币 1道具
    public List<string> goods = new List<string>();
    public int propId;
    public int propNum;

    public void setTopId(int id)
    {
        topId = id;
    }

    public void init()
    {
        goods.Clear();
        foreach (string line in UtilsShare.GetUtils().shopListString)
        {
            if (line.Split(',')[2] == "" + topId)
            {
                goods.Add(line);
            }
        }
    }

    //显示购买后的道具数量，3为体力
    public void addShopGold(int type, int id)
    {
        propId = id;
        propNum = id == 3 ? UtilsShare.GetUtils().my_power_cout : UtilsShare.GetUtils().getIntSave("addPropNumber" + id);
    }
}
