// Stand-in for the Unity engine (not Unity itself): WWW reads http(s) URLs by a real GET, and
// file:// and jar:file://APK!/assets/NAME from disk, taking APK as a folder.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task<byte[]> task;

        public WWW(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                task = Get(url);
                return;
            }
            string path = url.StartsWith("jar:file://") ? url.Substring(11).Replace("!/", "/") : url.StartsWith("file://") ? url.Substring(7) : url;
            try
            {
                // The file is read inside the constructor, so isDone is true at once, whereas
                // Unity's WWW loads asynchronously.
                task = Task.FromResult(File.ReadAllBytes(path));
            }
            catch (Exception e)
            {
                task = Task.FromException<byte[]>(e);
            }
        }

        private static async Task<byte[]> Get(string url)
        {
            HttpResponseMessage response = await client.GetAsync(url);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsByteArrayAsync();
        }

        public bool isDone { get { return task.IsCompleted; } }
        public byte[] bytes { get { return task.IsCompletedSuccessfully ? task.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public string error { get { return task.IsFaulted ? task.Exception.InnerException.Message : null; } }
    }
}
