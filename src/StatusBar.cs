/*
 * Keeps the gold, bomb, medicine and rocket labels in step with the visitor's items. Start fills
 * them once and subscribes to four data events, each of which refreshes only gold. UpdateStatus
 * refreshes one label and pulses it with its StatusBarItemEffectController; it is reachable by
 * name through SendMessage, for example from a flying item's arrival message.
 */
using UnityEngine;

public class StatusBar : MonoBehaviour {

	public	UILabel	gold;
	public	UILabel	diamond;
	public	UILabel	bomb;
	public	UILabel	medicine;
	public	UILabel	rocket;


	// Use this for initialization
	void Start () {
		UpdateContent();

		DataCentral.Visitor.on(DataCentral.VisitEvent.ItemQtyChanged,delegate(SimpleJson.JsonObject jsonObj) {
			UpdateCost();
		});

		DataCentral.Visitor.on(DataCentral.VisitEvent.BuyShopItem,delegate(SimpleJson.JsonObject jsonObj) {
			UpdateCost();
		});

		DataCentral.Visitor.on(DataCentral.VisitEvent.Recharge,delegate(SimpleJson.JsonObject jsonObj) {
			UpdateCost();
		});

		DataCentral.Visitor.on(DataCentral.VisitEvent.UpgradeWeaponItem,delegate(SimpleJson.JsonObject jsonObj) {
			UpdateCost();
		});
	}

	public void UpdateCost(){

		gold.text	=	DataCentral.Visitor.Items.Gold.ToString();
	}
	public void UpdateContent(){

		gold.text	=	DataCentral.Visitor.Items.Gold.ToString();
		bomb.text	=	DataCentral.Visitor.Items.Bomb.ToString();
		medicine.text	=	DataCentral.Visitor.Items.MedKit.ToString();
		rocket.text	=	DataCentral.Visitor.Items.Shell.ToString();

	}
	void UpdateStatus(DataCentral.ItemType itemtype){
		
		// ToneCoin is accepted but changes nothing here; unknown types only log a warning.
		switch(itemtype){
			case DataCentral.ItemType.Bomb:
				bomb.text = DataCentral.Visitor.Items.Bomb.ToString();
				PlayEffect(bomb.gameObject);
			break;
			case DataCentral.ItemType.ToneCoin:
			break;
			case DataCentral.ItemType.Money:
				gold.text = DataCentral.Visitor.Items.Gold.ToString();
				PlayEffect(gold.gameObject);
			break;
			case DataCentral.ItemType.MedKits:
				medicine.text = DataCentral.Visitor.Items.MedKit.ToString();
				PlayEffect(medicine.gameObject);
			break;
			case DataCentral.ItemType.Shell:
				rocket.text = DataCentral.Visitor.Items.Shell.ToString();
				PlayEffect(rocket.gameObject);
			break;
			default:
				QualityManager.CFDebugWarnning("StatusBar: Dont know this type" + itemtype);
				break;
		}
	}

	void PlayEffect(GameObject go){
		// Each pulsed label's object must carry a StatusBarItemEffectController.
		StatusBarItemEffectController controller = go.GetComponent<StatusBarItemEffectController>();
		controller.Play ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
