/*
 * Forwards init and pay to the native activity as JSON tagged SdkId 3. pay carries only the raw
 * item index, so the empty payItems array is not consulted.
 */
using SimpleJson;
using UnityEngine;

public static class ChinaTencentPay
{
	public static readonly string[] payItems = new string[0];

	public static void init()
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 3);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("InitSdk", jsonObject.ToString());
	}

	public static void pay(int index)
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 3);
		// PublicStaticManage.getPrice passes the same index to getChinaTencentInfo, so both calls
		// refer to one item.
		jsonObject.Add("index", index);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("PaySdk", jsonObject.ToString());
	}
}
