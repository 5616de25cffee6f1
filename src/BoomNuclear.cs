using UnityEngine;

/// <summary>
/// Holds only a speed value; it has no behaviour of its own.
/// </summary>
public class BoomNuclear : MonoBehaviour {

	public float m_Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
