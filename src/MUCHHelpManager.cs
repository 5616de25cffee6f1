/*
 * Help overlay that pauses the game while it is open and closes on a click of mBoxCollider or on
 * any key press.
 */
using UnityEngine;
using SimpleJson;

public class MUCHHelpManager : MonoBehaviour {

	public GameObject mBoxCollider;
	bool mGamePause;

	void Start () {
		UIEventListener.Get (mBoxCollider).onClick = Close;

		if (!GameManager.getGamePause ()) {
			GameManager.GamePause ();
			mGamePause = true;
		}
	}

	void Close (GameObject o) {
		// Resume only when this overlay started the pause itself.
		if (mGamePause) {
			mGamePause = false;
			DataCentral.Visitor.StageInfo.ResumeGame (js => { });
		}
		Destroy (this.gameObject);
	}

	void Update () {
		if (Input.anyKeyDown) {
			Close (null);
		}
	}
}
