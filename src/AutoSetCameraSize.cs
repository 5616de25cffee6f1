/*
 * Sets the main camera's orthographic size in Awake from the screen's width-to-height ratio.
 */
using UnityEngine;

public class AutoSetCameraSize : MonoBehaviour {

	public Camera mainCamera;
	// Use this for initialization
	void Awake () 
	{
		float screenRatio = (Screen.width+0.0f) / Screen.height;
		if(screenRatio <= 1.4f)
		{
			mainCamera.orthographicSize = 300.0f;
		}
		else if(screenRatio <= 1.5f)
		{
			// For example, 480x320 gives 320 × 0.85 = 272, while 960x640 gives 280.
			if(Screen.height <= 320)
				mainCamera.orthographicSize = Screen.height * 0.85f;
			else
				mainCamera.orthographicSize = 280.0f;
		}
		else
		{
			mainCamera.orthographicSize = 240.0f;
		}
	}
}
