/*
 * Creates the achievement panel on the first AchievementCompleted event and passes each event's
 * JSON record to the Achievement queue. When the queue drains, OnPlayOver unhooks, destroys the
 * panel and drops the references, so a later event builds a new panel.
 */
using UnityEngine;
using SimpleJson;
public class AchievementMng : MonoBehaviour {

	private GameObject achievementPanel;
	private Achievement achievement;
	// Use this for initialization
	void Start () {
		DataCentral.Visitor.on(DataCentral.VisitEvent.AchievementCompleted,
			delegate(JsonObject jo) {	
			// Unity's overloaded equality makes a destroyed component compare equal to null, so
			// events that arrive after this object is gone are ignored.
			if(this == null) return;
			if(achievementPanel== null){
				GameObject prefab = Resources.Load("Game/AchievementPanel", typeof(GameObject)) as GameObject;
					achievementPanel = Instantiate(prefab,Vector3.zero, Quaternion.identity) as GameObject;
				achievementPanel.transform.parent = this.transform;
				achievementPanel.transform.localPosition = Vector3.zero;
				achievementPanel.transform.localScale = Vector3.one;
				achievementPanel.transform.localRotation = Quaternion.identity;
				achievement = achievementPanel.GetComponentInChildren<Achievement>();
				achievement.playOver +=OnPlayOver;
			}
			achievement.m_AchievementList.Add(jo);
		});
	}

	void OnPlayOver(){
		achievement.playOver -= OnPlayOver;
		Destroy(achievementPanel);
		achievementPanel = null;
		achievement = null;
	}
}
