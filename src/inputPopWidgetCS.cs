/*
 * init clears the entered code to an empty string.
 */
using UnityEngine;

//兑换码输入
public class inputPopWidgetCS : MonoBehaviour
{
    public string code;

    public void init()
    {
        code = string.Empty;
    }
}
