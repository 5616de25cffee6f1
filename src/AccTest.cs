/*
 * Eases the transform's local pitch (x) and yaw (y) toward targets taken from the
 * low-pass-filtered accelerometer, the arrow keys when isPC is set, or the move joystick when isWL
 * is set. FixedUpdate filters acc first and then picks the source. rotX and rotZ are shared state:
 * the arrow keys and OnJoystickMove write them, and FixedUpdate reads them. With isWL set, that
 * branch returns early, so the tilt path after it runs only without isWL; on PC that path is fed
 * rotX/rotZ instead of acceleration.
 */
using UnityEngine;
public class AccTest : MonoBehaviour
{
	private Vector3 acc;
	private Transform body;
	private float[] sa = new float[]
	{
		0.55f,
		0.7f,
		0.85f
	};
	private float[] sa1 = new float[]
	{
		0.85f,
		0.7f,
		0.55f
	};
	private float sb = 0.7f;
	private float accelerometerUpdateInterval = 0.1f;
	private float lowPassKernelWidthInSeconds = 1f;
	private GameObject _gun;
	private JoyControl joyControl;
	public float LowPassFilterFactor;
	private float rotX;
	private float rotZ;
	private bool isKeyUp;
	private bool isKeyDown;
	private bool isKeyLeft;
	private bool isKeyRight;
	private void Awake()
	{
		this.body = base.transform;
	}
	private void Start()
	{
		Application.targetFrameRate = 60;
		this.acc = Input.acceleration;
		// With the defaults (0.1 / 1) the factor is 0.1, so each filter call moves acc a tenth of
		// the way toward the raw reading.
		this.LowPassFilterFactor = this.accelerometerUpdateInterval / this.lowPassKernelWidthInSeconds;
		if (PublicStaticManage.isWL)
		{
			// A centred joystick also gives rotX -0.85 and rotZ 0 in OnJoystickMove, so this is
			// the rest pose.
			this.rotX = -0.85f;
			this.rotZ = 0f;
		}
	}
	private void FixedUpdate()
	{
		this.LowPassFilterAccelerometer();
		float num = this.acc.y;
		float num2 = this.acc.x;
		if (PublicStaticManage.isPC)
		{
			if (this.isKeyUp)
			{
				// Each held step moves rotX by 0.004 within [-1, -0.5] and rotZ within [-0.5,
				// 0.5].
				this.rotX -= 0.004f;
				if (this.rotX <= -1f)
				{
					this.rotX = -1f;
				}
			}
			if (this.isKeyDown)
			{
				this.rotX += 0.004f;
				if (this.rotX >= -0.5f)
				{
					this.rotX = -0.5f;
				}
			}
			if (this.isKeyLeft)
			{
				this.rotZ -= 0.004f;
				if (this.rotZ <= -0.5f)
				{
					this.rotZ = -0.5f;
				}
			}
			if (this.isKeyRight)
			{
				this.rotZ += 0.004f;
				if (this.rotZ >= 0.5f)
				{
					this.rotZ = 0.5f;
				}
			}
			num = this.rotX;
			num2 = this.rotZ;
			// Key state is polled as held or not held in FixedUpdate.
			this.isKeyUp = Input.GetKey(KeyCode.UpArrow);
			this.isKeyDown = Input.GetKey(KeyCode.DownArrow);
			this.isKeyRight = Input.GetKey(KeyCode.RightArrow);
			this.isKeyLeft = Input.GetKey(KeyCode.LeftArrow);
		}
		if (PublicStaticManage.isWL)
		{
			if (this.rotX <= -1f)
			{
				this.rotX = -1f;
			}
			if (this.rotX >= -0.65f)
			{
				this.rotX = -0.65f;
			}
			if (this.rotZ <= -0.33333334f)
			{
				this.rotZ = -0.33333334f;
			}
			if (this.rotZ >= 0.33333334f)
			{
				this.rotZ = 0.33333334f;
			}
			num2 = this.rotZ;
			num = this.rotX;
			if (num < 0f)
			{
				// rotX lies in [-1, -0.65] here, so this gives [-0.125, 0.225], and scaling by 200
				// gives [-25, 45] degrees of pitch.
				num += 0.875f;
			}
			num *= 200f;
			float num3 = this.body.localEulerAngles.x;
			// localEulerAngles is in 0..360. Shifting values above 180 makes it signed so Lerp
			// takes the short way: 350 becomes -10 before easing toward 5.
			if (num3 > 180f)
			{
				num3 -= 360f;
			}
			num3 = Mathf.Lerp(num3, num, 0.035f);
			this.body.localRotation = Quaternion.Euler(new Vector3(num3, this.body.localEulerAngles.y, this.body.localEulerAngles.z));
			// rotZ is already within ±1/3, so the yaw target is at most ±26.7 degrees.
			num2 = Mathf.Clamp(num2, -0.5f, 0.5f);
			num2 *= 80f;
			float num4 = this.body.localEulerAngles.y;
			if (num4 > 180f)
			{
				num4 -= 360f;
			}
			num4 = Mathf.Lerp(num4, num2, 0.035f);
			this.body.localRotation = Quaternion.Euler(new Vector3(this.body.localEulerAngles.x, num4, this.body.localEulerAngles.z));
			return;
		}
		if (Input.deviceOrientation == DeviceOrientation.FaceDown)
		{
			// Reflects the reading about -1: y 0.3 becomes -2.3.
			num = -1f - (num + 1f);
		}
		// With sb 0.7 the reading is clamped to [-1, -0.4], shifted to [-0.3, 0.3] and scaled to
		// [-45, 45] degrees.
		num = Mathf.Clamp(num, -this.sb - 0.3f, -this.sb + 0.3f);
		num += this.sb;
		num *= 150f;
		float num5 = this.body.localEulerAngles.x;
		if (num5 > 180f)
		{
			num5 -= 360f;
		}
		num5 = Mathf.Lerp(num5, num, 0.1f);
		this.body.localRotation = Quaternion.Euler(new Vector3(num5, this.body.localEulerAngles.y, this.body.localEulerAngles.z));
		num2 = Mathf.Clamp(num2, -0.5f, 0.5f);
		num2 *= 80f;
		float num6 = this.body.localEulerAngles.y;
		if (num6 > 180f)
		{
			num6 -= 360f;
		}
		num6 = Mathf.Lerp(num6, num2, 0.1f);
		this.body.localRotation = Quaternion.Euler(new Vector3(this.body.localEulerAngles.x, num6, this.body.localEulerAngles.z));
	}
	public void ReSetAnchor(int anchor)
	{
		// anchor must be non-negative because C# % keeps the sign; anchor 4 picks sa[1] = 0.7. The
		// pitch is applied at once without easing, and acc restarts the filter from the raw
		// reading.
		this.sb = this.sa[anchor % 3];
		this.acc = Input.acceleration;
		float num = this.acc.y;
		num = Mathf.Clamp(num, -this.sb - 0.3f, -this.sb + 0.3f);
		num += this.sb;
		num *= 150f;
		this.body.localRotation = Quaternion.Euler(new Vector3(num, this.body.localEulerAngles.y, this.body.localEulerAngles.z));
	}
	private void LowPassFilterAccelerometer()
	{
		this.acc = Vector3.Lerp(this.acc, Input.acceleration, this.LowPassFilterFactor);
	}
	private void OnEnable()
	{
		EasyJoystick.On_JoystickMove += new EasyJoystick.JoystickMoveHandler(this.OnJoystickMove);
		EasyJoystick.On_JoystickMoveEnd += new EasyJoystick.JoystickMoveEndHandler(this.OnJoystickMoveEnd);
	}
	private void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(this.OnJoystickMove);
		EasyJoystick.On_JoystickMoveEnd -= new EasyJoystick.JoystickMoveEndHandler(this.OnJoystickMoveEnd);
	}
	private void OnJoystickMoveEnd(MovingJoystick move)
	{
	}
	private void OnJoystickMove(MovingJoystick move)
	{
		if (!PublicStaticManage.isWL)
		{
			return;
		}
		if (move.joystickName != "MoveJoystick")
		{
			return;
		}
		float num = move.joystickAxis.x;
		float num2 = move.joystickAxis.y;
		this.rotZ = num / 2f;
		// Positive y/4 (up to 0.25) becomes rotX -0.85 to -1.1, which is clamped to -1. y ≤ 0 maps
		// through |-0.85 - 2.5·y/4|: y 0 gives -0.85, and y -1 gives -0.225, which is clamped to
		// -0.65.
		num2 /= 4f;
		if (num2 > 0f)
		{
			num2 += 0.85f;
		}
		else
		{
			num2 = Mathf.Abs(-0.85f + -5f * num2 / 2f);
		}
		this.rotX = -num2;
	}
}
