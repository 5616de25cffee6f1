/*
 * Sends JSON tagged SdkId 7 to the native activity. init sends nothing else; pay sends one item's
 * code, name and price taken from payItems. The layout and pay logic match ChinaBasePay; only the
 * tag and the table contents differ.
 */
using SimpleJson;
using UnityEngine;

public static class ChinaYou2Pay
{
	/// <summary>
	/// Four strings per item: code, an id string, name, price. The codes run one behind the item
	/// index, so index 1 sends "0" and index 14 sends "13", while index 0 sends "-".
	/// </summary>
	public static readonly string[] payItems = new string[60]
	{
		"-", "131120016360", "购买完整版", "400", "0", "131120016361", "连升3级", "200", "1", "131120016362", "特殊道具", "200", "2", "131120016363", "迷你军备包", "200", "3", "131120016364", "大型军备包", "1000", "4", "131120016365", "豪华军备包", "2000", "5", "131120016366", "邂逅", "100", "6", "131120016367", "大量提升状态", "100", "7", "131120016368", "超强提升状态", "200", "8", "131120016369", "复活", "200", "9", "131120016369", "解锁拉蒂尼奥", "400", "10",
		"131120016369", "解锁奥利维亚·波莉", "600", "11", "131120016369", "解锁全部英雄", "800", "12", "131120016369", "新手军备礼包", "1000", "13", "131120016369", "5元军备包", "500"
	};

	public static void init()
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 7);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("InitSdk", jsonObject.ToString());
	}

	public static void pay(int index)
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 7);
		jsonObject.Add("code", payItems[index * 4]);
		jsonObject.Add("props", payItems[index * 4 + 2]);
		jsonObject.Add("price", int.Parse(payItems[index * 4 + 3]).ToString());
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("PaySdk", jsonObject.ToString());
	}
}
