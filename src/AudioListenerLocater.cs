using UnityEngine;

public class AudioListenerLocater : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void LateUpdate()
    {
        // LateUpdate runs after camera moves, so the listener follows the main camera without a
        // frame of lag.
        transform.position = Camera.main.transform.position;
    }
}
