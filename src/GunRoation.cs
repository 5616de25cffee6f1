/*
 * Each frame, turns this object toward the point where the HUD crosshair will sit. The main
 * camera's pitch and yaw are scaled by half the field of view over MouseLook's maximum angles,
 * then turned into a screen offset from the centre. That offset is published to HUDController and
 * used to pick a world point 150 units deep to look at. Start must run first to cache the
 * transforms and ratios.
 */
using UnityEngine;

public class GunRoation : MonoBehaviour {
	public const int BASE_WIDTH = 1024;
	public const int BASE_HEIGHT = 768;
	private Transform mainCameraTransform;//参考摄像机
	private Transform thisTransform;//自身的transform
	
	public float m_BoundY;
	public float m_BoundXDown;
	public float m_BoundXUp;//枪口偏移
	
	
	private float aTan15Radio;//y方向偏移量所占的转换系数，正切值
	private float yRadio;//Ｙ方向角度到相机视野角度的转换系数
	private float xRadio;//x方向角度到相机视野角度的转换系数
	
	// Use this for initialization
	void Start () {
		thisTransform = transform;
		mainCameraTransform = Camera.main.transform;
		
		m_BoundY = 0.5f;
		m_BoundXDown = 0.3f;
		m_BoundXUp = 0.5f;
		
		
		// For example, a 60 degree field of view with a maximumY of 60 gives yRadio 0.5, so a
		// camera pitch of 20 degrees counts as 10.
		yRadio = Camera.main.fieldOfView * 0.5f / mainCameraTransform.GetComponent<MouseLook>().maximumY;
		xRadio = Camera.main.fieldOfView * 0.5f / mainCameraTransform.GetComponent<MouseLook>().maximumX;
		
		aTan15Radio = Mathf.Tan(30.0f * Mathf.Deg2Rad);
	}
	
	// Update is called once per frame
	void Update () {
		StartRotation();
	}
	
	private void StartRotation()	{
		Vector3 unclampedCameraAngle = mainCameraTransform.localEulerAngles;
		// Euler angles are read in the range 0 to 360, so values above 180 become negative; for
		// example, 350 becomes -10.
		unclampedCameraAngle.x = unclampedCameraAngle.x > 180.0f ? unclampedCameraAngle.x - 360.0f : unclampedCameraAngle.x;
		unclampedCameraAngle.y = unclampedCameraAngle.y > 180.0f ? unclampedCameraAngle.y - 360.0f : unclampedCameraAngle.y;
		
		unclampedCameraAngle.x *= yRadio;
		unclampedCameraAngle.y *= xRadio;
		
		// Dividing by tan 30 expresses the angle as a fraction of half the screen. For example, a
		// scaled yaw of 30 degrees gives 1, which is a full half-width offset.
		float fCameraXAngle = Mathf.Tan(unclampedCameraAngle.y*Mathf.Deg2Rad)/aTan15Radio;
		float fCameraYAngle = Mathf.Tan(unclampedCameraAngle.x*Mathf.Deg2Rad)/aTan15Radio;
		
		float fAngleX = 512.0f*fCameraXAngle;
		float fAngleY = 384.0f*fCameraYAngle;
		
		
		fAngleX = Screen.width / 2.0f * fCameraXAngle;
		fAngleY = Screen.height / 2.0f * fCameraYAngle;
		// A positive pitch looks down, so the downward crosshair offset is cut to a tenth.
		if(fAngleY > 0) 
			fAngleY *= 0.1f;
		
		Vector3 vector = Vector3.zero;
		vector.x = fAngleX;
		vector.y = -fAngleY;
		HUDController.Instance.scopeCenterWillBe = vector;
		
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f, Screen.height*0.5f, 150) + vector) - thisTransform.position;
		thisTransform.rotation = Quaternion.LookRotation(pos);
		// The roll is zeroed so the gun stays level while it aims.
		thisTransform.localEulerAngles = new Vector3(thisTransform.localEulerAngles.x, thisTransform.localEulerAngles.y, 0);
		
		HUDController.Instance.rotationZ = thisTransform.localRotation;
	}
}
