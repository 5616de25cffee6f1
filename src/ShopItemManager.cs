/*
 * This is one shop row. ShopManager assigns itemData and calls InitContent, which fills the
 * labels, hides the cost in favour of a quick-buy label, and copies the item ID into id. Clicking
 * the PurchaseButton child maps id to a pay item, records it in PublicStaticManage and starts the
 * platform purchase. It also sets operation, so only the row that started the purchase reacts.
 * When "ALVOZOUpdate" reports a succeeded payment, the matching row buys the item by cash through
 * the data layer. It then plays an effect and sound, or shows an alert and a failure sound.
 */
using UnityEngine;
using SimpleJson;
using System.Collections.Generic;

public class ShopItemManager : MonoBehaviour 
{
  public UILabel name;
  public UILabel description;
  public UILabel cost;
  public UISprite Costsprite;
	public UILabel QuickBuy;//即买  
  public UISprite sprite;
  public int id;
  GameObject purchaseButton;
    /// <summary>
    /// This must be assigned before InitContent or UpdateContent runs, because both read it without
    /// a null check.
    /// </summary>
    public DataCentral.IShopItem itemData;
    /// <summary>
    /// This is true from this row's click until the next payment message reaches alvozoUpdate.
    /// </summary>
    bool operation;
  
  // Use this for initialization
  void Start () 
  {
    // The prefab must contain a child named PurchaseButton for the click handler to attach.
    purchaseButton = ToolBox.FindGameObjectInChildren(gameObject, "PurchaseButton");
    UIEventListener.Get(purchaseButton).onClick = ClickHandler;
  }
    public void InitContent()
    {
        name.text = itemData.Name;
        description.text = itemData.Description;
        Costsprite.gameObject.SetActive(false);
        cost.gameObject.SetActive(false);
        QuickBuy.gameObject.SetActive(true);
        QuickBuy.text = Localization.instance.Get("lblQuickBuy");
        // Unknown ids give a null sprite name.
        sprite.spriteName = GetImageName(itemData.ID);
        id = itemData.ID;
        QualityManager.CFDebug("id:" + id);
    }

    public void UpdateContent()
    {
        description.text = itemData.Description;
        Costsprite.gameObject.SetActive(false);
        cost.gameObject.SetActive(false);
        QuickBuy.gameObject.SetActive(true);
        QuickBuy.text = Localization.instance.Get("lblQuickBuy");
    }

  void ClickHandler(GameObject go) 
  {  
   PurchaseItemByToneCoin(id);   
  }

  void PurchaseItemByToneCoin(int id) {  
    operation = true;
    AndroidBuyItem(id);
    
    
  }

  void PlayEffect(DataCentral.ItemType[] affectedItemTypes) {
    GameObject firework = Resources.Load("UI/Shop/fxBuySuccess") as GameObject;
    // The flags are set on the loaded prefab itself before AddChild clones it, so the spawned copy
    // inherits them.
    firework.GetComponent<SpriteAnimationController>().disableAfterPlay = true;
    firework.GetComponent<SpriteAnimationController>().destroyAfterPlay = true;
    NGUITools.AddChild(gameObject, firework);
    StatusItemMessage itemMsg;
    itemMsg = new StatusItemMessage();
    itemMsg.Items = affectedItemTypes;
    itemMsg.Target = transform;
    // The affected item types and this transform travel to whichever parent handles StartPlay.
    SendMessageUpwards("StartPlay", itemMsg);
  }

  /// <summary>
  /// Example: a reply with keys "success", "Money" and "Shell" yields [Money, Shell]. The order
  /// follows these checks, not the JSON order, and keys must match the enum names exactly.
  /// </summary>
  DataCentral.ItemType[] GetPurchasedItemTypes (JsonObject jsonResult) {
    List<DataCentral.ItemType> types = new List<DataCentral.ItemType>();

    if (jsonResult.ContainsKey(DataCentral.ItemType.Bomb.ToString())) types.Add(DataCentral.ItemType.Bomb);
    if (jsonResult.ContainsKey(DataCentral.ItemType.MedKits.ToString())) types.Add(DataCentral.ItemType.MedKits);
    if (jsonResult.ContainsKey(DataCentral.ItemType.Money.ToString())) types.Add(DataCentral.ItemType.Money);
    if (jsonResult.ContainsKey(DataCentral.ItemType.ToneCoin.ToString())) types.Add(DataCentral.ItemType.ToneCoin);
    if (jsonResult.ContainsKey(DataCentral.ItemType.Shell.ToString())) types.Add(DataCentral.ItemType.Shell);
 
    return types.ToArray();
  }

    private void PlayAudio() {
      if (MngrPref.Instance.soundOn) {
        NGUITools.PlaySound(AudioIndexer.Instance.buySuccess);
      }
    }
    
    private void PlayFailedAudio() {
      if (MngrPref.Instance.soundOn) {
        NGUITools.PlaySound(AudioIndexer.Instance.buyFail);
      }
    }

	public static string GetImageName(int id) {
    // Example: id 13 casts to shell and returns "Arms02"; ids outside the listed values log a
    // warning and return null.
    switch ((GoodsType)id)
    {
      case GoodsType.sword:
        return "Arms01";
      case GoodsType.shell:
        return "Arms02";
      case GoodsType.sickle:
        return "Arms03";
      case GoodsType.buzzsaw:
        return "Arms04";
      case GoodsType.bomb:
        return "bombing";
      case GoodsType.redBox:
        return "Blood Box";
      case GoodsType.goldBar:
        return "Gold01";
      case GoodsType.goldCase:
        return "Gold02";
      case GoodsType.goldenCase:
        return "Gold03";
    default:
			QualityManager.CFDebugWarnning ("+++++++++++++++Unknow Image!" +id);
			return null;
	}
}
  void AndroidBuyItem(int purchaseId) { 
    QualityManager.CFDebug("id = " + purchaseId);
    // Ids with no case here, such as shell, goldCase and goldenCase, leave payItemId and
    // specialItemId as they were.
    switch(purchaseId) {
		case (int)GoodsType.sword:
      		PublicStaticManage.payItemId = PayItemID.MiniPackage;
      		break;
		case (int)GoodsType.sickle:
      		PublicStaticManage.payItemId = PayItemID.BigPackage;
      		break;
		case (int)GoodsType.buzzsaw:
      		PublicStaticManage.payItemId = PayItemID.LuxuryPackage;
      		break;
		case (int)GoodsType.bomb:
      		PublicStaticManage.payItemId = PayItemID.Speacial;
      		PublicStaticManage.specialItemId = SpeacialItemID.Bomb;
      		break;
		case (int)GoodsType.redBox:
      		PublicStaticManage.payItemId = PayItemID.Speacial;
      		PublicStaticManage.specialItemId = SpeacialItemID.Medikit;
      		break;
		case (int)GoodsType.goldBar:
      		PublicStaticManage.payItemId = PayItemID.Speacial;
      		PublicStaticManage.specialItemId = SpeacialItemID.Gold;
      		break;
    }

    // buyItemId records the id in flight so that only the row whose id matches completes the
    // purchase.
    PublicStaticManage.buyItemId = purchaseId;
    PublicStaticManage.AndroidBuyItem();
  }
  void OnEnable()
    {
    	Messenger.AddListener("ALVOZOUpdate",alvozoUpdate);
    }
    
    void OnDisable()
    {
    	Messenger.RemoveListener("ALVOZOUpdate",alvozoUpdate);
    }
    
    private void alvozoUpdate(){
    	// The guards run in order: a succeeded payment, then this row's own pending click (cleared
    	// here so it is consumed once), then an id match.
    	if (!PublicStaticManage.isPaySucceeded) {
    		return;
    	}
    	if (operation) {
    		operation = false;
    	}else{
    		return;
    	}

    	if (id == PublicStaticManage.buyItemId) {
        // The id is reset before the request is sent, so a repeated message cannot buy the same
        // item again.
        PublicStaticManage.buyItemId = -1;
        DataCentral.Visitor.Items.BuyItem(id,DataCentral.PaymentMethod.ByCash,-1,(a)=>{
          object val;
          if (a.TryGetValue("success", out val)) {
            PublicStaticManage.isPaySucceeded = false;
            QualityManager.CFDebug("buy seccuss!");
            PlayEffect(GetPurchasedItemTypes(a));
            PlayAudio();
          }
          else {
            QualityManager.CFDebug("failed:" + (string)a["failed"]);

            // A resultid of 1 gets an alert with a Yes button that dismisses it; any other failure
            // shows only the message.
            if((int)a["resultid"] != 1)
            {
              AlertManager.Instance.InitContent((string)a["failed"]);
            }
            else
            {
              AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"),a["failed"].ToString(),AlertManager.Instance.CancelAlert);
            }
            PlayFailedAudio();
          }
        // The row is refreshed after both success and failure.
        UpdateContent();
        });
      }
    	// This runs for every message that passes the first two guards, even when the id does not
    	// match.
    	PublicStaticManage.savePayData();
    }
}

/// <summary>
/// Shop item ids: rows 12 to 20 of DataCentral.LocalData.Items.
/// </summary>
public enum GoodsType
{
	/// <summary>
	/// Only sword is explicit; the rest count up by one, giving shell 13 through goldenCase 20.
	/// Reordering them shifts the ids used by GetImageName and AndroidBuyItem.
	/// </summary>
	sword = 12, shell, sickle, buzzsaw, bomb, redBox, goldBar, goldCase, goldenCase
}
