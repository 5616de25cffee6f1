/*
 * Registers the item catalogue with the native activity and then requests single purchases, both
 * as JSON tagged SdkId 1. init sends every item as a "code,name" string together with appId and
 * appKey. pay sends the name, code and price of one row. The rows follow the PayItemID order that
 * PublicStaticManage.goAndroidPay casts to an index.
 */
using SimpleJson;
using UnityEngine;

public static class ChinaMobilePay
{
	public static string appId = "YOUR_CMCC_APP_ID";

	public static string appKey = "YOUR_CMCC_APP_KEY";

	/// <summary>
	/// Four strings per item: the pay code, the display name, an empty slot and the price. The 40
	/// entries give indices 0 to 9, so pay(10) or higher throws IndexOutOfRangeException.
	/// </summary>
	public static readonly string[] payItems = new string[40]
	{
		"YOUR_CMCC_PAY_CODE_01", "购买完整版", string.Empty, "400", "YOUR_CMCC_PAY_CODE_02", "连升3级", string.Empty, "100", "YOUR_CMCC_PAY_CODE_03", "特殊道具", string.Empty, "100", "YOUR_CMCC_PAY_CODE_04", "迷你军备包", string.Empty, "100", "YOUR_CMCC_PAY_CODE_05", "大型军备包", string.Empty, "200", "YOUR_CMCC_PAY_CODE_06", "豪华军备包", string.Empty, "500", "YOUR_CMCC_PAY_CODE_07", "邂逅", string.Empty, "100", "YOUR_CMCC_PAY_CODE_08", "大量提升状态", string.Empty, "100", "YOUR_CMCC_PAY_CODE_09", "超强提升状态", string.Empty, "200", "YOUR_CMCC_PAY_CODE_10", "人物解锁", string.Empty, "600"
	};

	public static void init()
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 1);
		JsonArray jsonArray = new JsonArray();
		for (int i = 0; i < payItems.Length / 4; i++)
		{
			// Entry i joins fields 0 and 1. For example, i = 1 gives the second code, a comma,
			// then that item's name. Prices are not sent at init.
			jsonArray.Add(payItems[i * 4] + "," + payItems[i * 4 + 1]);
		}
		jsonObject.Add("item", jsonArray);
		jsonObject.Add("appid", appId);
		jsonObject.Add("appkey", appKey);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("InitSdk", jsonObject.ToString());
	}

	public static void pay(int index)
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 1);
		jsonObject.Add("name", payItems[index * 4 + 1]);
		jsonObject.Add("code", payItems[index * 4]);
		jsonObject.Add("price", payItems[index * 4 + 3]);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("PaySdk", jsonObject.ToString());
	}
}
