/*
 * Holds a static reference to its own component from Awake until it is destroyed. It has no other
 * behaviour.
 */
using UnityEngine;

public class NetManager : MonoBehaviour
{
    private static NetManager ins;

    public static NetManager GetIns()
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
}
