/*
 * showMaps copies the map names and the saved checkPoint_id into fields.
 */
using UnityEngine;

//地图：关卡名和已解锁关卡
public class mapuiWidgetCs : MonoBehaviour
{
    public bool is_butt_next;
    public string[] maps;
    public int unlocked;

    public void showMaps()
    {
        maps = UtilsShare.GetUtils().mapsName;
        unlocked = UtilsShare.GetUtils().getIntSave("checkPoint_id");
    }
}
