using UnityEngine;

/// <summary>
/// Holds per-label values only; this class has no behaviour.
/// </summary>
public class LabelSize : MonoBehaviour {
	public float x;
	public float y;
	public float z;
	public bool isFont64;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
