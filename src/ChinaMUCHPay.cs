/*
 * Forwards init and pay to the native activity as JSON tagged SdkId 4. pay sends only the raw item
 * index, with no code, name or price, so the empty payItems array is not consulted.
 */
using SimpleJson;
using UnityEngine;

public static class ChinaMUCHPay
{
	public static readonly string[] payItems = new string[0];

	public static void init()
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 4);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("InitSdk", jsonObject.ToString());
	}

	public static void pay(int index)
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 4);
		// This is the PayItemID value that goAndroidPay casts to int.
		jsonObject.Add("index", index);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("PaySdk", jsonObject.ToString());
	}
}
