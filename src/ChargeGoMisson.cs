/*
 * Makes this object a link to the quest frame: a click pushes that frame and marks the visit as
 * coming from accomplishments.
 */
using UnityEngine;

public class ChargeGoMisson : MonoBehaviour {
	public GameObject button;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(this.gameObject).onClick = GotoAcoomplishment;
	}
	void GotoAcoomplishment(GameObject go)
	{
		FrameDirector.Instance.PushFrame(FrameIndexer.Instance.QuestFrame);
		PublicStaticManage.isFromAccomplishment = true;
	}
}
