using UnityEngine;

/// <summary>
/// Turns toward the target once at start, not every frame.
/// </summary>
public class LookAtOnce : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
		transform.LookAt(target);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
