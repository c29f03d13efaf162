/*
 * randomTitleName picks a loadingTitleString entry with one Random shared by all instances, and
 * Update copies the load percent from SwitchSceneManager each frame.
 */
using UnityEngine;

//载入界面：随机提示和进度
public class loadingWidgetCS : MonoBehaviour
{
    private static System.Random random = new System.Random();

    public string title;
    public int percent;

    public void randomTitleName()
    {
        string[] titles = UtilsShare.GetUtils().loadingTitleString;
        title = titles[random.Next(titles.Length)];
    }

    void Update()
    {
        percent = SwitchSceneManager.GetIns().GetLoadPercent();
    }
}
