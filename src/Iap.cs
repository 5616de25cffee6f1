/*
 * Handles in-app purchases from start to finish. It logs in to get user and access tokens, picks a
 * game server from a cluster list, and starts the native purchase. It then posts the stored
 * receipt to that server for verification and reports the charge to a second server. State lives
 * partly on this singleton (the pending callback and two in-flight flags) and partly in
 * Visitor.itemManager, whose Receipt, UserToken and GameServerUrl decide which step
 * CheckIapFromServer runs next. Each request sends one form field "p" holding Base64-encoded JSON,
 * and replies carry a "type" and, on success, Base64 JSON "data". Android pay, share and key
 * messages are also relayed into game code here.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using SimpleJson;
using DataCentral;

public class Iap : MonoBehaviour {
	void Awake() {
		// Each Awake overwrites the static Instance, so the most recently awakened component is
		// the one other code reaches.
		Iap.Instance = this;
	}

	void SetAction(string s) {
		// Drops any pending purchase callback; the string argument is not read.
		action = null;
	}

	string gameServerUrl;
	/// <summary>
	/// Separate server used only by UpdateAppleChargedInfo, not the game server picked from the
	/// cluster list.
	/// </summary>
	string chargedServerUrl = "http://s1.game.example:11103";
	string accessToken = string.Empty;
	string cooOrderSerial = string.Empty;

	/// <summary>
	/// True while a login request is in flight and again after a successful login, so
	/// CheckIapFromServer does not start a second login.
	/// </summary>
	bool getAccessTokenStatus;
	/// <summary>
	/// True from the moment Check starts until CheckIap gets a response, so one receipt is not sent
	/// twice at once.
	/// </summary>
	bool checkingStatus;

	public static Iap Instance {
		get;
		private set;
	}

	[DllImport ("__Internal")] static extern bool CanPurchase();
	[DllImport ("__Internal")] static extern void LoseIap(string hello);
	[DllImport("__Internal")] static extern void ShowNdPuase();
	[DllImport ("__Internal")] static extern void IapWithId(string productId);
	/// <summary>
	/// Position in this array is the item index used by StartIAp, by the native purchase call and
	/// in the callback from CheckIapSuccess; IapDesc is read with the same index, so both arrays
	/// keep six entries in the same order.
	/// </summary>
	internal static string[] productIds = new string[] {
		"jaltevio.fortress.tw6",
		"jaltevio.fortress.tw12",
		"jaltevio.fortress.tw30",
		"jaltevio.fortress.tw68",
		"jaltevio.fortress.tw128",
		"jaltevio.fortress.tw328"
	};

	#region Iap

	public static readonly string[] IapDesc = new string[] {
		"60钻石",
		"330钻石",
		"1080钻石",
		"2280钻石",
		"5860钻石",
		"8100钻石"
	};

	/// <summary>
	/// Holds the chosen product id string, not the numeric index.
	/// </summary>
	string itemIndex;

	/// <summary>
	/// Pending purchase callback; while it is non-null StartIAp refuses new purchases, and it is
	/// cleared when verification ends or the purchase fails.
	/// </summary>
	Action<int, EventResultID, string> action;

	/// <summary>
	/// Runs at most one stage per need: login when there is no user token, fetching the cluster
	/// list when no game server is known, and verifying a stored receipt once both a server URL and
	/// a user token exist. Stages chain through their coroutines, so repeated calls move the flow
	/// forward.
	/// </summary>
	public void CheckIapFromServer() {
		if (string.IsNullOrEmpty(Visitor.itemManager.UserToken) && !getAccessTokenStatus) {
			QualityManager.CFDebug("Login");
			getAccessTokenStatus = true;	//防止多次登录
			JsonObject jo = new JsonObject();
			Dictionary<string, string> form = new Dictionary<string, string>();
			string key = "p";
			initLogin(jo);
			form.Add(key, Common.Base64.EncodeBase64(jo.ToString()));
			StartCoroutine(this.Login("http://s1.game.example:11101/quick_login", form));
		}
		gameServerUrl = Visitor.itemManager.GameServerUrl;
		if (string.IsNullOrEmpty(gameServerUrl)) {
			getGameList();
		} else if (!string.IsNullOrEmpty(Visitor.itemManager.Receipt) && !string.IsNullOrEmpty(Visitor.itemManager.UserToken) && !checkingStatus) {
			QualityManager.CFDebug("Check From ProductId");
			Check(Visitor.itemManager.Receipt);
			checkingStatus = true;
		}
	}

	public void StartIAp(int itemIndex, Action<int, EventResultID, string> callback) {
		// A leftover unverified receipt or a missing login takes priority over buying; the call
		// only pushes the server flow forward and the callback is not invoked.
		if (!string.IsNullOrEmpty(Visitor.itemManager.Receipt) || string.IsNullOrEmpty(Visitor.itemManager.UserToken)) {
			CheckIapFromServer();
			return;
		}
		// A second purchase while one is pending, or a refusal from the native CanPurchase, is
		// reported at once as IAPNotCompleted. itemIndex must be 0 to 5 to index productIds.
		if (action == null && CanPurchase()) {
			this.itemIndex = productIds[itemIndex];
			action = callback;
			if (!string.IsNullOrEmpty(Visitor.itemManager.UserToken)) {
				QualityManager.CFDebug("Start Iap");
				IapWithId(productIds[itemIndex]);
			}
		} else {
			callback(itemIndex, EventResultID.IAPNotCompleted, EventResult.MSGS[29]);
		}
	}

	private IEnumerator Login(string url, Dictionary<string, string> form) {
        UnityEngine.WWWForm astTWWWForm = new UnityEngine.WWWForm();
		foreach (KeyValuePair<string, string> kvp in form) {
			astTWWWForm.AddField(kvp.Key, kvp.Value);
		}
		WWW request = new WWW(url, astTWWWForm);

		yield return request;
		// Cleared before the result is checked so a failed login can be retried by the next
		// CheckIapFromServer call.
		getAccessTokenStatus = false;
		if (request.error != null) {
			QualityManager.CFDebug(" Login error is :"+request.error);
		} else {
			QualityManager.CFDebug(" Login request ok");
			JsonObject jsonObject = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(request.text);
			string result = (string)jsonObject["type"];
			if (result.Equals("success")) {
				string datajson = (string)jsonObject["data"];
				string jsondata = Common.Base64.DecodeBase64(datajson);
				JsonObject jo_data = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(jsondata);
				Visitor.itemManager.AccessToken = (string)jo_data["accessToken"];
				Visitor.itemManager.UserToken = (string)jo_data["userToken"];
				getAccessTokenStatus = true;
				// After a successful login the cluster list is fetched right away, so the game
				// server URL follows without another call.
				getGameList();
			}
		}
	}

	public void getGameList() {
		JsonObject jo = new JsonObject();
		Dictionary<string, string> form = new Dictionary<string, string>();
		string key = "p";
		initLogin(jo);
		form.Add(key, Common.Base64.EncodeBase64(jo.ToString()));
		StartCoroutine(this.GameSeverList("http://s1.game.example:11101/clusters", form));
	}

	private IEnumerator GameSeverList(string url, Dictionary<string, string> form) {
		UnityEngine.WWWForm astTWWWForm = new UnityEngine.WWWForm();
		foreach (KeyValuePair<string, string> kvp in form) {
			astTWWWForm.AddField(kvp.Key, kvp.Value);
		}
		WWW request = new WWW(url, astTWWWForm);

		yield return request;
		if (request.error != null) {
			QualityManager.CFDebug("GameSeverList error is :"+request.error);
		} else {
			QualityManager.CFDebug(" GameSeverList request ok:" + request.text);
			LitJson.JsonData jsonObject = LitJson.JsonMapper.ToObject(request.text);
			string result = (string)jsonObject["type"];
			if (result.Equals("success")) {
				string cooperateid = (string)jsonObject["data"]["cooperateId"];
				LitJson.JsonData datacluster = jsonObject["data"]["cluster"];
				LitJson.JsonData data = datacluster;
				if (data.Count > 0) {
					// Picks one cluster at random and copies its entries keyed "0" to "17", with
					// the JSON quotes trimmed; the entry at key "1" becomes the game server URL,
					// saved to itemManager for later sessions.
					int currentServerIndex = UnityEngine.Random.Range(0, data.Count - 1);
					string[] tempServer = new string[18];
					for (int i = 0; i < 18; i++) {
						tempServer[i] = data[currentServerIndex][i.ToString()].ToJson().Trim('"');
					}
					gameServerUrl = tempServer[1];
					Visitor.itemManager.GameServerUrl = gameServerUrl;
				}
			}
		}
	}

	private IEnumerator Get91Order(string url, Dictionary<string, string> form) {
        UnityEngine.WWWForm astTWWWForm = new UnityEngine.WWWForm();
		foreach (KeyValuePair<string, string> kvp in form) {
			astTWWWForm.AddField(kvp.Key, kvp.Value);
		}
		WWW request = new WWW(url, astTWWWForm);

		yield return request;
		if (request.error != null) {
			QualityManager.CFDebug("Get91Order error is :"+request.error);
			action = null;
		} else {
			QualityManager.CFDebug("Get91Order Success");
			JsonObject jsonObject = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(request.text);
			string result = (string)jsonObject["type"];
			if (result.Equals("success")) {
				QualityManager.CFDebug("Get91Order requst data have success");
				string datajson = (string)jsonObject["data"];
				string jsondata = Common.Base64.DecodeBase64(datajson);
				JsonObject jo_data = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(jsondata);
				// Only stores the order serial; the callback and receipt are not touched on
				// success.
				cooOrderSerial = (string)jo_data["cooOrderSerial"];
				QualityManager.CFDebug("Get91Order : " + cooOrderSerial);
			}
		}
	}

	void IapPurchaseSuccessed(string productId) {
		// The product id string is stored as the pending receipt and saved, so it survives a
		// restart until verification clears it.
		Visitor.itemManager.Receipt = productId;
		CheckIapFromServer();
		Visitor.request(VisitEvent.SaveRecord, null);
	}

	public void Check(string holo) {
		QualityManager.CFDebug("Check Iap");
		string url = string.Empty;
		JsonObject data = new JsonObject();
		data.Add("accessToken", Visitor.itemManager.AccessToken);
		data.Add("appBundleId", "com.jaltevio.fortress.tw");
		data.Add("receipt", holo);
		url = Visitor.itemManager.GameServerUrl +"/apple_charge";
		QualityManager.CFDebug("*************url:"+url);
		// The GUID is sent as "rq" and must come back as "rs" in CheckIapSuccess; a reply carrying
		// any other value is treated as a failed purchase.
		Visitor.itemManager.ProductCheck = System.Guid.NewGuid().ToString();//防止以相同数据包重放
		data.Add("rq", Visitor.itemManager.ProductCheck);
		string key = "p";
		Dictionary<string, string> form = new Dictionary<string, string>();
		form.Add(key, Common.Base64.EncodeBase64(data.ToString()));
		QualityManager.CFDebug("DataCentral.Visitor.Items.ProductCheck:" + Visitor.itemManager.ProductCheck);
		StartCoroutine(this.CheckIap(url, form));
	}

	private IEnumerator CheckIap(string url, Dictionary<string, string> form) {
        UnityEngine.WWWForm astTWWWForm = new UnityEngine.WWWForm();
		foreach (KeyValuePair<string, string> kvp in form) {
			astTWWWForm.AddField(kvp.Key, kvp.Value);
		}
		WWW request = new WWW(url, astTWWWForm);

		yield return request;
		// Cleared whatever the outcome, so a network error leaves the receipt stored for the next
		// CheckIapFromServer attempt.
		checkingStatus = false;
		if (request.error != null) {
			QualityManager.CFDebug("Check Iap error is :"+request.error);
		} else {
			QualityManager.CFDebug("Check Iap request ok:"+request.text);
			CheckIapSuccess(request.text);
		}
	}

	void CheckIapSuccess(string value) {
		JsonObject jo = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(value);
		string type = (string)jo["type"];
		if (type.Equals("success")) {
			string datajson = (string)jo["data"];
			string jsondata = Common.Base64.DecodeBase64(datajson);
			JsonObject jo_data = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(jsondata);
			QualityManager.CFDebug("Check Iap jo_data " + jo_data);
			// The receipt is dropped and saved once the server answers "success", even when the
			// reply is unverified or its "rs" does not match.
			Visitor.itemManager.Receipt = string.Empty;
			Visitor.request(VisitEvent.SaveRecord, null);
			QualityManager.CFDebug("verified:"+(bool)jo_data["verified"]+"rs:"+(string)jo_data["rs"]+"ProductCheck:"+Visitor.itemManager.ProductCheck);
			if ((bool)jo_data["verified"] && (string)jo_data["rs"] == Visitor.itemManager.ProductCheck) {
				int num= 0;
				string productId = (string)jo_data["productId"];
				// Linear search for the index: a productId equal to productIds[2] stops at num 2,
				// so the name sent is IapDesc[2].
				for (; num < productIds.Length; num++) {
					if(productIds[num] == productId)
					{
						break;
					}
				}
				Visitor.itemManager.FirstRecharge = (bool)jo_data["firstCharge"];
				JsonObject productInfo = new JsonObject();
				QualityManager.CFDebug("Check Iap jo_data 6"+num+" "+IapDesc.Length);
				productInfo.Add("productName", IapDesc[num]);
				UpdateAppleChargedInfo((string)jo_data["transactionId"], productInfo);
				// With no pending callback, such as a receipt left from an earlier session, the
				// item is granted through RedoRecharge and the native message shows the amount it
				// returns.
				if (action == null) {
					int cash = Visitor.Items.RedoRecharge(num);
					LoseIap("恭喜您成功充值了"+cash.ToString()+"鑽石！");
					QualityManager.CFDebug("Add Diamod");
					return;
				} else {
					try{
						action(num, EventResultID.Success, Localization.instance.Get("lblPayOk"));
					}catch(Exception e) {
						
					}
				}
			} else {
				// Goes through IapPurchaseFailed, which reports Failed because this text is not
				// the cancel code.
				IapPurchaseFailed("购买失败");
			}
			Visitor.itemManager.ProductCheck = string.Empty;
			action = null;
		} else if (type.Equals("error")) {
			string msg = (string)jo["msg"];
			QualityManager.CFDebug("Check Iap error"+msg);
			// A receipt the server is still processing is kept and sent again through
			// CheckIapFromServer; checkingStatus was already cleared in CheckIap, so Check runs
			// again.
			if(msg.CompareTo("RECEIPT_INPROCESS")==0){
				QualityManager.CFDebug("RECEIPT_INPROCESS");
				CheckIapFromServer();
			}else{
				// Any other server error discards the receipt and callback for good and saves that
				// state.
				Visitor.itemManager.Receipt = string.Empty;
				Visitor.itemManager.ProductCheck = string.Empty;
				action = null;
				Visitor.request(VisitEvent.SaveRecord, null);
			}
		}
	}

	
	/// <summary>
	/// Sends the transaction id and product name to the charged server; the response is only logged
	/// and changes no state.
	/// </summary>
	void UpdateAppleChargedInfo(string transactionId, JsonObject content) {
		JsonObject data = new JsonObject();
		data.Add("accessToken", Visitor.itemManager.AccessToken);
		data.Add("transactionId", transactionId);
		data.Add("chargedInfo", content.ToString());
		QualityManager.CFDebug("transactionId:" + transactionId);
		string key = "p";
		Dictionary<string, string> form = new Dictionary<string, string>();
		form.Add(key, Common.Base64.EncodeBase64(data.ToString()));
		StartCoroutine(this.AppleChargedInfo(chargedServerUrl + "/apple_update_charged", form));
	}

	private IEnumerator AppleChargedInfo(string url, Dictionary<string, string> form) {
		UnityEngine.WWWForm astTWWWForm = new UnityEngine.WWWForm();
		foreach (KeyValuePair<string, string> kvp in form) {
			astTWWWForm.AddField(kvp.Key, kvp.Value);
		}
		WWW request = new WWW(url, astTWWWForm);

		yield return request;
		if (request.error != null) {
			QualityManager.CFDebug("AppleChargedInfo error is :"+request.error);
		} else {
			QualityManager.CFDebug("AppleChargedInfo request ok:"+request.text);
		}
	}
	#endregion

	/// <summary>
	/// Fills the device and app description sent to both the login and cluster endpoints; each
	/// caller passes a newly created object.
	/// </summary>
	private void initLogin(JsonObject jo) {
		jo.Add("appKey", "com.jallerex.doomdefender");
		jo.Add("appVersion", "1.0.0");
		jo.Add("appLanguage", "zh");
		jo.Add("appChannel", "7daygame");
		jo.Add("deviceType", "android");
		jo.Add("deviceId", SystemInfo.deviceUniqueIdentifier);
		jo.Add("deviceName", SystemInfo.deviceName);
		jo.Add("deviceIP", Network.player.ipAddress);
		jo.Add("deviceMAC", Visitor.Items.DeviceID);
		jo.Add("deviceBrand", string.Empty);
		jo.Add("deviceModel", SystemInfo.deviceModel);
		jo.Add("deviceManufacturer", string.Empty);
		jo.Add("deviceCPUABI", string.Empty);
		jo.Add("deviceResolution", Screen.width + "*"+ Screen.height);
		jo.Add("deviceOSVersion", AndroidJNI.GetVersion());
		jo.Add("deviceTimeZone", string.Empty);
		jo.Add("deviceSimId", string.Empty);
		jo.Add("deviceSimCountry", string.Empty);
		jo.Add("deviceSimOperator", string.Empty);
		jo.Add("deviceSimChannel", string.Empty);
	}

	public void IapPurchaseFailed(string error) {
		// Without a pending callback there is nobody to notify, so nothing happens.
		if (action == null) {
			return;
		}
		// Only the exact cancel code counts as a cancel; any other text is reported as a failure.
		// Index -1 marks that no product applies.
		if (error.CompareTo("SKErrorPaymentCancelled") == 0) {
			try{
				action(-1, EventResultID.IAPCancel, EventResult.MSGS[30]);
			}catch (Exception e){

			}
		} else {
			try{
				action(-1, EventResultID.Failed, Localization.instance.Get("lblPayError"));	
			}catch (Exception e){
				
			}
		}
		// Clearing the callback lets StartIAp accept the next purchase.
		action = null;
	}

	private void OnApplicationPause() {
		
		// Saves the record whenever the app pauses, but only after Visitor has finished starting.
		if (Visitor.IsStartCompleted()) {
			QualityManager.CFDebug("OnApplicationPause");
			Visitor.request(VisitEvent.SaveRecord, null);
		}
	}

	public void OnSinaShareSuccess(string msg)
	{
		bool flag = false;
		// Only the exact text "success" sets the flag; anything else, including an empty string,
		// reports a failed share.
		if (msg.CompareTo("success") == 0) {
			flag = true;
		}

		QualityManager.CFDebug("OnSinaShareSuccess::::" + flag);
		// The current achievement is read before ShareResult runs and is passed to listeners of
		// the two-argument message; a one-argument message with the same name also fires.
		IAchievementItem rewardInfo = Visitor.Achievements.CurrentItem;
		Visitor.Achievements.ShareResult(flag);
		Messenger<bool, IAchievementItem>.Invoke("onShareReward", flag, rewardInfo);
		Messenger<bool>.Invoke("onShareReward", flag);
	}

	#region gameCenter 
	public void AuthenticateLocalPlayer(){ }

	//post alchiement
	public void PostAchievement(int ID){ }

	public void PostScroe(int socre){ }

	public void ShowGameCenter(){}
	#endregion

	public  static void Show91Pause(){
	}

	#region Android Message
	void PayResult_Android(string data) {
		JsonData jo = JsonMapper.ToObject(data);
		// A result of 1 means payment succeeded; every other value is treated as a failure.
		byte result = (byte)(int)jo["result"];
		if (result == 1) {
			PublicStaticManage.PaySucceed();
		} else {
			PublicStaticManage.PayFailed();
		}
	}

	void ShareResult_Android(string data) {
		string result = string.Empty;
		// byte.Parse throws on text that is not a whole number from 0 to 255. A value of 1 grants
		// 5000 Money before the share result is passed on.
		if (byte.Parse (data) == 1) {
			result = "success";
			Visitor.Items.LoginRewardCode(ItemType.Money, 5000);
		}
		OnSinaShareSuccess(result);
	}
		

	void KeyEvents_Android(string data)
	{
		JsonData jo = JsonMapper.ToObject (data);
		// "down" tells press from release and "index" picks the button.
		bool down = (bool)jo["down"];
		int parm = (int)jo["index"];

		GameObject HUD = GameObject.Find("HUD");
		QualityManager.CFDebug(down + "-----------------" + parm);
		if (HUD != null)
		{
			if (GameObject.Find("Panel-Alert(Clone)") != null || GameObject.Find("Panel-Alert-SMS(Clone)") != null || GameObject.Find("Panel-Alert-SMS-Big(Clone)") != null || GameObject.Find("Tutorial_Pub(Clone)") != null || GameObject.Find("PanelWin(Clone)") != null || GameObject.Find("PanelLose(Clone)") != null || GameObject.Find ("Anchor-Settings(Clone)") != null || GameObject.Find ("Anchor-Shop-SMS(Clone)") != null || GameObject.Find ("MUCHHelp(Clone)") != null) // 如果存在指引 则不执行button
				return;
			HUDController hc = HUD.GetComponent<HUDController> ();
			// Indexes 1 and 2 fire on press and send "HUD button release" on release; indexes 3
			// and 4 act only on release, and any other index does nothing.
			switch (parm) {
			case 1:
				if (down == true)
					hc.OnGunFireClick ();
				else
					Messenger.Invoke ("HUD button release");
				break;
			case 2:
				if (down == true)
					hc.OnCannonFireClick ();
				else
					Messenger.Invoke ("HUD button release");
				break;
			case 3:
				if(down == false)
					hc.ScreenBoomClick ();
				break;
			case 4:
				if(down == false)
					hc.MedicalClick ();
				break;
			default:
				break;
			}
		}
		else if(parm == 4 && !down)
		{
			// With no HUD in the scene, only the release of key 4 does anything.
			Messenger.Invoke("ALVOZOKeyEvent");
		}
	}
	#endregion

	/// <summary>
	/// The exit panel created on first use and reused afterwards.
	/// </summary>
	private GameObject objMenu;

	/// <summary>
	/// The name "GotoMainMenu" is what Update passes to showDialog; strTag is not read. The Loading
	/// scene loads only after QuitGame calls back.
	/// </summary>
	private void GotoMainMenu(string strTag) {
		Visitor.StageInfo.QuitGame(p => Application.LoadLevelAsync("Loading"));

	}

	void Update() {
		// Reacts to Escape only in the Game scene.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.loadedLevelName == "Game") {

			if (PublicStaticManage.useJoystickAndroid) {
				// The panel is instantiated under the GUI root once, then shown again if it was
				// hidden.
				if (objMenu == null) {
					objMenu = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("Frame/Panel-Exit-Joy") as GameObject);
				}
				if (!objMenu.activeSelf) {
					objMenu.SetActive(true);
				}
			} else {		
				PublicStaticManage.showDialog(Localization.instance.Get("lblIsBackMenu"), "GotoMainMenu");
			}
		}
	}
}
