/*
 * A pickup that moves left by MoveSpeed on each update, per frame rather than per second. It is
 * taken once both its x and y are within 1 unit of the hero, or within 3 while the magnet is on.
 * Taking starts and counts the matching effect and deletes the item from SpriteManager by ID; any
 * other ResID only deletes it.
 */
using UnityEngine;

public class Item : TSprite
{
    public const float TOUCH_DIS = 1f; //吃到距离
    public const float ABSORB_DIS = 3f; //磁铁吸收距离

    public override void tUpdate()
    {
        trmComp.x -= Date.MoveSpeed;

        Hero hero = Hero.GetIns();
        float dis = hero.heroAbsorbComp.IsOn() ? ABSORB_DIS : TOUCH_DIS;
        if (System.Math.Abs(trmComp.x - hero.trmComp.x) < dis && System.Math.Abs(trmComp.y - hero.trmComp.y) < dis)
        {
            TakeBy(hero);
            return;
        }
        trmComp.tUpdate();
    }

    //资源id: 0急速 1保护罩 2磁铁
    void TakeBy(Hero hero)
    {
        switch (Date.ResID)
        {
            case 0:
                hero.heroAccelerateComp.Begin();
                GameCounter.GetIns().ItemAccelerateNum++;
                break;
            case 1:
                hero.heroProtectedComp.Begin();
                GameCounter.GetIns().ItemProtectNum++;
                break;
            case 2:
                hero.heroAbsorbComp.Begin();
                GameCounter.GetIns().ItemAbsorbNum++;
                break;
        }
        SpriteManager.GetIns().Del(Date.ID);
    }
}
