using UnityEngine;

public class BuyEvent : MonoBehaviour {

    public GameObject target;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // Saves which object should get the buy result; BuyManager reads it every frame.
        MngrPref.Instance.eventReceiver = target;
    }
}
