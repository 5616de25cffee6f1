/*
 * Shows a random localized tip in the label, picked at Start and picked again when a localization
 * change reports a new language.
 */
using UnityEngine;

public class TipManager : MonoBehaviour {

	public UILabel label;
	public int tipNumber;
	public BetterList<string> tips;

	string mLanguage;

	// Use this for initialization
	void Start () {

		Localize ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnLocalize (Localization loc)
	{
		if (mLanguage != loc.currentLanguage)
		{
			Localize();
		}
	}
	
	void Localize ()
	{
		Localization loc = Localization.instance;
		// Random.Range with ints excludes the upper bound, so the key is one of tip0 through
		// tip11.
		label.text = Localization.instance.Get("tip"+Random.Range(0,12));
		mLanguage = loc.currentLanguage;
	}


}
