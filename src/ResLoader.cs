/*
 * Loads one asset bundle from a file. StartLoad reads the whole file asynchronously and the read
 * callback builds the bundle from the bytes. tUpdate, polled each frame, hands the bundle's main
 * asset to the callback once creation completes. If the file cannot be opened, the error is logged
 * and the callback is never called.
 */
using UnityEngine;
using System;
using System.IO;

public class ResLoader
{

    private FileStream fs ;
    private byte[] bytes;

    private AssetBundleCreateRequest abcr;
    public AssetBundle theAssetBundle;

    private bool bBundleLoading = false;
    private ResManager.CallBack func;

    private string fileName = @"E:/t434/Assets/Res/f.unity3d";

    public ResLoader(string url, ResManager.CallBack callBack)
    {
        fileName = url;
        func = callBack;
    }

    public void StartLoad()
    {
		ReadBundle();
    }

    public void tUpdate()
    {
        // Does nothing until a full read sets bBundleLoading. After returning the object it clears
        // the flag, so the callback fires only once.
        if (bBundleLoading == false) 
		{
			return;
		}
        if (abcr != null && abcr.isDone)
        {
			Debug.Log("[marlo]----");
           
            bBundleLoading = false;
            ReturnObject();

            return;
        }
    }

    void ReadBundle()
    {
        try
        {
            fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
        catch (Exception e)
        {
            fs = null;
            Debug.LogError("!!!!!TPCFSReader.严重BUG!!! 文件读取失败" + fileName + " " + e.ToString());
        }

        if (fs != null)
        {
            // The buffer is sized to the whole file and the length is cast to int, so the file
            // must be under 2 GB.
            bytes = new byte[(int)fs.Length];
            fs.BeginRead(bytes, 0, bytes.Length, new AsyncCallback(OnReadFileOK), fs);
        }
    }
    
    void OnReadFileOK(IAsyncResult ar)
    {
        // Runs in the callback of the asynchronous read, which may not be the main thread. It only
        // stores state that tUpdate picks up later.
        int readLen = fs.EndRead(ar);

        // A short read falls through to the BeginRead at the end, which starts reading into the
        // buffer again from offset 0.
        if (readLen != bytes.Length)
        {
			if(bytes == null)
			{
				Debug.Log("bytes == null");
			}
			if(bytes.Length == 0)
			{
				Debug.Log("读取文件失败");
			}
			Debug.Log(String.Format("[marlo]----readLength:{0}  bytes.len:{1}",readLen,bytes.Length));
        }
        else
        {
            fs.Close();
            // Only after a full read is the stream closed and bundle creation started.
            // bBundleLoading then lets tUpdate watch the request.
            abcr = AssetBundle.CreateFromMemory(bytes);
            if(abcr == null)
            {
                Debug.Log("abcr==null");
            }
            if(abcr.isDone == false)
            {
                Debug.Log("abcr未完成");
            }

            bBundleLoading = true;
            return;
        }

        fs.BeginRead(bytes, 0, bytes.Length, new AsyncCallback(OnReadFileOK), fs);
    }

    void ReturnObject()
    {
		Debug.Log("Load Success!!!!!!");
        if (abcr.assetBundle != null)
        {

            theAssetBundle = abcr.assetBundle;
        }

        // Passes null to the callback when no bundle was produced.
        UnityEngine.Object theObject = theAssetBundle == null ? null : theAssetBundle.mainAsset;

        func(theObject);
    }
}
