/*
 * Sends GET requests to server_url through HttpNetwork, each carrying the saved data value as id.
 * initData asks for an id by the saved MAC and stores the answer as data for later requests.
 * Reports only log the answer, while session queries act on it.
 */
using UnityEngine;

//与游戏服务器通信：设备id、购买上报、支付会话查询
public class httpGetUUIDCS
{
    private static httpGetUUIDCS ins;

    //服务器地址（设置），如 http://host:port/
    public string server_url = string.Empty;

    public static httpGetUUIDCS GetHttpUUID()
    {
        if (ins == null)
        {
            ins = new httpGetUUIDCS();
        }
        return ins;
    }

    string Url(string page, string query)
    {
        // page is appended straight to server_url, so the base needs a trailing slash; the id is
        // escaped, but query goes in as given.
        return server_url + page + "?id=" + System.Uri.EscapeDataString(UtilsShare.GetUtils().getStringSave("data")) + "&" + query;
    }

    //按mac获取设备id
    public void initData()
    {
        string mac = UtilsShare.GetUtils().getStringSave("braridor_mac");
        HttpNetwork.GetIns().HttpGet(Url("uuid", "mac=" + System.Uri.EscapeDataString(mac)), setData);
    }

    void setData(string msg)
    {
        UtilsShare.GetUtils().setStringSave("data", msg);
    }

    //上报购买
    public void setUrlString(string page, string action, string number)
    {
        HttpNetwork.GetIns().HttpGet(Url("report", "page=" + page + "&action=" + action + "&number=" + number), delegate(string msg) { Log.v("report:{0}", msg); });
    }

    //查询支付会话：0,商品,金额 为已支付；其他为服务器返回码
    public void setSessionMsg(string ssid)
    {
        HttpNetwork.GetIns().HttpGet(Url("session", "ssid=" + System.Uri.EscapeDataString(ssid)), delegate(string msg)
        {
            UtilsShare utils = UtilsShare.GetUtils();
            // An empty answer calls returnBuyWait and leaves both session lists alone.
            if (msg == string.Empty)
            {
                utils.returnBuyWait();
                return;
            }
            string[] result = msg.Split(',');
            // A first field of 0 means paid: fields 1 and 2 go to yidongReturnMsg and the session
            // is dropped. Any other value, such as 501, is parsed as a code for
            // deletTimeSessionIDList, and a field that is not a number throws FormatException.
            if (result[0] == "0")
            {
                utils.yidongReturnMsg(result[1], result[2]);
                utils.deletSessionIDList(ssid);
            }
            else
            {
                utils.deletTimeSessionIDList(ssid, int.Parse(result[0]));
            }
        });
    }
}
