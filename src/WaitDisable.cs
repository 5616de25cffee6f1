using UnityEngine;

/// <summary>
/// Turns the object off once DisableTime seconds of ticks have passed since it was enabled.
/// </summary>
public class WaitDisable : IgnoreTimeScale {
	
	private float tickTime = 0;
    public float DisableTime = 0.3f;
				
				// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		
		tickTime = 0.0f;
	}
				// Update is called once per frame
	void Update () {
							
		
		// Adds the fixed step rather than frame time, so at higher frame rates it runs out sooner
		// than DisableTime.
		tickTime += Time.fixedDeltaTime;
		
		if(tickTime > DisableTime)
			this.gameObject.SetActive(false);
	}
}
