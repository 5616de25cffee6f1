/*
 * Sets up the touch HUD for either joystick play or button play, chosen by
 * PublicStaticManage.useJoystickAndroid. In joystick mode, setIsJoy shows the joystick objects and
 * subscribes to the EasyTouch touch start and touch end events. Each touch is then tested against
 * the screen rectangles of the NGUI buttons, and a hit is passed on to HUDController. Start places
 * the joystick according to screen width, and OnDestroy removes the static subscriptions.
 */
using UnityEngine;

public class MeJoystick : MonoBehaviour
{
	public GameObject JoyObject;
	public GameObject MoveJoystick;
	public GameObject GunFireButton;
	public GameObject CannonFireButton;
	public GameObject ScreenBoomButton;
	public GameObject MedicalButton;
	public GameObject FireKreload;
	public GameObject HUD;
	public GameObject CannonFire;
	public GameObject CannonJoyFire;
	public GameObject CannonNum;
	public GameObject CannonNumIcon;
	public GameObject CannonBg;
	public GameObject BoomButton;
	public GameObject BoomNum;

	public GameObject HP;
	public GameObject Joy_CannonBg;

    public GameObject mMoveJoystick;
    public GameObject mEasyTouch;

	bool IsMoveJoy;
	bool IsJoyCannon;
	bool IsJoyBoom;
	
	public void setIsJoy()
	{
		if(PublicStaticManage.useJoystickAndroid == true)
		{
            // Removing before adding keeps exactly one subscription per handler, even though
            // OnEnable calls this every time the object is enabled.
            EasyTouch.On_TouchStart -= EasyTouch_On_TouchDown;
            EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;
            EasyTouch.On_TouchStart += EasyTouch_On_TouchDown;
            EasyTouch.On_TouchUp += EasyTouch_On_TouchUp;

            mMoveJoystick.SetActive(true);
            mEasyTouch.SetActive(true);
			CannonBg.SetActive(false);
			CannonJoyFire.SetActive(true);
			CannonFire.SetActive(false);
			CannonNumIcon.SetActive(false);
			CannonNum.SetActive(false);
			Joy_CannonBg.SetActive(true);

			BoomButton.transform.localPosition= new Vector3(-209.7f,99.8f,0);
			BoomNum.transform.localPosition = new Vector3(-129.8f,60.9f,0);
		}
		else
		{
            mMoveJoystick.SetActive(false);
            mEasyTouch.SetActive(false);
			CannonBg.SetActive(true);
			CannonJoyFire.SetActive(false);
			CannonFire.SetActive(true);
			CannonNumIcon.SetActive(true);
			CannonNum.SetActive(true);
			Joy_CannonBg.SetActive(false);

			BoomButton.transform.localPosition= new Vector3(-209.11f,83.2f,0);
			BoomNum.transform.localPosition = new Vector3(-121.2f,40.7f,0);
		}
	}
	
	void Start()
	{
		MoveJoystick.SetActive(false);
		
		// Widths fall into bands that are checked in order. For example, a width of 1280 takes the
		// second branch. Because 1000–1199 is caught first, the 980 branch only receives 980–999.
		// Widths of 850–899 or below 700 fall through to the last branch.
		if(Screen.width >= 1300)
		{
			EasyJoystick.setJoystickPositon(-402, 207.2f);
		}
		else if(Screen.width >= 1200 && Screen.width < 1300)
		{
			EasyJoystick.setJoystickPositon(-402.8f, 205.6f);
		}
		else if(Screen.width >= 1000 && Screen.width < 1200)
		{
			EasyJoystick.setJoystickPositon(-402, 209);
		}
		else if(Screen.width >= 980 && Screen.width < 1100)
		{
			EasyJoystick.setJoystickPositon(-367, 252.9f);
		}
		else if(Screen.width >= 900 && Screen.width < 980)
		{
			EasyJoystick.setJoystickPositon(-358.6f, 279.3f);
		}
		else if(Screen.width >= 700 && Screen.width < 850)
		{
			EasyJoystick.setJoystickPositon(-394.8f, 221.6f);
		}
        else
        {
            EasyJoystick.setJoystickPositon(-381.7f, 245);
        }
		
		MoveJoystick.SetActive(true);
	}

	void OnEnable()
	{
		if(PublicStaticManage.useJoystickAndroid == true)
		{
			setIsJoy();
		}
		else
		{
            // In button mode setIsJoy is not called, so no touch handlers are subscribed and the
            // joystick root stays hidden.
            JoyObject.SetActive(false);
		}
	}

    void OnDestroy()
    {
        // EasyTouch events are static, so without this unsubscription they would keep referencing
        // and calling into this destroyed component.
        if (PublicStaticManage.useJoystickAndroid == true && PublicStaticManage.useJoystickAndroid == true)
        {
            EasyTouch.On_TouchStart -= EasyTouch_On_TouchDown;
            EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;
        }
    }

	void Update()
	{

	}  

	void EasyTouch_On_TouchDown(Gesture gesture)
	{
		// The checks run in order, and only the first button whose rectangle contains the touch is
		// triggered. A touch on none of them clears the three flags.
		if(gesture.IsInRect(NGUIObjectToRect(GunFireButton), false))
		{
			HUD.GetComponent<HUDController>().GunFireClick();
		}
		else if(gesture.IsInRect(NGUIObjectToRect(CannonFireButton), false))
		{
			HUD.GetComponent<HUDController>().CannonFireClick();
		}
		else if(gesture.IsInRect(NGUIObjectToRect(ScreenBoomButton), false))
		{
			HUD.GetComponent<HUDController>().ScreenBoomClick();
		}
		else if(gesture.IsInRect(NGUIObjectToRect(MedicalButton), false))
		{
			HUD.GetComponent<HUDController>().MedicalClick();
		}
		else if(gesture.IsInRect(NGUIObjectToRect(FireKreload), false))
		{
			HUD.GetComponent<HUDController>().OnScrollOver();
		}
		else
		{
			IsMoveJoy = false;
			IsJoyCannon = false;
			IsJoyBoom = false;
		}
	}
	
	void EasyTouch_On_TouchUp(Gesture gesture)
	{		
		IsMoveJoy = false;
		IsJoyCannon = false;
		IsJoyBoom = false;
		
		// Release is sent only when the finger lifts over the gun button or the cannon button.
		if(gesture.IsInRect(NGUIObjectToRect(GunFireButton), false) || gesture.IsInRect(NGUIObjectToRect(CannonFireButton), false))
		{
			HUD.GetComponent<HUDController>().HUDBtnRelease();
		}
	}
	
	/// <summary>
	/// Projects the widget's world bounds through the camera that draws its layer. The min and max
	/// corners become the bottom-left and top-right screen corners, which give x, y, width and
	/// height. A null object gives a zero-size rectangle far off screen.
	/// </summary>
	UnityEngine.Rect NGUIObjectToRect(GameObject objSelf)
	{
		if(objSelf != null)
		{
			Camera cam = NGUITools.FindCameraForLayer(objSelf.layer);
			Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(objSelf.transform);
			Vector3 min = cam.WorldToScreenPoint(bounds.min);
			Vector3 max = cam.WorldToScreenPoint(bounds.max);
			return new UnityEngine.Rect(min.x, min.y, max.x - min.x, max.y - min.y);
		}
		else
		{
			return new UnityEngine.Rect(-10000, 10000, 0, 0);
		}
	}

	public void SwitchCannonButtonPlace()
	{

	}
}
