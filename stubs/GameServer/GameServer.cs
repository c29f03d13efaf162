// Stand-in for the game's server (not the real one): an HTTP server on 127.0.0.1 answering the
// three requests that httpGetUUIDCS sends, from what it is sent:
//   uuid?mac=M                        a device id for that MAC (made once, then kept)
//   report?id=D&page=P&action=A&number=N   records the purchase report, answers "ok"
//   session?ssid=S                    "0,ITEM,NUMBER" once when S is paid, else "501" (not paid)
// A payment session is paid only when a test's own call says so (MarkPaid).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class GameServer
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, string> devices = new Dictionary<string, string>();
    private readonly Dictionary<string, string> paid = new Dictionary<string, string>();

    /// <summary>Each purchase report as "id page action number".</summary>
    public readonly List<string> Reports = new List<string>();
    public readonly string Url;

    public GameServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(Serve);
    }

    /// <summary>Marks a payment session paid for that item, as the payment channel would.</summary>
    public void MarkPaid(string ssid, string item, string number)
    {
        lock (paid) paid[ssid] = item + "," + number;
    }

    public void Stop()
    {
        listener.Close();
    }

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request));
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    private string Answer(HttpListenerRequest request)
    {
        var q = request.QueryString;
        switch (request.Url.AbsolutePath)
        {
            case "/uuid":
                lock (devices)
                {
                    if (!devices.ContainsKey(q["mac"])) devices[q["mac"]] = Guid.NewGuid().ToString("N");
                    return devices[q["mac"]];
                }
            case "/report":
                lock (Reports) Reports.Add(q["id"] + " " + q["page"] + " " + q["action"] + " " + q["number"]);
                return "ok";
            case "/session":
                lock (paid)
                {
                    string goods;
                    if (!paid.Remove(q["ssid"], out goods)) return "501";
                    return "0," + goods;
                }
        }
        return string.Empty;
    }
}
