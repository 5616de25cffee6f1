using UnityEngine;

/// <summary>
/// Sets the label's text from the localization table using the key, once at start.
/// </summary>
public class LabelManage : MonoBehaviour {
	public string key;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UILabel>().text = Localization.instance.Get(key);
	}
}
