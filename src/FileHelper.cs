/*
 * Blocks the calling thread until WWW finishes reading the file. An error gives null; otherwise
 * the bytes from offset on are decoded as UTF-8.
 */
using UnityEngine;
using System.Text;

public class FileHelper
{
    //从offset字节开始读取文本，读取失败返回null
    public static string ReadBytesFromFile(string path, int offset)
    {
        WWW www = new WWW(path);
        while (!www.isDone)
        {
            System.Threading.Thread.Sleep(1);
        }
        if (www.error != null)
        {
            return null;
        }
        byte[] bytes = www.bytes;
        return Encoding.UTF8.GetString(bytes, offset, bytes.Length - offset);
    }
}
