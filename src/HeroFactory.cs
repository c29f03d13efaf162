/*
 * Makes a fresh object under SpriteManager's transform, not a pooled one as TSprite.Take does, and
 * sets the type on the given info in place.
 */
using UnityEngine;

public class HeroFactory
{
    //主角由GameState单独更新，不加入精灵列表
    public static Hero CreateHero(SpriteInfo date)
    {
        date.Type = SpriteManager.SPRITE_TYPE_HERO;
        GameObject go = new GameObject();
        go.name = "Hero";
        go.transform.parent = SpriteManager.GetIns().transform;
        Hero hero = go.AddComponent<Hero>();
        hero.Date = date;
        return hero;
    }
}
