/*
 * Shows gold, diamond, bomb, medicine and rocket counts. Start fills all labels once. After that,
 * each ItemQtyChanged event carries an "itemtype" number that picks one label to refresh and
 * decorate with a completion effect spawned under the label's parent.
 */
using UnityEngine;

public class StatusBarQuest : MonoBehaviour {

	public	UILabel	gold;
	public	UILabel	diamond;
	public	UILabel	bomb;
	public	UILabel	medicine;
	public	UILabel	rocket;


	// Use this for initialization
	void Start () {
		UpdateContent();

		DataCentral.Visitor.on(DataCentral.VisitEvent.ItemQtyChanged,delegate(SimpleJson.JsonObject jsonObj) {
			// The handler stays registered after this component is destroyed; Unity's overloaded
			// null check makes it return instead of touching destroyed labels.
			if (this == null) return;

			// The payload value is unboxed straight to int, so it must be a boxed int for the cast
			// to succeed.
			UpdateContent(	(DataCentral.ItemType)(int)jsonObj["itemtype"] );
		});
	}

	public void UpdateContent(){

		gold.text	=	DataCentral.Visitor.Items.Gold.ToString();
		diamond.text=	DataCentral.Visitor.Items.Diamond.ToString();
		bomb.text	=	DataCentral.Visitor.Items.Bomb.ToString();
		medicine.text	=	DataCentral.Visitor.Items.MedKit.ToString();
		rocket.text	=	DataCentral.Visitor.Items.Shell.ToString();
	}


	void UpdateContent(DataCentral.ItemType type){
		switch(type){
			case DataCentral.ItemType.Money:
				gold.text = DataCentral.Visitor.Items.Gold.ToString();
				PlayEffect(gold.transform.parent.gameObject);
			break;
			case DataCentral.ItemType.ToneCoin:
				diamond.text = DataCentral.Visitor.Items.Diamond.ToString();
				PlayEffect(diamond.transform.parent.gameObject);
			break;
			case DataCentral.ItemType.Bomb:
				bomb.text = DataCentral.Visitor.Items.Bomb.ToString();
				PlayEffect(bomb.transform.parent.gameObject);
			break;
			case DataCentral.ItemType.MedKits:
				medicine.text = DataCentral.Visitor.Items.MedKit.ToString();
				PlayEffect(medicine.transform.parent.gameObject);
			break;
			case DataCentral.ItemType.Shell:
				rocket.text = DataCentral.Visitor.Items.Shell.ToString();
				PlayEffect(rocket.transform.parent.gameObject);
			break;
			default:
				QualityManager.CFDebugWarnning("StatusBarQuest: dont know this type");
			break;
		}

	}

	void PlayEffect(GameObject parent){
		

		
		// Each call adds a new effect instance under the parent and sets destroyAfterPlay on its
		// SpriteAnimationController.
		GameObject effect = NGUITools.AddChild(parent, Resources.Load("UI/Share/fxComplete") as GameObject);

		effect.GetComponent<SpriteAnimationController>().destroyAfterPlay = true;

	}
	// Update is called once per frame
	void Update () {
	
	}
}
