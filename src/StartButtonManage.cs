/*
 * On click, this disables the BoxCollider of each UIImageButton under mainObject except
 * ScoresButton, so only that one stays clickable.
 */
using UnityEngine;

public class StartButtonManage : MonoBehaviour {

  public GameObject mainObject;
   void OnClick()
  { 
	UIImageButton[] allButton = mainObject.GetComponentsInChildren<UIImageButton>();
    foreach(UIImageButton tmpButton in allButton)
    {
	  if(!tmpButton.name.Equals("ScoresButton"))
	    tmpButton.gameObject.GetComponent<BoxCollider>().enabled = false;
	}

  }
}
