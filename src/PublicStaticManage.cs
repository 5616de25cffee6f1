/*
 * Holds the game's process-wide state in static fields and routes purchases, toasts, ads, events,
 * sharing and version lookup to the Android activity reached through UnityPlayer.currentActivity.
 * goInitPaySdk runs once; it picks the payment class by sdkId and calls that class's init. A
 * purchase starts in AndroidBuyItem after payItemId is set. It copies the id into payItemIndex,
 * then takes one of two paths: goAndroidPay adds the SMS panel, sets isPaying and calls the chosen
 * class's pay, or an in-game alert or toast is shown. PaySucceed and PayFailed both end the order
 * through unlock.
 */
using SimpleJson;
using UnityEngine;

public static class PublicStaticManage
{
	public static int currentLevel;

	/// <summary>
	/// True from goAndroidPay's pay request until unlock runs. While it is set, AndroidBuyItem
	/// refuses a new order with a toast.
	/// </summary>
	public static bool isPaying;

	public static bool isFromAccomplishment;

	public static int selectedIndex;

	/// <summary>
	/// Set by callers before AndroidBuyItem. Its integer value indexes payItemTexts in steps of 3
	/// and every payItems table in steps of 4.
	/// </summary>
	public static PayItemID payItemId;

	public static int payItemIndex;

	public static bool isPaySucceeded;

	public static bool isTipShown;

	public static bool isGuideShown;

	public static bool isUnlockingHero;

	public static bool isAdShown = false;

	public static bool isAdHidden = false;

	public static bool isDebugMode = false;

	public static string versionName = "1.0";

	/// <summary>
	/// When true, AndroidBuyItem and goAndroidPay complete only PayItemID.UnlockLevel and answer
	/// every other item with nopay's toast.
	/// </summary>
	public static bool isDemoVersion = false;

	/// <summary>
	/// Selects the payment class in goInitPaySdk and goAndroidPay, chooses the price wording in
	/// getPrice, and decides whether ShowLoudan calls Java.
	/// </summary>
	public static SdkID sdkId = SdkID.ChinaYou2Pay;

	public static bool isMUCH = false;

	public static bool isLoggedIn = false;

	public static bool useJoystickDefault = false;

	/// <summary>
	/// Chooses between the native pay request and the in-game alert/toast path in AndroidBuyItem.
	/// It also decides which joystick field goInitPaySdk fills.
	/// </summary>
	public static bool isAndroidPay = true;

	public static bool useJoystickAndroid = true;

	public static bool isTestMode = false;

	/// <summary>
	/// Three strings per item, indexed by payItemIndex times 3: a coloured title, the price and a
	/// description. The [FFFF00]...[-] tags colour NGUI labels.
	/// </summary>
	public static readonly string[] payItemTexts = new string[]
	{
		"[FFFF00]购买完整版[-]", "400", "购买后可以畅玩所有关卡，体验完整的游戏！",
		"[FFFF00]连升3级[-]", "200", "购买后可以直接提升3级所选择的人物技能或者武器任意属性的等级。",
		"[FFFF00]特殊道具[-]", "200", "轰炸：请求空中支援，可以消灭所有地面单位/医药包：可以对伤口快速处理，立即回复生命值/金条：立即获得10000根金条，用于提升人物技能和武器属性，增强战斗力；炮弹：获得24发炮弹，以供火箭筒使用，威力巨大，覆盖面积广！",
		"[FFFF00]迷你军备包[-]", "200", "包含了7000根金条，2个轰炸和10发炮弹。",
		"[FFFF00]大型军备包[-]", "1000", "包含了49999根金条，4个轰炸，2个医药包和40发炮弹。",
		"[FFFF00]豪华军备包[-]", "2000", "包含了99999根金条，8个轰炸，4个医药包和100发炮弹。",
		"[FFFF00]邂逅[-]", "100", "酒吧邂逅美女获得战场辅助技能,让你更容易过关！",
		"[FFFF00]大量提升状态[-]", "200", "以200%的状态进入战斗，激活肾上腺素，倾泻狂暴的火力！",
		"[FFFF00]超强提升状态[-]", "400", "以400%的状态进入战斗，迎接战场之神吧！",
		"[FFFF00]复活[-]", "200", "复活：在战斗中可以直接满血复活，外加5000根金条，快去提升武器威力吧！",
		"[FFFF00]解锁拉蒂尼奥[-]", "400", "解锁拉蒂尼奥,解锁完成后,您将拥有散弹枪,敌人将成片倒下!",
		"[FFFF00]解锁奥利维亚·波莉[-]", "600", "解锁奥利维亚.波莉,解锁完成后,您将拥有安装了4管加特林的超级机枪座以及跟踪导弹发射器!",
		"[FFFF00]解锁全部英雄[-]", "800", "解锁拉蒂尼奥与奥利维亚.波莉,解锁完成后,您将拥有两位英雄的超级武器!",
		"[FFFF00]新手礼包[-]", "1000", "包含了70000根金条，4个轰炸，3个医药包和99发炮弹。",
		"[FFFF00]赠送礼包[-]", "500", "包含了29999根金条，3个轰炸，1个医药包和30发炮弹。"
	};

	/// <summary>
	/// Indexed by (int)specialItemId in AndroidBuyItem when the item is PayItemID.Speacial; the
	/// chosen entry replaces that item's own description.
	/// </summary>
	public static readonly string[] specialItemTexts = new string[]
	{
		"轰炸x3：请求空中支援，可以消灭所有敌方单位！",
		"医药包x2：可以对伤口快速处理，立即回复生命值！",
		"金条x10000：立即获得10000根金条，用于提升人物技能和武器属性，增强战斗力！",
		"炮弹x24：获得24发炮弹，以供火箭筒使用，威力巨大，覆盖面积广！",
		"迷你包：包含了3000根金条，1个轰炸和6发炮弹！",
		"复活：在战斗中可以直接满血复活！"
	};

	public static int selectedHeroId = -1;

	public static int selectedWeaponId = 0;

	public static DataCentral.WeaponItemType weaponItemType = DataCentral.WeaponItemType.GunPower;

	public static int weaponItemLevel = 0;

	public static SpeacialItemID specialItemId = SpeacialItemID.Bomb;

	public static int tempValue1 = 0;

	public static int tempValue2 = 0;

	public static int tempValue3 = 0;

	public static int tempValue4 = 0;

	/// <summary>
	/// Shop id of the item being bought by SMS; -1 means none.
	/// </summary>
	public static int buyItemId = -1;

	/// <summary>
	/// Weapon item type whose upgrade was paid while its row was disabled; -1 means none.
	/// </summary>
	public static int buySuccWeaponType = -1;

	public static int herobufferid;

	public static bool ishero;

	public static int PayPrice;

	public static bool IsGift;

	public static bool m_IsSpeAll;

	public static int GunAmmoLevel;

	public static bool IsBuyNewPlayerGift;

	/// <summary>
	/// Part of the save record's key (DataCentral.SymmetricMethod); 0 adds nothing to it.
	/// </summary>
	public static int alh;

	public static bool isFirstStart = true;

	public static bool IsFirstLogin = true;

	public static bool hideLoginTip;

	public static bool IsShowJoystickHelp;

	public static bool IsChangeLogo;

	public static bool mIsShowSMS;

	public static bool openShop;

	public static bool IsLiang;

	public static bool IsStart;

	public static bool isWL;

	public static bool isPC;

	public static bool _checkIsOpenBox;

	public static bool IsJoystickDevice;

	public static bool IsANZHI_JOYSTICK;

	/// <summary>
	/// Read by MngrPref when no joystick preference is saved yet.
	/// </summary>
	public static bool forceStick;

	public static bool defaultStick;

	public static bool is3Kingdoms;

	public static bool isFormBillBoard;

	public static bool isUserExchangeCode;

	public static string appInitOSVersionName = string.Empty;

	/// <summary>
	/// Set on the first goInitPaySdk call, so later calls do nothing.
	/// </summary>
	private static bool isPaySdkInitialized = false;

	/// <summary>
	/// GameObject.Find returns only active objects, so nothing happens without an active "HUD".
	/// Otherwise HUDController shows or closes the joystick, and MeJoystick.setIsJoy runs in both
	/// cases.
	/// </summary>
	public static void setJoystickShow(bool show)
	{
		GameObject gameObject = GameObject.Find("HUD");
		if (gameObject != null)
		{
			if (show)
			{
				gameObject.GetComponent<HUDController>().showJoystick();
			}
			else
			{
				gameObject.GetComponent<HUDController>().closeJoystick();
			}
			gameObject.GetComponent<MeJoystick>().setIsJoy();
		}
	}

	public static void setJoystick()
	{
		GameObject gameObject = GameObject.Find("HUD");
		if (gameObject != null)
		{
			gameObject.GetComponent<MeJoystick>().setIsJoy();
		}
	}

	/// <summary>
	/// isFromAccomplishment is set after PushFrame, so code that runs synchronously inside the push
	/// still sees its previous value.
	/// </summary>
	public static void GotoAcoomplishment(GameObject sender)
	{
		FrameDirector.Instance.PushFrame(FrameIndexer.Instance.QuestFrame);
		isFromAccomplishment = true;
	}

	/// <summary>
	/// PaySucceed uses this broadcast to announce a completed purchase on non-demo builds.
	/// </summary>
	public static void Call()
	{
		Messenger.Invoke("ALVOZOUpdate");
	}

	public static void buyWeaponLevelup()
	{
	}

	public static void nopay()
	{
		showToast("演示版本无法完成此功能！");
	}

	public static void AndroidBuyItem()
	{
		// The demo check comes before the isPaying guard, so a demo build never blocks on a
		// pending order.
		if (isDemoVersion)
		{
			if (payItemId == PayItemID.UnlockLevel)
			{
				PaySucceed();
			}
			else
			{
				nopay();
			}
			return;
		}
		if (isPaying)
		{
			showToast("订单尚未完成，请勿多次点击！");
			return;
		}
		// The id is cached here so the texts and getPrice use the same index. For example, a
		// PayItemID with value 2 reads payItemTexts[6] for the title and payItemTexts[8] for the
		// description.
		payItemIndex = (int)payItemId;
		if (isAndroidPay)
		{
			goAndroidPay();
		}
		else if (payItemId == PayItemID.Revive)
		{
			AlertManager.Instance.InitContent_Pay(payItemTexts[payItemIndex * 3]);
		}
		else
		{
			string message;
			// Special items swap the item description for the chosen specialItemTexts entry and
			// only show a toast. Other items also open the pay alert with the same text.
			if (payItemId == PayItemID.Speacial)
			{
				string specialText = specialItemTexts[(int)specialItemId];
				message = payItemTexts[payItemIndex * 3] + "\n" + specialText + getPrice(payItemIndex);
			}
			else
			{
				message = payItemTexts[payItemIndex * 3] + "\n" + payItemTexts[payItemIndex * 3 + 2] + getPrice(payItemIndex);
				AlertManager.Instance.InitContent_Pay(payItemTexts[payItemIndex * 3] + "\n" + payItemTexts[payItemIndex * 3 + 2] + getPrice(payItemIndex));
			}
			showToast(message);
		}
		// Reached on every non-demo path past the isPaying guard, including the native pay path;
		// it acts only for ChinaMobile.
		ShowLoudan();
	}

	/// <summary>
	/// Prices are stored as strings in hundredths and divided with integer division, so "1000" at
	/// index 4 gives 10 and "250" would give 2. ChinaTencent returns Java's getChinaTencentInfo
	/// text after two newlines. ChinaMobile and every other sdkId read UnipayPay.payItems at
	/// index*4+3 and differ only in wording. The [FF0000]...[-] tags colour the line red in NGUI.
	/// </summary>
	public static string getPrice(int index)
	{
		int num = -1;
		switch (sdkId)
		{
		case SdkID.ChinaTencent:
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			return "\n\n" + androidJavaObject.Call<string>("getChinaTencentInfo", new object[1]
			{
				index
			});
		}
		case SdkID.ChinaMobile:
			num = int.Parse(UnipayPay.payItems[index * 4 + 3]) / 100;
			return "\n\n[FF0000]资费：" + num + "元[-]";
		default:
			num = int.Parse(UnipayPay.payItems[index * 4 + 3]) / 100;
			break;
		}
		return "\n\n[FF0000]需信息费" + num + "元，需发送1条短信，" + num + "元/条（不含通信费）[-]";
	}

	/// <summary>
	/// Always clears the pending order. Only non-demo builds set isPaySucceeded and raise
	/// "ALVOZOUpdate".
	/// </summary>
	public static void PaySucceed()
	{
		unlock();
		if (!isDemoVersion)
		{
			isPaySucceeded = true;
			Call();
		}
	}

	/// <summary>
	/// Asks the DataCentral visitor to write the save record, with no payload.
	/// </summary>
	public static void savePayData()
	{
		DataCentral.Visitor.request(DataCentral.VisitEvent.SaveRecord, null);
	}

	public static void PayFailed()
	{
		unlock();
	}

	/// <summary>
	/// NGUITools.AddChild instantiates the panel, so its name carries Unity's "(Clone)" suffix.
	/// Destroy takes effect at the end of the frame, and a missing panel is ignored.
	/// </summary>
	private static void unlock()
	{
		isPaying = false;
		GameObject gameObject = GameObject.Find("Panel-Unlock-SMS(Clone)");
		if (gameObject != null)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Clears isUnlockingHero, then completes the order like any other purchase.
	/// </summary>
	public static void unlockHero()
	{
		isUnlockingHero = false;
		PaySucceed();
	}

	public static void goInitPaySdk()
	{
		if (!isPaySdkInitialized)
		{
			// Set before any Java call, so a repeated call returns at once even if this one
			// throws.
			isPaySdkInitialized = true;
			if (isDemoVersion)
			{
				showToast("此版本为演示版，功能将受到限制！");
			}
			switch (sdkId)
			{
			case SdkID.ChinaUnicom:
				UnipayPay.init();
				break;
			case SdkID.ChinaMobile:
				ChinaMobilePay.init();
				break;
			case SdkID.ChinaTelecom:
				ChinaTelecomPay.init();
				break;
			case SdkID.ChinaTencent:
				ChinaTencentPay.init();
				break;
			case SdkID.ChinaMUCH:
				ChinaMUCHPay.init();
				break;
			// ChinaYanshi has no class of its own; its InitSdk message with SdkId 5 is built
			// inline here.
			case SdkID.ChinaYanshi:
			{
				JsonObject jsonObject = new JsonObject();
				jsonObject.Add("SdkId", 5);
				AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
				androidJavaObject.Call("InitSdk", jsonObject.ToString());
				break;
			}
			case SdkID.ChinaBase:
				ChinaBasePay.init();
				break;
			case SdkID.ChinaYou2Pay:
				ChinaYou2Pay.init();
				break;
			}
			AndroidJavaClass androidJavaClass2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject androidJavaObject2 = androidJavaClass2.GetStatic<AndroidJavaObject>("currentActivity");
			androidJavaObject2.Call("initToneGames", false);
			AndroidJavaClass androidJavaClass3 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject androidJavaObject3 = androidJavaClass3.GetStatic<AndroidJavaObject>("currentActivity");
			// The activity's answer overwrites isMUCH, and only on the first call.
			isMUCH = androidJavaObject3.Call<bool>("GetIsMUCH", new object[0]);
			// The saved Joystick preference lands in useJoystickDefault on the in-game path and in
			// useJoystickAndroid on the native path; the other field keeps its initial value.
			if (!isAndroidPay)
			{
				useJoystickDefault = MngrPref.Instance.GetBoolPref(GamePref.Joystick);
			}
			else
			{
				useJoystickAndroid = MngrPref.Instance.GetBoolPref(GamePref.Joystick);
			}
		}
	}

	public static void getVersionName()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		versionName = androidJavaObject.Call<string>("getVersionName", new object[0]);
	}

	public static void openAds()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("openAds");
	}

	public static void goneAds()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("goneAds");
	}

	public static void goAndroidPay()
	{
		// The panel is added first; unlock later finds it by its clone name and destroys it.
		GameObject obj = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("UI/Share/Panel-Unlock-SMS") as GameObject);
		if (isDemoVersion)
		{
			if (payItemId == PayItemID.UnlockLevel)
			{
				PaySucceed();
			}
			else
			{
				nopay();
			}
			return;
		}
		// Marks the order as pending before the native call; it stays set until PaySucceed or
		// PayFailed runs unlock.
		isPaying = true;
		switch (sdkId)
		{
		case SdkID.ChinaUnicom:
			UnipayPay.pay((int)payItemId);
			break;
		case SdkID.ChinaMobile:
			ChinaMobilePay.pay((int)payItemId);
			break;
		case SdkID.ChinaTelecom:
			ChinaTelecomPay.pay((int)payItemId);
			break;
		case SdkID.ChinaTencent:
			ChinaTencentPay.pay((int)payItemId);
			break;
		case SdkID.ChinaMUCH:
			ChinaMUCHPay.pay((int)payItemId);
			break;
		case SdkID.ChinaYanshi:
			break;
		case SdkID.ChinaBase:
			ChinaBasePay.pay((int)payItemId);
			break;
		case SdkID.ChinaYou2Pay:
			ChinaYou2Pay.pay((int)payItemId);
			break;
		}
	}

	public static void showToast(string message)
	{
		QualityManager.CFDebug("showToast = " + message);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("showToast", message);
	}

	/// <summary>
	/// Keys and values are each joined with "[]" as the separator: {"a","b"} becomes "a[]b", and a
	/// single key gets no separator. values is read whenever keys is given. Without keys, both
	/// strings go out empty.
	/// </summary>
	public static void sendUMeng(string eventId, int eventValue, string[] keys = null, string[] values = null)
	{
		QualityManager.CFDebug("sendUMeng = " + eventId + "\nkeys = " + keys + "\nvalues = " + values);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		if (keys != null)
		{
			string text = string.Empty;
			for (int i = 0; i < keys.Length; i++)
			{
				text += keys[i];
				if (i < keys.Length - 1)
				{
					text += "[]";
				}
			}
			string text2 = string.Empty;
			for (int j = 0; j < values.Length; j++)
			{
				text2 += values[j];
				if (j < values.Length - 1)
				{
					text2 += "[]";
				}
			}
			androidJavaObject.Call("sendU3DEvent", eventId, eventValue, text, text2);
		}
		else
		{
			androidJavaObject.Call("sendU3DEvent", eventId, eventValue, string.Empty, string.Empty);
		}
	}

	public static void ShowLoudan()
	{
		if (sdkId == SdkID.ChinaMobile)
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			androidJavaObject.Call("ShowLoudan");
		}
	}

	public static void Share(string title, string text)
	{
		QualityManager.CFDebug("Share --> " + title + " , " + text);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			// The activity object itself is passed as the first argument, followed by fixed
			// strings, a 0, the title and the text. The using block disposes the Java reference
			// afterwards.
			androidJavaObject.Call("_Share", androidJavaObject, "0000", "1111", 0, title, text);
		}
	}

	public static void LevelEvent(int level, string state)
	{
		QualityManager.CFDebug("LevelEvent --> " + level + " , " + state);
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("sendLevel", level, state);
	}

	public static void showDialog(string title, string message)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		// The middle argument is always "Iap".
		androidJavaObject.Call("showDialog", title, "Iap", message);
	}

	/// <summary>
	/// GetComponentsInChildren includes root itself, so root can match. The first Transform with
	/// that exact name wins; inactive ones are searched only when includeInactive is true. Null
	/// means no match.
	/// </summary>
	public static GameObject FindGameObject(GameObject root, string name, bool includeInactive)
	{
		Transform[] componentsInChildren = root.GetComponentsInChildren<Transform>(includeInactive);
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name == name)
			{
				return transform.gameObject;
			}
		}
		return null;
	}
}
