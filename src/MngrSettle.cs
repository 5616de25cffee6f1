using UnityEngine;

/// <summary>
/// Result screen; Back loads the Lobby scene straight away.
/// </summary>
public class MngrSettle : MonoBehaviour {
	public UILabel gameResult;
	public UILabel money;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnBackClicked(){
		Application.LoadLevel("Lobby");
	}

	void OnContinueClicked(){
	}
}
