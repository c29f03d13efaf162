/// <summary>
/// Per-sprite data that the factories fill in and attach to a sprite.
/// </summary>
public class SpriteInfo
{
    public byte Type;
    public int ID;
    public string Name;
    public int ResID;
    public float MoveSpeed;
    public HeroInfo heroInfo;
}
