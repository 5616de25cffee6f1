using UnityEngine;
using SimpleJson;
using PublicStaticDefine;

public class SealedCharacterTab : MonoBehaviour {

	// Use this for initialization
	public int HeroID;
	public UILabel sealedMoney;
    public GameObject seal; 
    public GameObject unlock; 
    public TabController tabController;
    
    public bool isSealed = true;

	void Start () {
        isSealed = DataCentral.Visitor.Actions.Heroes[HeroID].IsSealed;
        QualityManager.CFDebug(HeroID + "===================== isSealed = " + isSealed);
        QualityManager.CFDebug(HeroID + "===================== Name = " + DataCentral.Visitor.Actions.Heroes[HeroID].Name);
        

        UIEventListener.Get(gameObject).onClick = OnTabClicked;
        sealedMoney.text = DataCentral.Visitor.Actions.Heroes[HeroID].Price.ToString();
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
    isSealed = DataCentral.Visitor.Actions.Heroes[HeroID].IsSealed;
    SetSeal(isSealed);
  }

  void OnDisable()
  {
    Messenger.RemoveListener("ALVOZOUpdate",alvozoUpdate);
  }
	void unlockHero(){
		PublicStaticManage.unlockHero = HeroID;
		if (HeroID == 2) {
			PublicStaticManage.currentPayItem = PayItemID.UnlockHero_Girl;
		} else {
			PublicStaticManage.currentPayItem = PayItemID.UnlockHero_Boy;
		}
		PublicStaticManage.unlockHero = HeroID;
		PublicStaticManage.AndroidBuyItem();
	}
  private void alvozoUpdate(){
  	if (!PublicStaticManage.NeedPay) {
  		return;
  	}
  	QualityManager.CFDebug("SealedCharacterTab -> alvozoUpdate!!!");
  	if (PublicStaticManage.currentPayItem != PayItemID.UnlockHero_All && 
  	    PublicStaticManage.currentPayItem != PayItemID.UnlockHero_Girl && 
  		PublicStaticManage.currentPayItem != PayItemID.UnlockHero_Boy
  	    )
  		return;
  	
  	if (PublicStaticManage.unlockHero != HeroID)
  		return;
  	DataCentral.Visitor.Actions.Heroes[PublicStaticManage.unlockHero].Unlock (DataCentral.PaymentMethod.ByCash, 
        (result)=>{
      if (result.ContainsKey("success")) {
        PublicStaticManage.NeedPay = false;
        QualityManager.CFDebug ("success!");
        SetSeal (false);
        if(PublicStaticManage.IsJoystickControl) {
          GameObject levelUpObj = GameObject.Find("LevelUp");
          levelUpObj.GetComponent<LevelUpManager>().closeUnlockCover();
        }
		  } else {
        AlertManager.EasyAlert.InitContent((DataCentral.EventResultID)((int)result["resultid"]));
		  }
      
		});
  	PublicStaticManage.savePayData ();
  }
}
