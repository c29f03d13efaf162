/*
 * Tracks a camera position through one live instance that Awake sets and OnDestroy clears;
 * tLateUpdate copies the hero's x and y, and keeps the previous values while no hero exists.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    private static CameraManager ins;

    public float x;
    public float y;

    public static CameraManager GetIns()
    {
        return ins;
    }

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        ins = null;
    }

    public void Init()
    {
        x = 0;
        y = 0;
    }

    //镜头跟随主角
    public void tLateUpdate()
    {
        Hero hero = Hero.GetIns();
        if (hero == null)
        {
            return;
        }
        x = hero.trmComp.x;
        y = hero.trmComp.y;
    }
}
