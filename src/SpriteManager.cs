/*
 * Registry of game sprites keyed by their SpriteInfo ID. CreateSprite builds a child GameObject,
 * attaches the component class for the sprite type, and registers it. The dictionary gives lookup
 * by ID, while the list keeps insertion order for per-frame updates. Del and Unload remove sprites
 * from both collections together so the two stay in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteManager : MonoBehaviour
{
    //资源类型
    public const byte SPRITE_TYPE_HERO = 0; //精灵类型:主角
    public const byte SPRITE_TYPE_BOSS = 1; //精灵类型:BOSS

    public const byte SPRITE_TYPE_TORPEDO = 2; //精灵类型:子弹
    public const byte SPRITE_TYPE_ITEM = 3; //精灵类型:道具
    public const byte SPRITE_TYPE_SCENE = 4; //精灵类型:场景


    /// <summary>
    /// Both collections hold the same sprites, so code that changes one must also change the other.
    /// </summary>
    public Dictionary<int, TSprite> spriteDic = new Dictionary<int, TSprite>();
    public List<TSprite> spriteList = new List<TSprite>();

    private Transform trm;
    private static SpriteManager ins;

    public static SpriteManager GetIns()
    {
        return ins;
    }

    void Awake()
    {
        ins = this;
        trm = transform;
    }

    void OnDestroy()
    {
        ins = null;
    }

    //工具 操作
    public GameObject CreateSprite(SpriteInfo date)
    {
        // An unknown type leaves a bare GameObject that is returned but not registered.
        GameObject go = new GameObject();
        go.transform.parent = transform;
        switch (date.Type)
        {
            case SPRITE_TYPE_HERO:
                Hero hero = go.AddComponent<Hero>();
                hero.Date = date;
                Add(hero);
                break;
            case SPRITE_TYPE_BOSS:
                Boss boss = go.AddComponent<Boss>();
                boss.Date = date;
                Add(boss);
                break;
            case SPRITE_TYPE_TORPEDO:
                Torpedo torpedo = go.AddComponent<Torpedo>();
                torpedo.Date = date;
                Add(torpedo);
                break;
            case SPRITE_TYPE_ITEM:
                Item item = go.AddComponent<Item>();
                item.Date = date;
                Add(item);
                break;
            case SPRITE_TYPE_SCENE:
                SceneSprite sceneSpr = go.AddComponent<SceneSprite>();
                sceneSpr.Date = date;
                Add(sceneSpr);
                break;

        }

        return go;
    }

    public void Add(TSprite spr)
    {
        if (spriteDic == null)
        {
            Log.e("spriteDic  null");
        }
        if (spr == null)
        {
            Log.e("spr  null");
        }
        if (spr.Date == null)
        {
            Log.e("spr.Date  null");
        }
        // Duplicate IDs are ignored. The first sprite keeps the ID, and the later component stays
        // on its GameObject without being tracked or updated.
        if (!spriteDic.ContainsKey(spr.Date.ID))
        {
            spriteList.Add(spr);
            spriteDic.Add(spr.Date.ID, spr);
        }

    }
    //删除
    public void Del(int id)
    {
        if (spriteDic.ContainsKey(id))
        {
            // Calls the sprite's own Clear before removing it from both collections. Unknown IDs
            // are ignored.
            spriteDic[id].Clear();
            TSprite spr = spriteDic[id];
            spriteList.Remove(spr);
            spriteDic.Remove(id);
        }
    }

    public TSprite Get(int sprID)
    {
        if (spriteDic.ContainsKey(sprID)) return spriteDic[sprID];
        // Logs and returns null for an unknown ID, so callers must check the result.
        Log.v("未获取到id为:{0}的精灵", "" + sprID);
        return null;
    }

    public TSprite Get(string name)
    {
        return null;
    }

    public void tUpdate()
    {
        // Sprites update only while the game state is GS_PLAYING.
        if (!GameState.GetIns().IsCurState(GameState.GS_PLAYING))
        {
            return;
        }
        for (int i = 0; i < spriteList.Count; i++)
        {
            spriteList[i].tUpdate();
        }
    }

    public void Unload()
    {
        for (int i = 0; i < spriteList.Count; i++)
        {
            // DestroyImmediate removes each object at once rather than at the end of the frame.
            DestroyImmediate(spriteList[i].gameObject);
        }
        spriteDic.Clear();
        spriteList.Clear();
    }
}
