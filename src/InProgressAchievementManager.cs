/*
 * Rebuilds a table of in-progress achievement rows each time the object is enabled and whenever an
 * achievement is closed. Old rows are destroyed, one Mission prefab is added per item, and the
 * UITable is repositioned two frames later.
 */
using UnityEngine;
using System.Collections;

public class InProgressAchievementManager : MonoBehaviour {

	void Start () {
		DataCentral.Visitor.on(DataCentral.VisitEvent.AchievementClosed,
			delegate(SimpleJson.JsonObject jsonObject) {
				// Unity's overloaded null check is true once this component is destroyed, while
				// the subscribed delegate can still be called.
				if (this == null) return;
				this.UpdateContent();
			});
	}
	
	void OnEnable() {
		UpdateContent();
	}
	
	void UpdateContent() {
		DeleteItem();
		foreach(var item in DataCentral.Visitor.Achievements.InProcessItems ) {			
			var go = NGUITools.AddChild(gameObject, Resources.Load("UI/Achievement/Mission") as GameObject);
			AchievenmentItemManager manager = go.GetComponent<AchievenmentItemManager>();
			manager.itemData = item;
			manager.InitContent();
			manager.transform.localPosition.Set(0,0,-10);
		}
		StartCoroutine("reposition");
	}
	
	void DeleteItem() {
		var itemMans =  GetComponentsInChildren<AchievenmentItemManager>();
		foreach(var itemMan in itemMans) {
			Destroy(itemMan.gameObject);
		}
	}
	
	void Update () {
	
	}
	
	IEnumerator reposition() {
		yield return null;
		yield return null;
		gameObject.GetComponent<UITable>().Reposition();
	}
	
}
