using UnityEngine;

/// <summary>
/// Writes a money amount into a label.
/// </summary>
public class MoneyGetter : MonoBehaviour {

	public UILabel moneyNum;
	// Use this for initialization
	void Start () 
	{
		UpdateMoney(DataCentral.Visitor.Items.Gold);
		DataCentral.Visitor.on(DataCentral.VisitEvent.ItemQtyChanged, delegate(SimpleJson.JsonObject jsonObj) {
			UpdateMoney(DataCentral.Visitor.Items.Gold);
		});
	}

	void UpdateMoney(int num)
	{
		moneyNum.text = num.ToString();
	}

	void OnEnable()
	{

	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
