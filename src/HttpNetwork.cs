/*
 * MonoBehaviour singleton that performs HTTP GET requests as coroutines using WWW and passes the
 * response body to a callback. On error the message is logged and the callback is never invoked,
 * so callers get no failure signal.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class HttpNetwork : MonoBehaviour
{
    private static HttpNetwork ins;

    public delegate void DelegateResponse(string msg);

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        ins = null;
    }

    public static HttpNetwork GetIns()
    {
        return ins;
    }

    public void HttpGet(string url, DelegateResponse response)
    {
        StartCoroutine(Send(url, response));
    }

    IEnumerator Send(string url, DelegateResponse response)
    {
        WWW www_instance = new WWW(url);

        // Suspends the coroutine until the request finishes, so the callback runs on the main
        // thread in a later frame.
        yield return www_instance;

        if (www_instance.error != null)
        {
            Debug.LogError(www_instance.error);
        }
        else
        {
            string msg = www_instance.text;
			response(msg);
        }
    }
}
