/*
 * Displays one weapon trait's price, current value and next value, converting raw numbers into
 * display units chosen by weaponProperty. Data is supplied from outside through propertyPriceData,
 * and the buy handlers and UpdateCall only re-render it. A refresh happens whenever the parent
 * MngrPanel is enabled, through the handler registered in Start.
 */
using UnityEngine;
using SimpleJson;

/*性能参数管理类, 每一个该类对象的attribute由外界提供，因此
 * UI上的数据不会在本类内更新，attribute变化的时候，调用其中的方法去刷新数据
 * 并管理按钮的状态
 * 
 * 同样，也不能直接与DataBank交互
*/
public class MngrTrait : MonoBehaviour {
	public UIPanel parent;

	public UILabel cost;
	public UILabel cur;
	public UILabel post;
	//属性
	public DataCentral.WeaponItemType weaponProperty;
	//弹种
	public int weaponId;

	//Buy Module
	public UILabel buyLabel;
	public UIImageButton buyButton;
	public UISprite buySprite;
	public UIPanel needMoneyPanel;
	//Data Model
	public DataCentral.PropertyPriceData propertyPriceData;
	//Class Model

	DataCentral.IWeapon weapon;

	void Start () 
	{
		// Plain assignment overwrites the panel's previous EnableHandler, as MngrItem also does,
		// so the last registered child wins.
		NGUITools.FindInParents<MngrPanel>( this.gameObject ).EnableHandler = OnPanelEnable;
	}

	void Awake()
	{
	}



	void OnEnable()
	{
	}
	
	void OnPanelEnable()
	{

		UpdateWeaponTrait( propertyPriceData);
	}

	void Update () {
	}
	
	//用于大按钮的OnClickHandler
	void OnBuyClicked()
	{
		if (propertyPriceData.canBuyMore) {
			UpdateWeaponTrait( propertyPriceData );
		} else {
			QualityManager.CFDebug("MngrTrait: Buy Failed" + propertyPriceData.property);
		} 
	}

	//用于小按钮的OnClickHandler
	void OnQuickBuyClicked()
	{
		if (propertyPriceData.canBuyMore) {
			QualityManager.CFDebug("MngrTrait: Quick Buy" + propertyPriceData.property);
			UpdateWeaponTrait( propertyPriceData );
		} else {
			QualityManager.CFDebug("MngrTrait: Quick Buy Failed" + propertyPriceData.property);
		} 
	}

	void UpdateWeaponTrait(DataCentral.PropertyPriceData data)
	{
		QualityManager.CFDebug("MngrTrait: Update " + data.property);
		cur.text = d2str(data.curProperty);
		if(data.canBuyMore)
		{
			post.text = d2str(data.postProperty);
		} else 
		{
			post.text =  "Max";
			buyLabel.text = "Max";
			buySprite.spriteName = "bt_fun_4";
			// Disabling the collider blocks further clicks, and nothing here turns it back on.
			buyButton.gameObject.GetComponent<Collider>().enabled = false;
		}
		cost.text = data.price.ToString();
	}

	public void UpdateCall(){
		UpdateWeaponTrait(propertyPriceData);
	}
	
	/// <summary>
	/// GunSpeed is multiplied by 60 (2.5 shows 150) and GunPower by 10. GunReload shows 100/num (4
	/// shows 25) and GunAmmo shows as is. Other traits show two decimals below 999.99 (12.5 shows
	/// 12.50) and none at or above it.
	/// </summary>
	string d2str(double num)
	{
		switch(weaponProperty){
		case DataCentral.WeaponItemType.GunSpeed:
			return (num*60).ToString ("n0");
		case DataCentral.WeaponItemType.GunPower:
			return (num*10).ToString ("n0");
		case DataCentral.WeaponItemType.GunReload:
			return (100/num).ToString ("n0");
		case DataCentral.WeaponItemType.GunAmmo:
			return num.ToString ("n0");
		default:
			if(num >= 999.99f)
			{
				return num.ToString ("n0");
			}
			return num.ToString("n2");
		}
	}


}
