/*
 * Presents the discounted item offered after a stage is cleared and buys it through the Android
 * payment flow. Start picks the item, fills the labels, shows a toast naming the bonus multiplier,
 * and starts a slide-in followed by a bounce of the badge; both animations run on repeated Invoke
 * calls. GotoBuy records the pay item and shop ID in PublicStaticManage and sets flag1. When an
 * "ALVOZOUpdate" message reports a successful payment for that ID, alvozoUpdate completes the
 * purchase on the server and closes the offer.
 */
using UnityEngine;
using SimpleJson;
using DataCentral;

public class DiscountManager : MonoBehaviour {
	
	public GameObject zhekou;
	public GameObject BuyButton;
	public GameObject mRect;
	public UISprite image;
	
	public UILabel Name;
	public UISprite ItemIcon;
	public UILabel OriginalPrice;
	public UILabel CurrentPrice;
	
	public GameObject Original;
	public GameObject Current;
	public GameObject Quick;
	
	private float k;//拉开动画的参数
	/// <summary>
	/// States: 0 means shrinking from 2, 1 means growing to 1.1, and 2 means settling back to 1.
	/// </summary>
	private byte flag;//缩放动画标志
	/// <summary>
	/// Horizontal position of mRect during the slide.
	/// </summary>
	private float xx;
	
	private IShopItem shopItem;
	private bool flag1;

	// Use this for initialization
	void Start ()
	{
		IShopItem[] shopItems = Visitor.Items.ShopItems;
		// On stage 10 the offer is fixed to shop item 15, found by ID; on other stages
		// ClearingDiscount_GoodId is used as an index into ShopItems.
		if(Visitor.StageInfo.Stage == 10)
		{
			foreach(IShopItem item in shopItems)
			{
				if(item.ID == 15)
				{
					shopItem = item;
					break;
				}
			}
		}
		else
		{
			shopItem = shopItems[(int)Visitor.Items.ClearingDiscount_GoodId];
		}
		
		QualityManager.CFDebug("DataCentral.Visitor.Items.DiscountItem = " + Visitor.Items.ClearingDiscount_GoodId);
		QualityManager.CFDebug("shopItem = " + shopItem);
		zhekou.GetComponentInChildren<UISprite>().spriteName = getZhekouImage(DataCentral.Visitor.Items.ClearingDiscount_Discount);
		Name.text = shopItem.Name;
		ItemIcon.spriteName = ShopItemManager.GetImageName(shopItem.ID);
		OriginalPrice.text = shopItem.Price.ToString();
		CurrentPrice.text = getZhekou(DataCentral.Visitor.Items.ClearingDiscount_Discount, shopItem.Price).ToString();
		
		UIEventListener.Get(BuyButton).onClick = GotoBuy;
		
		// The slide starts at x 9 and moves 15 left per Move call; after 20 calls x is -291, so
		// Move snaps to -290 and starts the badge bounce.
		xx = 9;
		mRect.transform.localPosition = new Vector3(xx, -4, -100);
		zhekou.SetActive(false);
		Invoke("Move", 0.01f);

		Original.SetActive(false);
		Current.SetActive(false);
		Quick.SetActive(true);
	}
	
	void Move()
	{
		xx -= 15f;
		if(xx <= -290)
		{
			mRect.transform.localPosition = new Vector3(-290, -4, 0);
			
			zhekou.SetActive(true);
			flag = 0;
			k = 2f;
			zhekou.transform.localScale = new Vector3(k, k, 1);
			Invoke("Scale", 0.01f);
		}
		else
		{
			mRect.transform.localPosition = new Vector3(xx, -4, 0);
			Invoke("Move", 0.01f);
		}
	}
	
	/// <summary>
	/// Bounce from scale 2: shrinks by 0.1 down to 1 in state 0, grows by 0.05 up to 1.1 in state
	/// 1, then shrinks again and stops at exactly 1.
	/// </summary>
	void Scale()
	{
		if(flag == 1)
		{
			k += 0.05f;
			if(k >= 1.1f)
				flag = 2;
		}
		else
		{
			k -= 0.1f;
			if(k <= 1f)
			{
				k = 1f;
				if(flag == 0)
					flag = 1;
				else
				{
					zhekou.transform.localScale = new Vector3(1, 1, 1);
					return;
				}	
			}
		}
		
		zhekou.transform.localScale = new Vector3(k, k, 1);
		Invoke("Scale", 0.01f);
	}
	
	/// <summary>
	/// Type 0 or any unknown value means double (sprite 2b), 1 means 1.5 times (15b), and 2 means
	/// 1.8 times (18b); the toast names the same multiplier as a side effect.
	/// </summary>
	string getZhekouImage(int type)
	{
		string aa = "你很幸运，获得";
		string bb = string.Empty;
		string result = string.Empty;
		switch(type)
		{
		case 0:
			result = "2b";
			bb = "双倍";
			break;
		case 1:
			result = "15b";
			bb = "1.5倍";
			break;
		case 2:
			result = "18b";
			bb = "1.8倍";
			break;
		default:
			result = "2b";
			bb = "双倍";
			break;
		}
		string str = aa + bb + "奖励。购买成功后，获得的道具数量是原数量的" + bb + "。";
		PublicStaticManage.showToast(str);
		return result;
	}
	
	float getZhekou(int type, float p)
	{
		return p;
	}
	
	//购买道具
	void GotoBuy(GameObject go)
	{
		// Marks this panel as the buyer, so alvozoUpdate acts on the next payment result.
		flag1 = true;
		AndroidBuyItem(shopItem.ID);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void PlayAudio()
	{
		if (MngrPref.Instance.soundOn)
		{
			NGUITools.PlaySound(AudioIndexer.Instance.buySuccess);
		}
	}
	
	void PlayFailedAudio()
	{
		if (MngrPref.Instance.soundOn)
		{
			NGUITools.PlaySound(AudioIndexer.Instance.buyFail);
		}
	}
	
	private void AndroidBuyItem(int id)
	{	
		QualityManager.CFDebug("id = " + id);
		// IDs outside 12 and 14 to 18 leave payItemId as it was; IDs 16 to 18 share the special
		// pay item and differ only by specialItemId.
		switch(id)
		{
		case 12:
			PublicStaticManage.payItemId = PayItemID.MiniPackage;
			break;
		case 14:
			PublicStaticManage.payItemId = PayItemID.BigPackage;
			break;
		case 15:
			PublicStaticManage.payItemId = PayItemID.LuxuryPackage;
			break;
		case 16:
			PublicStaticManage.payItemId = PayItemID.Speacial;
			PublicStaticManage.specialItemId = SpeacialItemID.Bomb;
			break;
		case 17:
			PublicStaticManage.payItemId = PayItemID.Speacial;
			PublicStaticManage.specialItemId = SpeacialItemID.Medikit;
			break;
		case 18:
			PublicStaticManage.payItemId = PayItemID.Speacial;
			PublicStaticManage.specialItemId = SpeacialItemID.Gold;
			break;
		}
		
		// alvozoUpdate compares this ID with the offered item before buying.
		PublicStaticManage.buyItemId = id;
		PublicStaticManage.AndroidBuyItem();
	}

	void OnEnable()
	{
		Messenger.AddListener("ALVOZOUpdate", new Callback(alvozoUpdate));
	}

	void OnDisable()
	{
		Messenger.RemoveListener("ALVOZOUpdate", new Callback(alvozoUpdate));
	}
	
	void alvozoUpdate()
	{
		if(!PublicStaticManage.isPaySucceeded)
			return;
		
		QualityManager.CFDebug("alvozo Update!!!" + PublicStaticManage.specialItemId);
		// The flag is consumed even when buyItemId does not match below.
		if(flag1)
			flag1 = false;
		else
			return;
		
		if(shopItem.ID == PublicStaticManage.buyItemId)
		{
			// Reset to -1 so a repeated message cannot buy the item twice.
			PublicStaticManage.buyItemId = -1;
			
			QualityManager.CFDebug("---------DataCentral.Visitor.Items.DiscountType = " + DataCentral.Visitor.Items.ClearingDiscount_Discount);
			DataCentral.Visitor.Items.BuyItem(shopItem.ID, DataCentral.PaymentMethod.ByCash, DataCentral.Visitor.Items.ClearingDiscount_Discount,(response) => {
				
				object value;
	            // On success a toast names the item and the multiplier, and the offer panel is
	            // removed. On failure, result 3 opens the diamond prompt and other codes show
	            // their message from EventResult.MSGS.
	            if (response.TryGetValue("success", out value))
	            {
	                QualityManager.CFDebug("buy seccuss!");
					
					string aa = string.Empty;
					// Uses the same type-to-multiplier mapping as getZhekouImage.
					switch(DataCentral.Visitor.Items.ClearingDiscount_Discount)
					{
					case 0:
						aa = "双倍";
						break;
					case 1:
						aa = "1.5倍";
						break;
					case 2:
						aa = "1.8倍";
						break;
					default:
						aa = "双倍";
						break;
					}
					PublicStaticManage.showToast(Localization.instance.Get("lblBuy") + shopItem.Name + "(" + aa + ")" + EventResult.MSGS[0] + "!");
	                PlayAudio();
					
					//destroy
					GameWinManager.destroyClearingDiscount(true);
	            }
				else
				{
					QualityManager.CFDebug("failed:" + (string)response["failed"]);
					if((int)response["resultid"]==3){
						AlertManager.Instance.NeedDiamond();
					}else{
						AlertManager.Instance.InitContent(EventResult.MSGS[(int)response["resultid"]]);
					}
					PlayFailedAudio();
				}
			});
		}
		
		// Runs whenever a successful payment reached this panel, whether or not the item matched.
		PublicStaticManage.savePayData();
	}
}
