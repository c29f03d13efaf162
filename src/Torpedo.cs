/*
 * Moves a torpedo through Bullet's states, which these handlers set. It stays idle until it is
 * under 20 units ahead of the hero. Then comes a one-second warning that fixes its y to the hero's
 * and hangs a pooled warning effect on it. Then it shoots, and a hit within 1 unit in both x and y
 * hurts the hero. After a hit, or once it is more than 10 units left of the camera, it recycles
 * and is deleted from SpriteManager by ID. The effect goes back to the pool when shooting starts.
 */
using UnityEngine;

public class Torpedo : Bullet
{
    public const float WARN_DIS = 20f; //进入此距离开始预警
    public const float WARN_SEC = 1f; //预警时间
    public const float HIT_DIS = 1f; //击中距离
    public const float EDGE_DIS = 10f; //离开镜头距离

    private float warnTime;
    private GameObject preEff;

    //等待主角靠近
    public override void DoIdLE()
    {
        // The gap is signed, so a torpedo already behind the hero also starts its warning.
        if (trmComp.x - Hero.GetIns().trmComp.x < WARN_DIS)
        {
            SetState(BEFORE_SHOOT);
        }
    }

    //预警：对准主角所在高度
    public override void OnBeforShoot()
    {
        warnTime = Time.time;
        trmComp.y = Hero.GetIns().trmComp.y;
        string name = ResInfoManager.GetNameByID(8);
        PoolGo poolGo = PoolManager.GetIns().Get(name);
        preEff = poolGo == null ? new GameObject() : poolGo.go;
        preEff.name = name;
        preEff.transform.parent = transform;
    }

    public override void DoBeforShoot()
    {
        if (Time.time - warnTime >= WARN_SEC)
        {
            SetState(SHOOTING);
        }
    }

    public override void OnShooting()
    {
        PoolManager.GetIns().Put(preEff.name, preEff);
    }

    public override void DoShooting()
    {
        MoveLine(Date.MoveSpeed, false);
        Hero hero = Hero.GetIns();
        if (System.Math.Abs(trmComp.x - hero.trmComp.x) < HIT_DIS && System.Math.Abs(trmComp.y - hero.trmComp.y) < HIT_DIS)
        {
            SetState(AFTER_SHOOT);
            hero.Hurt();
        }
    }

    public override void CheckEdge()
    {
        if (trmComp.x < CameraManager.GetIns().x - EDGE_DIS)
        {
            SetState(RECYCLE);
        }
    }

    //爆炸后回收
    public override void DoAfterShoot()
    {
        SetState(RECYCLE);
    }

    public override void OnRecycle()
    {
        SpriteManager.GetIns().Del(Date.ID);
    }
}
