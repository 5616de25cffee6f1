/*
 * This drives one hero tab: it reads whether hero HeroID is locked and shows the unlock overlay
 * while it is. Clicking a locked tab starts a cash purchase for that hero. The result arrives as
 * the "ALVOZOUpdate" message, subscribed only while enabled. The handler acts only on a succeeded
 * payment for a hero-unlock item whose selected hero is this tab's. It then asks the data layer to
 * unlock the hero and clears the overlay on success. The purchase context travels through
 * PublicStaticManage fields set before AndroidBuyItem is called.
 */
using UnityEngine;
using SimpleJson;

public class SealedCharacterTab : MonoBehaviour {

	// Use this for initialization
	public int HeroID;
	public UILabel sealedMoney;
    public GameObject seal; 
    public GameObject unlock; 
    public TabController tabController;
    
    public bool isSealed = true;

	void Start () {
        // Heroes is indexed directly by HeroID, so HeroID must be a valid index in the inspector.
        isSealed = DataCentral.Visitor.Items.Heroes[HeroID].IsLocked;
        QualityManager.CFDebug(HeroID + "===================== isSealed = " + isSealed);
        QualityManager.CFDebug(HeroID + "===================== Name = " + DataCentral.Visitor.Items.Heroes[HeroID].Name);
        

        UIEventListener.Get(gameObject).onClick = OnTabClicked;
        sealedMoney.text = DataCentral.Visitor.Items.Heroes[HeroID].Price.ToString();
        SetSeal(isSealed);

        if (!isSealed) {
            AddToTabController();
        }
	}
	// Update is called once per frame
	void Update () {
	}

    void OnTabClicked(GameObject go) {
        QualityManager.CFDebug(HeroID + "==========OnTabClicked=========== isSealed = " + isSealed);
        SetSeal(isSealed);
        if (isSealed) {
            unlockHero();
        }
    }

  /// <summary>
  /// isOut true means locked; the unlock object is visible exactly while the hero is locked.
  /// </summary>
  public void SetSeal(bool isOut) 
  {
    isSealed = isOut;
    unlock.SetActive(isSealed);
  }
  
  public void AddToTabController()
  {
      QualityManager.CFDebug("_go ===================== ");
  }

  void OnEnable()
  {
    Messenger.AddListener("ALVOZOUpdate",alvozoUpdate);
    // Lock state is re-read on every enable, so the overlay catches up with purchases made while
    // the tab was disabled.
    isSealed = DataCentral.Visitor.Items.Heroes[HeroID].IsLocked;
    SetSeal(isSealed);
  }

  void OnDisable()
  {
    Messenger.RemoveListener("ALVOZOUpdate",alvozoUpdate);
  }
	void unlockHero(){
		PublicStaticManage.selectedHeroId = HeroID;
		// Hero 2 maps to the girl unlock item; every other id maps to the boy item.
		if (HeroID == 2) {
			PublicStaticManage.payItemId = PayItemID.UnlockHero_Girl;
		} else {
			PublicStaticManage.payItemId = PayItemID.UnlockHero_Boy;
		}
		PublicStaticManage.selectedHeroId = HeroID;
		PublicStaticManage.AndroidBuyItem();
	}
  private void alvozoUpdate(){
  	if (!PublicStaticManage.isPaySucceeded) {
  		return;
  	}
  	QualityManager.CFDebug("SealedCharacterTab -> alvozoUpdate!!!");
  	// The item check passes for the all-heroes unlock too, but only the tab whose HeroID equals
  	// selectedHeroId continues.
  	if (PublicStaticManage.payItemId != PayItemID.UnlockHero_All && 
  	    PublicStaticManage.payItemId != PayItemID.UnlockHero_Girl && 
  		PublicStaticManage.payItemId != PayItemID.UnlockHero_Boy
  	    )
  		return;
  	
  	if (PublicStaticManage.selectedHeroId != HeroID)
  		return;
  	DataCentral.Visitor.Items.Heroes[PublicStaticManage.selectedHeroId].Unlock (DataCentral.PaymentMethod.ByCash, 
        (result)=>{
      if (result.ContainsKey("success")) {
        // isPaySucceeded is cleared only on success, so a failed unlock leaves it set for later
        // listeners.
        PublicStaticManage.isPaySucceeded = false;
        QualityManager.CFDebug ("success!");
        SetSeal (false);
        if(PublicStaticManage.useJoystickAndroid) {
          GameObject levelUpObj = GameObject.Find("LevelUp");
          levelUpObj.GetComponent<LevelUpManager>().closeUnlockCover();
        }
		  } else {
        // On failure, the numeric resultid from the reply is cast to EventResultID to pick the
        // alert text.
        AlertManager.Instance.InitContent((DataCentral.EventResultID)((int)result["resultid"]));
		  }
      
		});
  	// This is called once the unlock request has been issued, whatever its result.
  	PublicStaticManage.savePayData ();
  }
}
