/*
 * Shows an item's price from propertyPriceData in the cost label. On each enable it refreshes and
 * registers itself as the enable handler of the nearest parent MngrPanel. UpdateCall refreshes on
 * demand, and the click handlers do nothing.
 */
using UnityEngine;
using SimpleJson;

public class MngrItem : MonoBehaviour {
	public UIPanel parent;

	public UILabel cost;
	public UILabel number;
	//属性
	public DataCentral.ItemType itemType;

	//Buy Module
	public UILabel buyLabel;
	public UIImageButton buyButton;
	public UISprite buySprite;
	public UIPanel needMoneyPanel;

	public DataCentral.PropertyPriceData propertyPriceData;

	// Use this for initialization
	void Start () {
	}

	//在UIPanel enable的时候被调用
	void OnEnable()
	{
		// Plain assignment replaces any handler set by another child, so only the last one
		// registered is called.
		NGUITools.FindInParents<MngrPanel>( this.gameObject ).EnableHandler = OnPanelEnable;
		UpdateItem( propertyPriceData );
	}

	void Update () {
	}

	void OnPanelEnable()
	{
		//当panel Enable时，获取新的数据并更新
		UpdateItem( propertyPriceData);
	}

	//用于大按钮的OnClickHandler
	void OnBuyClicked()
	{
	}

	//用于小按钮的OnClickHandler
	void OnQuickBuyClicked()
	{
	}

	void UpdateItem(DataCentral.PropertyPriceData data)
	{
		QualityManager.CFDebug("MngrItem: update" + data.property);
		cost.text = data.price.ToString();
	}

	//对外的公开调用接口
	public void UpdateCall(){
		UpdateItem( propertyPriceData );
	}

}
