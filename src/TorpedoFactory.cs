/// <summary>
/// Gives each torpedo the next ID from 20000, resource 7, an object through TSprite.Take and the
/// idle state; the first torpedo gets ID 20000.
/// </summary>
public class TorpedoFactory
{
    public const int ID_BASE = 20000; //不与主角和道具id重复
    public const int RES_ID = 7;

    public static int TorpedoIDCounter = 0;

    public static Torpedo CreateTorpedo(SpriteInfo date)
    {
        date.Type = SpriteManager.SPRITE_TYPE_TORPEDO;
        date.ID = ID_BASE + TorpedoIDCounter++;
        date.ResID = RES_ID;
        Torpedo torpedo = (Torpedo)TSprite.Take(date);
        torpedo.SetState(Bullet.IDLE);
        return torpedo;
    }
}
