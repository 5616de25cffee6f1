/*
 * Base for one upgradeable item row. InitContent stores the ID and item data, Start wires the
 * PurchaseButton and SMSPurchaseButton children, and subclasses override UpdateContent to redraw.
 * Coin purchases call Items.Upgrade directly. SMS purchases store the item in PublicStaticManage
 * statics and start the Android pay flow. They finish with a cash upgrade when the "ALVOZOUpdate"
 * message arrives while the row is enabled.
 */
using UnityEngine;

public class LevelUpItemManager : MonoBehaviour, ILevelUpItemManager {
	
    protected int ID;
	private DataCentral.IWeaponItem itemData;
    protected DataCentral.IWeaponItem weaponItem
    {
        get { return itemData; }
        set { itemData = value; }
    }
	
    /// <summary>
    /// Must be called before any click or pay message reaches this row, since every handler reads
    /// ID and the item data.
    /// </summary>
    public virtual void InitContent(int itemID, DataCentral.IWeaponItem itemData)  
	{
		ID = itemID;
		weaponItem = itemData;
	}
	
	// Use this for initialization
	void Start () {
		GameObject btnPurchase = ToolBox.FindGameObjectInChildren(gameObject, "PurchaseButton");
		UIEventListener.Get(btnPurchase).onClick = ClickHandler;
        GameObject btnSMSPurchase = ToolBox.FindGameObjectInChildren(gameObject, "SMSPurchaseButton");
        UIEventListener.Get(btnSMSPurchase).onClick = ClickSMSHandler;
	}
    
    public virtual void UpdateContent(bool needAnim) {
    }
	
	private void ClickHandler(GameObject go)
	{
		DataCentral.Visitor.Items.Upgrade(ID, itemData.Type, DataCentral.PaymentMethod.ByMoney, (jsonObject) => {
			if (jsonObject.ContainsKey("success")){
				QualityManager.CFDebug("success!"); 
				UpdateContent(true);
            }
			else {
				QualityManager.CFDebug("failed:" + jsonObject["failed"]);
                // A resultid of 4 shows a toast, 3 the coin-not-enough alert and 27 the server's
                // failed text. Any other id only gets the failure sound, which follows every
                // failure.
                if (((int)jsonObject["resultid"]) == 4) {
                    PublicStaticManage.showToast(Localization.instance.Get("lblSMSNeedMoney"));
                } else if (((int)jsonObject["resultid"]) == 3) {
                    AlertManager.Instance.InitContent(DataCentral.EventResultID.CoinNotEnough);
                } else if (((int)jsonObject["resultid"]) == 27) {
                    AlertManager.Instance.InitContent(jsonObject["failed"].ToString());
                }
				PlayFailedAudio();
			}
		});
	}
    private void ClickSMSHandler(GameObject go) {
        QualityManager.CFDebug(ID + "," + (int)itemData.Type + "," + itemData.NextLvCost);
        AndroidBuyItem();
    }
	// Used when having enough coin to purchase.
	private void BuyWithToneCoin( GameObject go ) {
		DataCentral.Visitor.Items.Upgrade(ID, itemData.Type, DataCentral.PaymentMethod.ByToneCoin, (jsonObject) => {
			if (jsonObject.ContainsKey("success")){
				QualityManager.CFDebug("success!");
				UpdateContent(true);
				AlertManager.Instance.SetAlertPanelActive(false);
			}
			else {
				QualityManager.CFDebug("failed:" + jsonObject["failed"]);
                AlertManager.Instance.InitContent((DataCentral.EventResultID)(int)jsonObject["resultid"]);
			}
		});
	}
	
	private void PlayFailedAudio()
	{
		if ( MngrPref.Instance.soundOn )
			NGUITools.PlaySound(AudioIndexer.Instance.buyFail);

	}
    /// <summary>
    /// Cannon shells go through the special-item pay path keyed by SpeacialItemID.Shell; every
    /// other type is a weapon level-up keyed by its type. Both store ID as selectedWeaponId for the
    /// later upgrade call.
    /// </summary>
    private void AndroidBuyItem()
    {
        if (itemData.Type == DataCentral.WeaponItemType.CannonShell) {
            PublicStaticManage.payItemId = PayItemID.Speacial;
            PublicStaticManage.selectedWeaponId = ID;
            PublicStaticManage.specialItemId = SpeacialItemID.Shell;
        } else {
            PublicStaticManage.payItemId = PayItemID.WeaponLevelup;
            PublicStaticManage.selectedWeaponId = ID;
            PublicStaticManage.weaponItemType = itemData.Type;
        }
        PublicStaticManage.AndroidBuyItem();
    }
    private void OnEnable() {
        Messenger.AddListener("ALVOZOUpdate", ALVOZOUpdate);
        // A purchase that completed while this row was disabled is picked up here. A matching
        // buySuccWeaponType is consumed by resetting it to -1, then the row redraws with the
        // effect.
        if (itemData != null && PublicStaticManage.buySuccWeaponType == (int)itemData.Type) {
            PublicStaticManage.buySuccWeaponType = -1;
            UpdateContent(true);
        }
    }
    private void OnDisable() {
        Messenger.RemoveListener("ALVOZOUpdate", ALVOZOUpdate);
    }
    private void ALVOZOUpdate() {
        if( !PublicStaticManage.isPaySucceeded ) {
			return;
		}
        QualityManager.CFDebug( "alvozo Update!!!" );
        // For weapon level-ups, only a row whose type matches the stored type sends the upgrade.
        // The special path upgrades CannonShell for the stored weapon ID. A successful response
        // clears isPaySucceeded so the broadcast is not acted on again.
        if (PublicStaticManage.payItemId == PayItemID.WeaponLevelup) {
            if ( PublicStaticManage.weaponItemType == itemData.Type) {
                DataCentral.Visitor.Items.Upgrade(PublicStaticManage.selectedWeaponId, PublicStaticManage.weaponItemType, DataCentral.PaymentMethod.ByCash, (jsonObject) => {
                    if (jsonObject.ContainsKey("success")) {
                        PublicStaticManage.isPaySucceeded = false;
                        UpdateContent(true);
                    }
                });    
            }
        } else if( PublicStaticManage.payItemId == PayItemID.Speacial ) {
            DataCentral.Visitor.Items.Upgrade(PublicStaticManage.selectedWeaponId, DataCentral.WeaponItemType.CannonShell, DataCentral.PaymentMethod.ByCash, (jsonObject) => {
                if (jsonObject.ContainsKey("success")) {
                    PublicStaticManage.isPaySucceeded = false;
                    UpdateContent(true);
                }
            });
        }
        // Pay data is saved whenever a successful payment reaches this row, whether or not an
        // upgrade was sent.
        PublicStaticManage.savePayData();
    }
}
