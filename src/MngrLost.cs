using UnityEngine;

/// <summary>
/// Loss screen whose buttons do nothing yet.
/// </summary>
public class MngrLost : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnContinueClicked(){
	}
	
	void OnRestartClicked(){
	}
}
