using UnityEngine;

public class SMSShopTabs : MonoBehaviour {
    public UICheckbox[] tabs;
	// Use this for initialization
	void Start () {
        // Hides the third tab, so the array needs at least three entries or Start throws.
        tabs[2].gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
