/*
 * Fills this table with one ChargeItem row per recharge item: each row gets its data and
 * InitContent, then the UITable lays the rows out.
 */
using UnityEngine;
using DataCentral;
using SimpleJson;

public class ChargeManager : MonoBehaviour 
{
	private DataCentral.IShopItem[] shopData;
	
	// Use this for initialization
	void Start () 
	{
		shopData = DataCentral.Visitor.Items.RechargeItems;
		foreach(IShopItem data in shopData)
		{
			GameObject itemObject;
			itemObject =  NGUITools.AddChild(this.gameObject, Resources.Load("UI/Shop/ChargeItem") as GameObject);
			
			ChargeItemManager item;
			item = itemObject.GetComponent<ChargeItemManager>();
			
			item.itemData = data;
			item.InitContent();
		}
		
		this.gameObject.GetComponent<UITable>().Reposition();
	}
}
