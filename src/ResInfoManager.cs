/*
 * Static lookup of game resources by numeric ID. ResUrl and ResName are parallel arrays, so the
 * same index gives a resource path and its short name. Both hold 11 entries, so valid IDs are 0 to
 * 10.
 */
using UnityEngine;

public class ResInfoManager
{
    public static string[] ResUrl = new string[]{
#region 游戏资源
        "Prefabs/item/itemAccelerate",
        "Prefabs/item/itemProtected",
        "Prefabs/item/itemAbsorb",
        "Prefabs/item/itemDouble",
        "Prefabs/item/itemRage",
        "Prefabs/eff/Smoke",
        "Prefabs/eff/Bubbles",
        "Prefabs/bullet/Torpedo",
        "Prefabs/bullet/TorpedoPreEff",
		"Prefabs/item/itemRevive",
		"Prefabs/baozha/baozha",
#endregion
    };

    public static string[] ResName = new string[]{
#region 游戏资源
        "itemAccelerate",
        "itemProtected",
        "itemAbsorb",
        "itemDouble",
        "itemRage",
        "Smoke",
        "Bubbles",
        "Torpedo",
		"TorpedoPreEff",
		"itemRevive",
		"baozha",
#endregion
    };

    /// <summary>
    /// Example: ID 5 gives "Prefabs/eff/Smoke". An ID outside 0 to 10 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string GetUrlByID(int resid)
    {
        return ResUrl[resid];
    }

    public static string GetNameByID(int resid)
    {
        return ResName[resid];
    }
}
