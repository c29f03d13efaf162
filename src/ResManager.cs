/*
 * MonoBehaviour singleton that starts asset bundle loads and pumps the active ResLoader from
 * tUpdate. Init must run first so that SavePath and ReadPath are set. ReadPath is a jar:file URL
 * into the APK's assets folder.
 */
using UnityEngine;
using System;

public class ResManager : MonoBehaviour
{

    private static ResManager ins;

    public static string SavePath = string.Empty;
    public static string ReadPath = string.Empty;

    private ResLoader loader;

    public static ResManager GetIns()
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
        SavePath = Application.persistentDataPath;
		ReadPath = "jar:file://" + Application.dataPath + "!/assets/";
    }

    public void tUpdate()
    {
        if (loader == null)
		{
			return;
		}
		loader.tUpdate();

    }

	public void GetRes(string url,CallBack callback)
	{
		// Only one loader is kept. A new call replaces the previous loader, which is then no
		// longer updated and never calls back.
		loader = new ResLoader(url, callback);
		loader.StartLoad();
	}

	public void GetRes(int type, int id, CallBack callback)
    {
		// type is not used. Example: id 5 gives SavePath + "/Prefabs/eff/Smoke.unity3d".
		GetRes(SavePath + "/" + ResInfoManager.GetUrlByID(id) + ".unity3d", callback);
    }

    //资源加载回调
    //异步加载完成之后，生成
    public delegate void CallBack(UnityEngine.Object ob);
}
