/*
 * Turns off the assigned controller's tabs when this object receives NGUI's OnClick message.
 */
using UnityEngine;

public class DisableTabsMessage : MonoBehaviour 
{

	public TabController tabController;
	
	void Start () 
	{
		
	}
	
	void OnClick()
	{
		tabController.TabsSetActive(false);
	}
    
	void Update () 
	{
	    
	}
}
