/*
 * A countdown for one item effect: Begin restarts it at DurSec, tUpdate spends each frame's time,
 * and IsOn holds while some time remains.
 */
using UnityEngine;

//道具效果，吃到后持续DurSec秒
public class HeroItemComp
{
    public float DurSec;
    public float LeftSec;

    public void Begin()
    {
        LeftSec = DurSec;
    }

    public bool IsOn()
    {
        return LeftSec > 0;
    }

    public void tUpdate()
    {
        if (LeftSec > 0)
        {
            LeftSec -= Time.deltaTime;
        }
    }
}
