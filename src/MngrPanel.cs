using UnityEngine;

/// <summary>
/// Passes the panel's enable and disable events on to single subscribers. Each handler is called
/// only if one is set.
/// </summary>
public class MngrPanel : MonoBehaviour {

	//两个自定义的委托
	public delegate void DelegateDisAbleHandler();
	public DelegateDisAbleHandler DisableHandler;
	public delegate void DelegateEnableHandler();
	public DelegateEnableHandler EnableHandler;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void OnEnable()
	{
		if (EnableHandler != null) {
			EnableHandler(); 
		}
	}

	void OnDisable()
	{
		if (DisableHandler != null) {
			DisableHandler(); 
		}
	}

}
