/*
 * Shows one property's price, its current value and its next value from propertyPriceData in NGUI
 * labels. Once no more can be bought, it switches the buy button to a disabled Max state. Both
 * click handlers and UpdateCall only re-render that same data; nothing here changes it.
 */
using UnityEngine;
using SimpleJson;

public class MngrGeneral : MonoBehaviour
{
	public UISprite charImg;
	public UISprite gunImg;

	public UILabel traitName;
	public UILabel traitCur;
	public UILabel traitPost;
	public UILabel traitCost;
	public UISprite traitImg;

	public UILabel weaponName;
	//购买
	public UILabel buyLabel;
	public UIImageButton buyButton;
	public UISprite buySprite;
	public UIPanel needMoneyPanel;

	public DataCentral.PropertyPriceData propertyPriceData;
	// Use this for initialization
	void Start () 
	{
	}

	//用于大按钮的OnClickHandler
	void OnBuyClicked()
	{
		if (propertyPriceData.canBuyMore) {
			UpdateContent( propertyPriceData );
		}
	}


	//用于小按钮的OnClickHandler
	void OnQuickBuyClicked()
	{
		if (propertyPriceData.canBuyMore) {
			UpdateContent( propertyPriceData );
		}
	}

	void UpdateContent(DataCentral.PropertyPriceData data)
	{ 
		QualityManager.CFDebug("MngrCharactor: Update" +  data.property);
		traitCost.text = data.price.ToString();
		traitCur.text = d2str(data.curProperty);
		if(data.canBuyMore)
		{
			traitPost.text = d2str(data.postProperty);
		} else 
		{
			traitPost.text = "Max";
			buyLabel.text = "Max";
			buySprite.spriteName = "bt_fun_4";
			// Disabling the collider blocks further clicks, and nothing here turns it back on.
			buyButton.gameObject.GetComponent<Collider>().enabled = false;
		}
	}
		
	void OnEnable()
	{

	}

	void Update () {
	}

	//对外接口，在数据变动时会调用这个接口
	public void UpdateCall()
	{
		UpdateContent( propertyPriceData );
	}

	/// <summary>
	/// Converts a fraction to a percentage with one decimal, so 0.125 becomes "12.5%".
	/// </summary>
	string d2str( double num)
	{
		if(num >= 999.99f)
		{
			return (num*100).ToString("n1") +"%";
		}
		return (num*100).ToString ("n1") + "%";

	}
}
