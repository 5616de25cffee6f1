/*
 * Sends JSON tagged SdkId 2 to the native activity. init carries nothing else. pay sends one
 * item's code and price, plus a two-line info text built from the item's name and description.
 */
using SimpleJson;
using UnityEngine;

public static class ChinaTelecomPay
{
	/// <summary>
	/// Four strings per item, in a different order from the other tables: code, name, price,
	/// description. The 40 entries cover indices 0 to 9.
	/// </summary>
	public static readonly string[] payItems = new string[40]
	{
		"001", "购买完整版", "400", "购买后可以畅玩所有关卡，体验完整的游戏！", "002", "连升3级", "100", "购买后可以直接提升3级所选择的人物技能或者武器任意属性的等级。", "003", "特殊道具", "100", "轰炸：请求空中支援，可以消灭所有地面单位/医药包：可以对伤口快速处理，立即回复生命值/金条：立即获得10000根金条，用于提升人物技能和武器属性，增强战斗力；炮弹：获得24发炮弹，以供火箭筒使用，威力巨大，覆盖面积广；复活：在战斗中可以直接满血复活！", "004", "迷你军备包", "100", "包含了9000根金条，1个轰炸和6发炮弹。", "005",
		"大型军备包", "200", "包含了30000根金条，2个轰炸，1个医药包和24发炮弹。", "006", "豪华军备包", "500", "包含了100000根金条，10个轰炸，10个医药包和100发炮弹。", "007", "邂逅", "100", "酒吧邂逅美女获得战场辅助技能,让你更容易过关！", "008", "大量提升状态", "100", "以200%的状态进入战斗，激活肾上腺素，倾泻狂暴的火力！", "009", "超强提升状态", "200", "以400%的状态进入战斗，迎接战场之神吧！", "010", "人物解锁", "600",
		"解锁了奥利维亚.波莉,解锁完成后,您将拥有安装了4管加特林的超级机枪座以及跟踪导弹发射器!"
	};

	public static void init()
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 2);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("InitSdk", jsonObject.ToString());
	}

	public static void pay(int index)
	{
		JsonObject jsonObject = new JsonObject();
		jsonObject.Add("SdkId", 2);
		jsonObject.Add("code", payItems[index * 4]);
		// The name and description are joined with a newline, so index 0 sends the first name, a
		// line break, then the first description.
		jsonObject.Add("info", payItems[index * 4 + 1] + "\n" + payItems[index * 4 + 3]);
		jsonObject.Add("price", payItems[index * 4 + 2]);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("PaySdk", jsonObject.ToString());
	}
}
