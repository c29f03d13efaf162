/*
 * Bullet sprite driven by a five-state machine held in a byte. SetState switches states by calling
 * OnExit and then the entry hook of the new state. tUpdate runs the matching per-frame hook each
 * frame and then updates trmComp. Every hook is an empty virtual, so subclasses supply the
 * behavior, and MoveLine gives them simple horizontal motion.
 */
using UnityEngine;

public class Bullet : TSprite
{

    public const byte IDLE = 0;
    public const byte BEFORE_SHOOT = 1;
    public const byte SHOOTING = 2;
    public const byte AFTER_SHOOT = 3;
    public const byte RECYCLE = 4;

    /// <summary>
    /// Starts at 0, which is IDLE, so a fresh bullet is idle without OnIdLE having run.
    /// </summary>
    byte curState;
    byte preState;

    public Transform BulletRootTrm;  //子弹根 
    public Transform BulletModleTrm;  //子弹模型
    public Transform BulletEffTrm;   //子弹特效
    public Transform BulletEffTailTrm;   //子弹特效
    public Transform BulletEffBombTrm;   //子弹特效

    public Bullet()
        : base()
    {
 
    }

    public void SetState(byte state)
    {
        // Setting the current state again does nothing, so entry hooks run only on a real change,
        // and SetState(IDLE) on a fresh bullet runs no hook.
        if (state == curState)
        {
            return;
        }

        // OnExit runs before preState and curState change.
        OnExit();

        preState = curState;
        curState = state;

        switch (curState)
        {
            case IDLE:
                {
                    OnIdLE();
                }
                break;
            case BEFORE_SHOOT:
                {
                    OnBeforShoot();
                }
                break;
            case SHOOTING:
                {
                    OnShooting();
                }
                break;
            case AFTER_SHOOT:
                {
                    OnAfterShoot();
                }
                break;
            case RECYCLE:
                {
                    OnRecycle();
                }
                break;
        }

    }

    public override void tUpdate()
    {
        switch (curState)
        {
                // 蓄势中
            case IDLE:
                {
                    DoIdLE();
                }
                break;

                // 还没射击就被打死
            case BEFORE_SHOOT:
                {
                    DoBeforShoot();
                }
                break;

                // 射击中，包括出场动画
            case SHOOTING:
                {
                    // Only the shooting state checks bounds each frame.
                    DoShooting();
                    CheckEdge();
                }
                break;

                // 射击后
            case AFTER_SHOOT:
                {
                    DoAfterShoot();
                }
                break;

                // 回收状态
            case RECYCLE:
                {
                    DoRecycle();
                }
                break;
        }

        // This runs in every state, after that state's per-frame hook.
        trmComp.tUpdate();

    }

    //检测边界
    public virtual void CheckEdge()
    { }

    public virtual void Init()
    { }

    /// <summary>
    /// The base cases are all empty, and RECYCLE has no case.
    /// </summary>
    public virtual void OnExit()
    {
        switch (preState)
        {
            case IDLE:
                {

                }
                break;
            case BEFORE_SHOOT:
                {

                }
                break;
            case SHOOTING:
                {

                }
                break;
            case AFTER_SHOOT:
                {

                }
                break;
        }
    }

    //库存状态
    public virtual void OnIdLE()
    { }

    //射击之前状态
    public virtual void OnBeforShoot()
    { }

    //射击状态，射中加粒子隐藏
    public virtual void OnShooting()
    { }

    //射击之后
    public virtual void OnAfterShoot()
    { }

    //回收状态
    public virtual void OnRecycle()
    { }

    public virtual void DoIdLE()
    { }

    public virtual void DoBeforShoot()
    { }

    public virtual void DoShooting()
    { }

    public virtual void DoAfterShoot()
    { }

    public virtual void DoRecycle()
    { }

    //直线移动

    public void MoveLine(float speed, bool bRight)
    {
        // Moves by speed times the frame time, to the right when bRight is true. For example,
        // speed 10 at 0.02 seconds per frame moves 0.2 along x.
        if (bRight)
        {
            this.trmComp.x += speed * Time.deltaTime;
        }
        else
        {
            this.trmComp.x -= speed * Time.deltaTime;
        }
    }

    //曲线移动
    public void MoveCurve()
    { }

    //恒向移动
    public void Move2Target(Transform trm)
    {
 
    }


    public override void Clear()
    {
        base.Clear();
    }

}
