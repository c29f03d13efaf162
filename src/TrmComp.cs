/*
 * Stores x and y apart from the transform; changes show only when tUpdate writes them, with z 0.
 */
using UnityEngine;

//精灵位置
public class TrmComp
{
    public float x;
    public float y;
    private Component comp;

    public TrmComp(Component comp)
    {
        this.comp = comp;
    }

    //把位置放到物体上
    public void tUpdate()
    {
        comp.transform.localPosition = new Vector3(x, y, 0);
    }
}
