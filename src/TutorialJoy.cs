/*
 * Shows either the joystick hint or the device-shake hint, depending on
 * PublicStaticManage.useJoystickAndroid. In joystick mode it also animates the lever graphic
 * around four positions.
 */
using UnityEngine;

public class TutorialJoy : MonoBehaviour {
	public GameObject DeviceShakeLabel;
	public GameObject JoyShakeLabel;
    public GameObject DeviceObject;
    public GameObject JoyObject;
	public UITexture joyLever;
	private int flashtimes = 0;
	// Use this for initialization
	void Start () {
        if (PublicStaticManage.useJoystickAndroid)
        {
            DeviceShakeLabel.SetActive(false);
            DeviceObject.SetActive(false);

            JoyShakeLabel.SetActive(true);
			JoyObject.SetActive(true);
            // flash schedules itself again every half second, so the lever keeps cycling with no
            // stop condition here.
            Invoke("flash",0.5f);
        }
        else
        {
            DeviceShakeLabel.SetActive(true);            
            DeviceObject.SetActive(true);

            JoyShakeLabel.SetActive(false);
			JoyObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void flash(){
		flashtimes += 1;
		// Counts from 1 to 4 to move the lever up, right, down, then left by 73 units. The fourth
		// step resets the count to 0, so the cycle restarts.
		if (flashtimes == 1)
			joyLever.transform.localPosition = new Vector3(0,73,0);
		else if (flashtimes == 2)
			joyLever.transform.localPosition = new Vector3(73, 0,0);
		else if (flashtimes == 3)
			joyLever.transform.localPosition = new Vector3(0, -73,0);
		else{
			joyLever.transform.localPosition = new Vector3(-73,0,0);
			flashtimes = 0;
		}
		Invoke("flash",0.5f);
	}
}
