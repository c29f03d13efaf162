/*
 * Logging helpers: e logs as an error, and v formats args into the message first.
 */
using UnityEngine;

public class Log
{
    public static void e(string msg)
    {
        Debug.LogError(msg);
    }

    public static void v(string format, params object[] args)
    {
        Debug.Log(string.Format(format, args));
    }
}
