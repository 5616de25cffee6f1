/*
 * On start, this instantiates one ShopItem prefab per shop item from the data layer. It assigns
 * each row's data before calling InitContent, which reads it, then has the UITable lay out the new
 * rows.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour {

    DataCentral.IShopItem[] shopItems;

	void Start () 
  {
        shopItems = DataCentral.Visitor.Items.ShopItems;
        
        foreach (DataCentral.IShopItem item in shopItems) {
            GameObject shopItem = NGUITools.AddChild(this.gameObject, Resources.Load("UI/Shop/ShopItem") as GameObject);
            ShopItemManager itemManager = shopItem.GetComponent<ShopItemManager>();
            itemManager.itemData = item;
            itemManager.InitContent();
        }
        this.gameObject.GetComponent<UITable>().Reposition();
	}
}
