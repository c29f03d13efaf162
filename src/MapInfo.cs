/// <summary>
/// One level's settings, which SceneManager.LoadScene fills from mapInfo.txt.
/// </summary>
public class MapInfo
{
    public float TotalDis; //关卡总距离
    public bool bHasItemAccelerate;
    public bool bHasItemProtec;
    public bool bHasItemAbsorb;
    public bool bHasItemDouble;
}
