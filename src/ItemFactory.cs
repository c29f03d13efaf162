/// <summary>
/// Numbers items from 10000 and spaces them 40 apart at y 0: the first gets ID 10000 at x 40, and
/// the second gets 10001 at x 80.
/// </summary>
public class ItemFactory
{
    public const int ID_BASE = 10000; //不与主角和鱼雷id重复
    public const float ITEM_SPACE = 40f; //道具间距

    public static int ItemIDCounter = 0;

    public static Item CreateItem(SpriteInfo date)
    {
        date.Type = SpriteManager.SPRITE_TYPE_ITEM;
        date.ID = ID_BASE + ItemIDCounter++;
        Item item = (Item)TSprite.Take(date);
        item.trmComp.x = ITEM_SPACE * ItemIDCounter;
        item.trmComp.y = 0;
        return item;
    }
}
