/*
 * Runs a gift purchase panel that pauses the game shortly after it starts and buys the
 * unlock-all-heroes item through the Android pay path on OK. On a successful pay notification it
 * unlocks heroes 1 and 2 by cash and ends the stage, then destroys itself and resumes.
 */
using UnityEngine;

public class LevelGiftManager : MonoBehaviour {

	public GameObject OkButton;
	public GameObject CloseButton;
	bool request;  //是否由本点击触发支付请求
	// Use this for initialization
	void Start () {
		UIEventListener.Get(OkButton).onClick = OkPanel;
		UIEventListener.Get(CloseButton).onClick = ClosePanel;
		Invoke("GamePause", 0.01f);
	}
	void GamePause() {
		GameManager.GamePause();
	}
	void GameResume() {
		GameManager.GameResume();
	}
	
	void OnEnable() {
		Messenger.AddListener("ALVOZOUpdate", alvozoUpdate);
	}
	void OnDisable() {
		Messenger.RemoveListener("ALVOZOUpdate", alvozoUpdate);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OkPanel(GameObject go) {
		request = true;
        PublicStaticManage.payItemId = PayItemID.UnlockHero_All;
		PublicStaticManage.AndroidBuyItem();
	}
	void ClosePanel(GameObject go) {
		Destroy(gameObject);
		GameResume();			
	}
	void alvozoUpdate() {
		// The "ALVOZOUpdate" message reaches every listener, so it is ignored unless a payment
		// succeeded and this panel's own OK click set request. Clearing request means one click is
		// handled once.
		if( !PublicStaticManage.isPaySucceeded ) {
			return;
		}
        QualityManager.CFDebug("GiftManager -> alvozoUpdate!!!");
        if (request) {
            request = false;
        } else {
            return;
        }   
        if ( PublicStaticManage.payItemId != PayItemID.UnlockHero_All ) {
            return ;
        }
        //Request buy hero_id = 1
        DataCentral.Visitor.Items.Heroes[1].Unlock(DataCentral.PaymentMethod.ByCash, (data) => {
            // Each unlock callback clears isPaySucceeded on success, so later broadcasts return
            // early at the top; a response without "success" shows the need-diamond alert.
            if ( data.ContainsKey("success") ) {
                PublicStaticManage.isPaySucceeded = false ;                
            } else {
                AlertManager.Instance.NeedDiamond();
            }
        } );
        //Request buy hero_id == 2
        DataCentral.Visitor.Items.Heroes[2].Unlock(DataCentral.PaymentMethod.ByCash, (data) => {
            if ( data.ContainsKey("success") ) {
                PublicStaticManage.isPaySucceeded = false ;
            } else {
                AlertManager.Instance.NeedDiamond();
            }
        });
        
        //Request EndGame api.
        DataCentral.Visitor.StageInfo.QuitGame((data) =>
        {
            if (data.ContainsKey("failed"))
            {
                AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"), data["failed"].ToString(), AlertManager.Instance.CancelAlert);
            } else {
                // A clean quit sets the logo flag and loads the Loading scene asynchronously; a
                // "failed" entry is shown in an alert instead.
                PublicStaticManage.IsChangeLogo = true;
                Application.LoadLevelAsync("Loading");
            }
        });
        
        Destroy(gameObject);
        GameResume();
        //Save LocalData    
        PublicStaticManage.savePayData();
	}
	
}
