/*
 * Dialog that unlocks a level through payment. The unlock button records the item and starts
 * Android payment, and the result arrives as an "ALVOZOUpdate" message, which the dialog hears
 * only while enabled. Cancel resumes the game, quits the stage, loads "Loading" once quitting
 * reports back, and destroys the dialog.
 */
using System;
using UnityEngine;
using SimpleJson;

public class UnlockLevelManage : MonoBehaviour {
	
	public GameObject SALEUnlock;
	public GameObject Unlock;
	public GameObject SALEUnlockButton;
	public GameObject UnlockButton;
	public GameObject Cancel;
	public UILabel SALEInfo;
	public UILabel Info;

    static Action<JsonObject> itemPayedCallBack;
    
	// Use this for initialization
	void Start () {
		UIEventListener.Get(SALEUnlockButton).onClick = OnSALEUnlock;
		UIEventListener.Get(UnlockButton).onClick = OnUnlock;
		UIEventListener.Get(Cancel).onClick = OnCancel;
	}
	
	void OnSALEUnlock(GameObject go)
	{
	}
	
	
	void OnUnlock(GameObject go)
	{
        PublicStaticManage.payItemId = PayItemID.UnlockLevel;
        // Cleared first, so a success left over from an earlier purchase cannot unlock this one.
        PublicStaticManage.isPaySucceeded = false;

        PublicStaticManage.goAndroidPay();
	}
	
	void OnCancel(GameObject go)
	{
        GameManager.GameResume();
        DataCentral.Visitor.StageInfo.QuitGame(
            (jsonObj) =>
            {
                Application.LoadLevelAsync("Loading");
            }
        );

        Destroy(this.gameObject);		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()  
    {  
        //注册监听  
        //监听YDXUpdate,调用YDXUpdate方法
        Messenger.AddListener("ALVOZOUpdate", ALVOZOUpdate);
    }  
      
	void OnDisable()
	{
		Messenger.RemoveListener("ALVOZOUpdate", ALVOZOUpdate);
	}
	
	void ALVOZOUpdate()
	{		
		// The full version is granted only when its own payment succeeded.
		if (PublicStaticManage.isPaySucceeded && PublicStaticManage.payItemId == PayItemID.UnlockLevel)
		{
			// Reset, so a later update message does not grant the unlock again.
			PublicStaticManage.isPaySucceeded = false;
			DataCentral.Visitor.itemManager.IsUnlockLevel = true;
			GameManager.GameResume();
			Destroy(this.gameObject);
		}
		// Pay data is saved on every update, whether or not this item's payment succeeded.
		PublicStaticManage.savePayData();
	}
}
