using UnityEngine;

public class StretchWindowView : MonoBehaviour {
	
	/// <summary>
	/// Default reference size of 960 by 640.
	/// </summary>
	public Vector2  ViewSize = new Vector2(960f,640f);

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
