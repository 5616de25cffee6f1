using UnityEngine;

/// <summary>
/// Shows or hides the cover over locked content.
/// </summary>
public class LevelUpManager : MonoBehaviour {
	public GameObject unlockCover;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void showUnlockCover()
	{
		QualityManager.CFDebug("showUnlockCover");
		unlockCover.SetActive(true);
	}
	
	public void closeUnlockCover()
	{
		QualityManager.CFDebug("closeUnlockCover");
		unlockCover.SetActive(false);
		
	}
	
}
