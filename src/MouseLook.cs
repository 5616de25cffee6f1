/*
 * Rotates the transform from mouse input, unless isWL is set or time is paused. MouseXAndY
 * accumulates both axes and sets them as clamped absolute angles. MouseY does the same for pitch
 * only and keeps the current yaw.
 */
using UnityEngine;
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY,
		MouseX,
		MouseY
	}
	public MouseLook.RotationAxes axes;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	public float minimumX = -360f;
	public float maximumX = 360f;
	public float minimumY = -60f;
	public float maximumY = 60f;
	private float rotationX;
	private float rotationY;
	private float rotArrayX;
	private void Update()
	{
		if (PublicStaticManage.isWL)
		{
			return;
		}
		if (Time.timeScale == 0f)
		{
			return;
		}
		if (this.axes == MouseLook.RotationAxes.MouseXAndY)
		{
			this.rotationX += Input.GetAxis("Mouse X") * this.sensitivityX;
			this.rotationX = Mathf.Clamp(this.rotationX, this.minimumX, this.maximumX);
			this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
			this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
			base.transform.localEulerAngles = new Vector3(-this.rotationY, this.rotationX, 0f);
		}
		else if (this.axes == MouseLook.RotationAxes.MouseX)
		{
			float axis = Input.GetAxis("Mouse X");
			// Smooths yaw by applying a tenth of the pending input each frame and keeping the
			// rest. One unit of input turns by 0.1, then 0.09, then 0.081, and so on, scaled by
			// sensitivityX.
			this.rotArrayX += axis;
			float num = this.rotArrayX / 10f;
			this.rotArrayX -= num;
			base.transform.Rotate(0f, num * this.sensitivityX, 0f);
		}
		else
		{
			this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
			this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
			base.transform.localEulerAngles = new Vector3(-this.rotationY, base.transform.localEulerAngles.y, 0f);
		}
	}
	private void Start()
	{
		if (base.rigidbody)
		{
			// Freezing the rigidbody's rotation keeps physics from changing the rotation this
			// script sets.
			base.rigidbody.freezeRotation = true;
		}
	}
}
