/*
 * Unity component that turns a shop entry into an item id and price and starts payment through the
 * singleton AndroidTVShafaHelper. Awake publishes the instance and Start initializes the helper,
 * so BeforePay needs Start to have run. Payment results come back through SetPayResultState, which
 * forwards only success.
 */
using UnityEngine;

public class AndroidSdkHelper : MonoBehaviour
{
    //实例
    private static AndroidSdkHelper ins;

    private void Awake()
    {
        ins = this;
    }

    //类的公有属性
    public static AndroidSdkHelper GetIns()
    {
        return ins;
    }
    // Use this for initialization
    void Start()
    {
        AndroidTVShafaHelper.GetIns().Init();
    }
    public void BeforePay(string keyName, int keyid)
    {
        // Both start at 0, and any keyName or keyid not matched below leaves them there, yet Pay
        // is still called.
        int itemid = 0;
        int money = 0;
        switch (keyName)
        {
            // Here the item id is the keyid itself, and keyid 0 to 4 picks a price of 2, 5, 10, 20
            // or 30. For example, keyid 2 gives item 2 at 10.
            case "金币":
                {
                    itemid = keyid;
                    switch (keyid)
                    {
                        case 0:
                            {
                                money = 2;
                                break;
                            }

                        case 1:
                            {
                                money = 5;
                                break;
                            }

                        case 2:
                            {
                                money = 10;
                                break;
                            }
                        case 3:
                            {
                                money = 20;
                                break;
                            }

                        case 4:
                            {
                                money = 30;
                                break;
                            }
                    }
                    break;
                }
            case "道具":
                {
                    // Every entry of this kind costs 2, and keyid 0 to 3 maps to item 7, 5, 6 or
                    // 8.
                    money = 2;
                    switch (keyid)
                    {
                        case 0:
                            {
                                itemid = 7;
                                break;
                            }

                        case 1:
                            {
                                itemid = 5;
                                break;
                            }

                        case 2:
                            {
                                itemid = 6;
                                break;
                            }
                        case 3:
                            {
                                itemid = 8;
                                break;
                            }
                    }
                    break;
                }
            case "解锁":
                {
                    itemid = 9;
                    money = 8;
                    break;
                }
            case "技能":
                {
                    // Each entry costs 6, and only keyid 4 and 5 are mapped, to items 10 and 11.
                    money = 6;
                    switch (keyid)
                    {
                        case 4:
                            itemid = 10;
                            break;
                        case 5:
                            itemid = 11;
                            break;
                    }
                    break;
                }
                
        }
		// The helper's Pay takes the price first and the item id second.
		AndroidTVShafaHelper.GetIns().Pay(money, itemid);
    }

    //设置支付结果
    public void SetPayResultState(string str)
    {
        // Only "success" reaches the helper, which then reports the stored purchase; other results
        // are dropped.
        switch (str)
        {
            case "success":
				AndroidTVShafaHelper.GetIns().SetSdkReturnState("success");
				break;

            case "faile":
                break;
            case "cancel":

                break;
            default:
                break;
        }
    }
}
