using UnityEngine;

public class MngrSettlement : MonoBehaviour {

	public UILabel resultMoney;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Sets the state to Lobby before going through the Loading scene, so the loader can see where
	/// to go next.
	/// </summary>
	void OnBackClicked(){
		MngrGameState.Ins.gameState = GameState.Lobby;
		Application.LoadLevelAsync("Loading");
	}
	
	void OnResumeClicked(){
	}
}
