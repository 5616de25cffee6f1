/*
 * Builds JSON messages for the native Android activity reached through
 * UnityPlayer.currentActivity. init sends only the SdkId tag 6 to InitSdk. pay looks up one item's
 * four-string row in payItems and sends it to PaySdk. PublicStaticManage calls init from
 * goInitPaySdk and pay from goAndroidPay when sdkId is ChinaBase.
 */
using SimpleJson;
using UnityEngine;

public static class ChinaBasePay
{
	/// <summary>
	/// Four strings per item, addressed by the item index times 4: a code, an id string, the
	/// display name and the price. The 60 entries hold 15 items; pay reads fields 0, 2 and 3.
	/// </summary>
	public static readonly string[] payItems = new string[60]
	{
		"000", "131120016360", "购买完整版", "400", "001", "131120016361", "连升3级", "200", "002", "131120016362", "特殊道具", "200", "003", "131120016363", "迷你军备包", "200", "004", "131120016364", "大型军备包", "1000", "005", "131120016365", "豪华军备包", "2000", "006", "131120016366", "邂逅", "100", "007", "131120016367", "大量提升状态", "100", "008", "131120016368", "超强提升状态", "200", "009", "131120016369", "复活", "200", "010", "131120016369", "解锁拉蒂尼奥", "400", "011",
		"131120016369", "解锁奥利维亚·波莉", "600", "012", "131120016369", "解锁全部英雄", "800", "013", "131120016369", "新手礼包", "1000", "014", "131120016369", "赠送礼包", "500"
	};

	public static void init()
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 6);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("InitSdk", jsonObject.ToString());
	}

	public static void pay(int index)
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 6);
		jsonObject.Add("code", payItems[index * 4]);
		jsonObject.Add("props", payItems[index * 4 + 2]);
		// The price is parsed and reformatted, so a non-numeric entry throws before anything
		// reaches Java, and a value like "0400" would go out as "400".
		jsonObject.Add("price", int.Parse(payItems[index * 4 + 3]).ToString());
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("PaySdk", jsonObject.ToString());
	}
}
