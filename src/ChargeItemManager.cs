/*
 * Shows one recharge offer and buys it. ChargeManager sets itemData and calls InitContent, which
 * fills the labels, picks the diamond icon and badge from the item ID and stores that ID in id.
 * The PurchaseButton child then sends id with the Recharge request. After each response the labels
 * are refreshed from itemData, and either the success effect or the failure sound plays.
 */
using UnityEngine;
using SimpleJson;
using DataCentral;

public class ChargeItemManager : MonoBehaviour 
{
	public UILabel description;
	public UILabel cost;
	public UISprite sprite;
	public UISprite zhekou;
	public UILabel zhekouLabel;
	
	public DataCentral.IShopItem itemData;
	public UILabel presented;
	public UISprite pbackground;
	public UITexture N91;
	/// <summary>
	/// Item ID copied from itemData in InitContent; ClickHandler and PlayEffect read it.
	/// </summary>
	public int id;
	void Start () 
	{	
		GameObject btn = ToolBox.FindGameObjectInChildren(this.gameObject, "PurchaseButton");
		UIEventListener.Get(btn).onClick = ClickHandler;
	}

	public  void InitContent()
	{
		description.text = itemData.Description;
		cost.text= Localization.instance.Get("lblShopRMB")+itemData.Price.ToString();
		
		int extraIapIn60 = (int)(itemData.Qty-(itemData.Price+0.01f)*60);
		
			sprite.spriteName = GetImageName(itemData.ID);
			id = itemData.ID;
			setZhekou(itemData.ID);
	}
	
	public void UpdateContent()
	{
		description.text = itemData.Description;
		setZhekou(itemData.ID);
		cost.text= Localization.instance.Get("lblShopRMB")+itemData.Price.ToString();
		int extraIapIn60 = (int)(itemData.Qty-(itemData.Price+0.01f)*60);
	}
	/// <summary>
	/// IDs 0 and 1 hide the badge, IDs 2 to 5 pick sprites song1 to song4, and other IDs keep the
	/// current sprite. The label is hidden in every case.
	/// </summary>
	void setZhekou(int id)
	{
		switch(id)
		{
		case 0:
			zhekou.gameObject.SetActive(false);
			zhekouLabel.gameObject.SetActive(false);
			break;
		case 1:
			zhekou.gameObject.SetActive(false);
			zhekouLabel.gameObject.SetActive(false);;
			break;
		case 2:
			zhekou.spriteName = "song1";
			break;
		case 3:
			zhekou.spriteName = "song2";
			break;
		case 4:
			zhekou.spriteName = "song3";
			break;
		case 5:
			zhekou.spriteName = "song4";
			break;
		}
		// Resizes the badge to the native size of its new sprite.
		zhekou.MakePixelPerfect();
		zhekouLabel.gameObject.SetActive(false);
	}
	void ClickHandler(GameObject go)
	{
		PurchaseItemByCash(id);
	}
	
	
	void PurchaseItemByCash(int id)
	{			
		DataCentral.Visitor.Items.Recharge( id, (response) => {
			object value;
            if (response.TryGetValue("success", out value))
            {
                QualityManager.CFDebug("buy seccuss!");
                PlayEffect();
				PlayAudio();
            }
			else
			{
				QualityManager.CFDebug("failed:" + (string)response["failed"]);
				// Result code 3 gets the dedicated not-enough-coins alert; any other failure shows
				// the server's message text.
				if((int)response["resultid"]==3){
					AlertManager.Instance.InitContent(DataCentral.EventResultID.CoinNotEnough);
				}else{
					AlertManager.Instance.InitContent(response["failed"].ToString());
				}
				PlayFailedAudio();
			}
			// Runs on success and failure alike, so the labels follow any change in itemData.
			UpdateContent();
		});

	}
	
	void PlayEffect()
	{
		StatusItemMessage message;
		message = new StatusItemMessage();
		
		// Item 2 flies both tone coins and shells; other items send a one-slot array holding the
		// default ItemType value.
		if(id == 2)
		{
			message.Items = new ItemType[2]{ItemType.ToneCoin, ItemType.Shell};
		}
		else
			message.Items = new ItemType[1];
		
		message.Target = transform;
		
		// add effect
		NGUITools.AddChild(this.gameObject, Resources.Load("UI/Shop/fxBuySuccess") as GameObject);
		
		// Any component on this object or its ancestors with a StartPlay method receives the
		// message, with Target as the effect position.
		SendMessageUpwards("StartPlay", message);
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
	
	/// <summary>
	/// Maps offer index 0..5 to Diamond01..Diamond06; any other index logs a warning and returns
	/// null.
	/// </summary>
	public static string GetImageName (int index)
	{
		switch (index)
		{
	    case 0:
	        return "Diamond01";
	    case 1:
	        return "Diamond02";
	    case 2:
	        return "Diamond03";
	    case 3:
	        return "Diamond04";
		case 4:
	        return "Diamond05";
		case 5:
			return "Diamond06";
			
		default:
			QualityManager.CFDebugWarnning("+++++++++++++++Unknow Image!"+index);
			return null;
		}
	}
	
	 double Round(double d,int decimalPlace)  //decimalPlace小数点位数  
	{    
	     bool flag=false;    
	     if(d<0.0)    
	     {      
		   flag=true;      
		   d=-d;  
	   	}  
		 int power_factor=1;  
 		for(int j=1;j<=decimalPlace;j++)    
 		{      
		 power_factor=power_factor*10;  
 		}  
	 
 		double abc=System.Math.Round(d*power_factor+0.5,0);    
 		d=abc/power_factor;   
 		if(flag)
 		{
	  		  d=-d;  
 		}   
 		return d;  
	}
}
