/*
 * Drives the payment path for sdkId ChinaUnicom with JSON messages tagged SdkId 0 sent to the
 * native activity. init sends the app and company identity fields plus the device identifier; pay
 * sends one item's four fields. PublicStaticManage.getPrice also reads prices from this payItems
 * table for every sdkId except ChinaTencent.
 */
using SimpleJson;
using UnityEngine;

public static class UnipayPay
{
	public static string appId = "YOUR_UNIPAY_APP_ID";

	public static string cpCode = "YOUR_UNIPAY_CP_CODE";

	public static string cpId = "YOUR_UNIPAY_CP_ID";

	public static string companyName = "示例游戏工作室";

	public static string telephone = "010-55550100";

	public static string appName = "火线要塞";

	/// <summary>
	/// Four strings per item: a code, a custom code, the name and the price in hundredths, which
	/// getPrice shows as whole units ("1000" at index 4 shows as 10). Several rows share the same
	/// first two fields. The 60 entries give indices 0 to 14.
	/// </summary>
	public static readonly string[] payItems = new string[60]
	{
		"YOUR_UNIPAY_VAC_CODE_011", "131120016360", "购买完整版", "400", "YOUR_UNIPAY_VAC_CODE_012", "131120016361", "连升3级", "100", "YOUR_UNIPAY_VAC_CODE_013", "131120016362", "特殊道具", "100", "YOUR_UNIPAY_VAC_CODE_014", "131120016363", "迷你军备包", "200", "YOUR_UNIPAY_VAC_CODE_015", "131120016364", "大型军备包", "1000", "YOUR_UNIPAY_VAC_CODE_016", "131120016365", "豪华军备包", "2000", "YOUR_UNIPAY_VAC_CODE_017", "131120016366", "邂逅", "100", "YOUR_UNIPAY_VAC_CODE_018", "131120016367", "大量提升状态",
		"200", "YOUR_UNIPAY_VAC_CODE_019", "131120016368", "超强提升状态", "400", "YOUR_UNIPAY_VAC_CODE_020", "131120016369", "复活", "200", "YOUR_UNIPAY_VAC_CODE_020", "131120016369", "解锁拉蒂尼奥", "400", "YOUR_UNIPAY_VAC_CODE_020", "131120016369", "解锁奥利维亚·波莉", "600", "YOUR_UNIPAY_VAC_CODE_020", "131120016369", "解锁全部英雄", "800", "YOUR_UNIPAY_VAC_CODE_020", "131120016369", "新手礼包", "1000", "YOUR_UNIPAY_VAC_CODE_020", "131120016369", "赠送礼包", "500"
	};

	public static void init()
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 0);
		jsonObject.Add("appid", appId);
		jsonObject.Add("cpCode", cpCode);
		jsonObject.Add("cpId", cpId);
		jsonObject.Add("companyName", companyName);
		// The message key is spelled "telphone", so renaming it changes the key the Java side
		// receives.
		jsonObject.Add("telphone", telephone);
		jsonObject.Add("appName", appName);
		// SystemInfo.deviceUniqueIdentifier goes out as uid, so every init call reads the device
		// identifier afresh.
		jsonObject.Add("uid", SystemInfo.deviceUniqueIdentifier);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("InitSdk", jsonObject.ToString());
	}

	public static void pay(int index)
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 0);
		jsonObject.Add("vaccode", payItems[index * 4]);
		jsonObject.Add("customcode", payItems[index * 4 + 1]);
		jsonObject.Add("props", payItems[index * 4 + 2]);
		// The price round-trips through int.Parse, so a non-numeric entry throws and a value like
		// "0100" is sent as "100".
		jsonObject.Add("money", int.Parse(payItems[index * 4 + 3]).ToString());
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("PaySdk", jsonObject.ToString());
	}
}
