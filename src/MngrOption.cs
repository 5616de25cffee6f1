using UnityEngine;

/// <summary>
/// Options screen that hides its button column when opened from the Lobby scene.
/// </summary>
public class MngrOption : MonoBehaviour {

	public GameObject buttonColumn;

	// Use this for initialization
	void Start () {
		if(Application.loadedLevelName == "Lobby") {
			buttonColumn.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
