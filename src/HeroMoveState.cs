/*
 * Moves the sprite along y at speed units per second, kept between Hero.BOTTOM and Hero.TOP; speed
 * 5 in a 0.02 s frame adds 0.1.
 */
using UnityEngine;

//上浮 / 下沉，不出屏幕
public class HeroMoveState : TState
{
    private float speed;

    public HeroMoveState(string ID, float speed)
        : base(ID)
    {
        this.speed = speed;
    }

    public override void OnUpdate()
    {
        float y = sprite.trmComp.y + speed * Time.deltaTime;
        sprite.trmComp.y = System.Math.Max(Hero.BOTTOM, System.Math.Min(Hero.TOP, y));
    }
}
