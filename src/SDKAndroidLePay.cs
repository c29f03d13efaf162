/*
 * Subclass of AbsSkdHelpler that declares no members of its own.
 */
using UnityEngine;

public class SDKAndroidLePay : AbsSkdHelpler
{

}
