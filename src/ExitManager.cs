/*
 * Exit confirmation panel, shown while the joystick is hidden. The OK button starts a donation
 * purchase; Close removes the panel, shows the joystick again and calls onExit on the current
 * Android activity. When an ALVOZOUpdate message reports a successful donation started here,
 * alvozoUpdate buys item 33 on the server, saves the pay data and removes the panel.
 */
using UnityEngine;
using SimpleJson;
using DataCentral;

public class ExitManager : MonoBehaviour
{
	public GameObject OkButton;
	public GameObject CloseButton;
		
	// Use this for initialization
	void Start ()
	{	
		UIEventListener.Get(OkButton).onClick = OkPanel;
		UIEventListener.Get(CloseButton).onClick = ClosePanel;
		PublicStaticManage.setJoystickShow(false);
	}
	
	void OnEnable()
	{
		Messenger.AddListener("ALVOZOUpdate", new Callback(alvozoUpdate));
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("ALVOZOUpdate", new Callback(alvozoUpdate));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OkPanel(GameObject go)
	{
		isdonatebuy = true;
		PublicStaticManage.payItemId = PayItemID.Donate_Gift;
		PublicStaticManage.AndroidBuyItem();
	}
	
	void ClosePanel(GameObject go)
	{
		// Destroy takes effect at the end of the frame, so the calls below still run.
		Destroy(gameObject);
		PublicStaticManage.setJoystickShow(true);
		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		obj_Activity.Call ("onExit", "火线要塞");
	}
	
	/// <summary>
	/// Set by OkPanel so that only a donation begun on this panel is completed.
	/// </summary>
	private bool isdonatebuy = false;
	void alvozoUpdate()
	{
		if(!PublicStaticManage.isPaySucceeded)
			return;
		
		QualityManager.CFDebug("GiftManager -> alvozoUpdate!!!");
		
		if(isdonatebuy)
			isdonatebuy = false;
		else
			return;
		
		// The flag is already cleared here, so a different pay item also consumes it.
		if(PublicStaticManage.payItemId != PayItemID.Donate_Gift)
			return;
		
		// Item 33 is bought with -1 in place of a discount type, and the result is only logged.
		DataCentral.Visitor.Items.BuyItem( 
			33,
			PaymentMethod.ByCash, 
			-1,
			(response) => {
			
			object value;
            if (response.TryGetValue("success", out value))
            {
                QualityManager.CFDebug("buy seccuss!");
			}
			else
			{
				QualityManager.CFDebug("failed:" + (string)response["failed"]);
			}
		});
		
		PublicStaticManage.savePayData();
		
		Destroy(gameObject);
	}
}
