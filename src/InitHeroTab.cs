using UnityEngine;
using System.Collections;

/// <summary>
/// Opens the tab of the hero last used, after a short delay.
/// </summary>
public class InitHeroTab : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine("Init");
	}
	
	IEnumerator Init()
	{
		// Gives the tab controller 0.1 seconds to finish its own setup before selecting.
		yield return new WaitForSeconds(0.1f);
		
		var tab = GetComponent<TabController>();
		tab.CheckTab(DataCentral.Visitor.Items.SelectedHeroID);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
