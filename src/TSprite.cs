/*
 * The base of the game's sprites. Take gets an object named after the ResID from PoolManager, or
 * from SpriteManager.CreateSprite when the pool gives null. It then attaches the info and adds the
 * sprite to SpriteManager. Clear returns objects whose name is in ResInfoManager.ResName to the
 * pool and destroys the rest at once.
 */
using UnityEngine;

public class TSprite : MonoBehaviour
{
    public SpriteInfo Date;
    public TrmComp trmComp;

    public TSprite()
    {
        trmComp = new TrmComp(this);
    }

    //从池中取出同名模型，没有则新建
    public static TSprite Take(SpriteInfo date)
    {
        string name = ResInfoManager.GetNameByID(date.ResID);
        PoolGo poolGo = PoolManager.GetIns().Get(name);
        GameObject go = poolGo == null ? SpriteManager.GetIns().CreateSprite(date) : poolGo.go;
        go.name = name;
        go.transform.parent = SpriteManager.GetIns().transform;
        // The object must carry a TSprite, which the factories then cast to Item or Torpedo.
        TSprite spr = go.GetComponent<TSprite>();
        spr.Date = date;
        SpriteManager.GetIns().Add(spr);
        return spr;
    }

    public virtual void tUpdate()
    {
        trmComp.tUpdate();
    }

    //离开场景：有资源名的回池，否则销毁
    public virtual void Clear()
    {
        if (System.Array.IndexOf(ResInfoManager.ResName, gameObject.name) >= 0)
        {
            PoolManager.GetIns().Put(gameObject.name, gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
}
