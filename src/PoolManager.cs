/*
 * Pool of inactive GameObjects kept under this component's transform. Put parks an object there
 * and records it, Get hands out the first parked object with a matching GameObject name and
 * reactivates it, and Clear destroys every parked object. Init must run before Put so that parked
 * objects go under the pool's transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolGo
{
    public string name;
    public GameObject go;
}

public class PoolManager : MonoBehaviour
{
    private Transform trmPool;
    public static int cnum = 0;
    private static PoolManager ins = null;

    private List<PoolGo> FreeGoList = new List<PoolGo>();

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        ins = null;
    }

    public static PoolManager GetIns()
    {
        return ins;
    }

    public void Init()
    {
        trmPool = transform;
    }

    //进池
    public void Put(string name, GameObject gameObj)
    {

        PoolGo poolGo = null;

        // Looks for the same GameObject already parked, so putting one object twice leaves a
        // single entry with its name updated.
        for (int i = 0; i < FreeGoList.Count; i++)
        {
            if (FreeGoList[i].go == gameObj)
            {
                poolGo = FreeGoList[i];
                break;
            }
        }

        if (poolGo == null)
        {
            poolGo = new PoolGo();
            FreeGoList.Add(poolGo);
        }
        poolGo.name = name;
        poolGo.go = gameObj;
        gameObj.transform.parent = trmPool;
        gameObj.SetActive(false);

    }
    //出池
    public PoolGo Get(string name)
    {
        PoolGo t = null;
        for (int i = 0; i < FreeGoList.Count; i++)
        {
            t = FreeGoList[i];
            // Matches on the GameObject's own name, not on the name passed to Put. That stored
            // name is not read here.
            if (t.go.name.Equals(name))
            {
                // Removing the entry means the caller owns the object until it is Put back. Get
                // returns null when nothing matches.
                FreeGoList.RemoveAt(i);
                t.go.SetActive(true);
                return t;
            }
            t = null;
        }
        return t;
    }

    public void Clear()
    {
        for (int i = 0; i < FreeGoList.Count; i++)
        {
            DestroyImmediate(FreeGoList[i].go);
        }
        FreeGoList.Clear();
    }
}
