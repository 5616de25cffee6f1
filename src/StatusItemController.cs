/*
 * Animates one item icon flying to its status-bar slot. StartBegin picks the sprite for the item
 * type and starts a position tween toward the target. When the tween finishes, the icon sends its
 * type upward as an "UpdateStatus" message and destroys itself.
 */
using UnityEngine;

public class StatusItemController : MonoBehaviour {

	UISprite mSprite;

	TweenPosition mTweener;
	DataCentral.ItemType itemType;

	public void StartBegin(DataCentral.ItemType itemType,float duration,Transform targetTr){

		QualityManager.CFDebug ("type = " + itemType + "\nduration = " + duration + "\ntran = " + targetTr);
		this.itemType = itemType;

		mSprite = GetComponentInChildren<UISprite>();
		mSprite.spriteName = GetImageByType(itemType);
		mSprite.MakePixelPerfect();

		mTweener = GetComponent<TweenPosition>();
		if(targetTr != null){
			// The destination is the target's localPosition, read as a position in this object's
			// own parent space.
			TweenPosition.Begin(gameObject,duration,targetTr.localPosition);
		}
		mTweener.onFinished = OnFinished;

	}

	void OnFinished (UITweener tween)
	{
		QualityManager.CFDebug("statsItem finish moved");
		// SendMessageUpwards lets an ancestor such as StatusBar refresh and pulse the matching
		// label.
		SendMessageUpwards ("UpdateStatus", this.itemType);
		Destroy (gameObject);
	}

	string GetImageByType(DataCentral.ItemType itemType){
		switch(itemType){
		case DataCentral.ItemType.Bomb:
			return "Iconboming";
		case DataCentral.ItemType.ToneCoin:
			return "IconDiamond";
		case DataCentral.ItemType.Money:
			return "IconGold";
		case DataCentral.ItemType.MedKits:
			return "IconBlood Box";
		case DataCentral.ItemType.Shell:
			return "Iconbomb";
		default:
			QualityManager.CFDebugError("StatusItemController: Dont know this type"+ itemType);
			return null;
		}
	}
}
