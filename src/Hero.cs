/*
 * The player sprite, a single live instance that moves only up or down. Awake builds its state
 * machine with the two move states, and MoveUp and MoveDown switch between them; until one is
 * called, no state runs. tUpdate runs the state and the three item timers, sets x to the distance
 * run and writes the position to the transform. Hurt does nothing while the shield is on.
 * Otherwise it removes one hp, and at zero or below it switches to resurrection while
 * Resurrection_cout is above zero, else to game over.
 */
using UnityEngine;

public class Hero : TSprite
{
    public const float TOP = 5f;
    public const float BOTTOM = -5f;
    public const float SPEED = 5f; //上浮下沉速度

    private static Hero ins;

    public FSM fsm;
    public HeroItemComp heroProtectedComp = new HeroItemComp(); //保护罩
    public HeroItemComp heroAccelerateComp = new HeroItemComp(); //急速
    public HeroItemComp heroAbsorbComp = new HeroItemComp(); //磁铁

    public static Hero GetIns()
    {
        return ins;
    }

    void Awake()
    {
        ins = this;
        fsm = new FSM(this);
        fsm.Register(new HeroMoveState("MOVE_UP", SPEED));
        fsm.Register(new HeroMoveState("MOVE_DOWN", -SPEED));
    }

    void OnDestroy()
    {
        ins = null;
    }

    public void MoveUp()
    {
        fsm.ChangeState("MOVE_UP");
    }

    public void MoveDown()
    {
        fsm.ChangeState("MOVE_DOWN");
    }

    public bool CanInput()
    {
        return Date.heroInfo.Hp > 0;
    }

    public override void tUpdate()
    {
        fsm.tUpdate();
        heroProtectedComp.tUpdate();
        heroAccelerateComp.tUpdate();
        heroAbsorbComp.tUpdate();
        trmComp.x = GameCounter.GetIns().Distance;
        trmComp.tUpdate();
    }

    //被鱼雷击中，有保护罩不受伤
    public void Hurt()
    {
        if (heroProtectedComp.IsOn())
        {
            return;
        }
        Date.heroInfo.Hp--;
        GameCounter.GetIns().DieNum++;
        if (Date.heroInfo.Hp <= 0)
        {
            GameState.GetIns().SwitchState(UtilsShare.GetUtils().Resurrection_cout > 0 ? GameState.GS_RESURRECTION : GameState.GS_GAMEOVER);
        }
    }
}
