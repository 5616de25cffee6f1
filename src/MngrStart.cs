/*
 * Start-screen controller. It shows the resume buttons when GameDataManager reports a record and
 * the start buttons otherwise, and its quit handler exits the application.
 */
using UnityEngine;

public class MngrStart : MonoBehaviour {
	public UILabel lblStart;
	public GameObject panelCharactor;


	public GameObject StartGameButtons;
	public GameObject ResumeGameButtons;

	UIButtonTween btnTween; 
	// Use this for initialization
	void Start () 
	{
		if(GameDataManager.HasRecord ())
		{
			ResumeGameButtons.SetActive(true);
			StartGameButtons.SetActive(false);
		} else 
		{
			ResumeGameButtons.SetActive(false);
			StartGameButtons.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//Quit
	void OnQuitButtonClicked(){
		Application.Quit();
	}
	
}
