/*
 * Plays three AnimationCurves as position offsets over time since PlayCurve. Each Update applies
 * only the change in each curve's value since the previous frame, which it keeps in last, so the
 * offsets add onto other motion instead of overwriting it. In NGUI mode the deltas are subtracted
 * from localPosition. Otherwise they move the world position along the transform's own right, up
 * and forward axes. StopCurve restores the localPosition captured when tf was first set.
 */
using UnityEngine;
public class Curve : MonoBehaviour
{
	public AnimationCurve Up;
	public AnimationCurve Back;
	public AnimationCurve Left;
	private Vector3 last;
	private float startTime;
	private bool openCurve;
	private Transform tf;
	private Vector3 tmpPos;
	public float totalTime;
	private float lastTime;
	public bool isNGUI;
	private void Start()
	{
		this.openCurve = false;
		this.startTime = 0f;
		this.last = Vector3.zero;
	}
	private void Update()
	{
		if (this.openCurve)
		{
			if (this.tf == null)
			{
				this.tf = base.transform;
				this.tmpPos = this.tf.localPosition;
			}
			Vector3 vector = Vector3.zero;
			if (this.isNGUI)
			{
				vector = this.tf.localPosition;
				// Example: if Back was 0.2 last frame and is 0.5 now, z drops by 0.3.
				vector.z -= this.Back.Evaluate(Time.time - this.startTime) - this.last.z;
				vector.y -= this.Up.Evaluate(Time.time - this.startTime) - this.last.y;
				vector.x -= this.Left.Evaluate(Time.time - this.startTime) - this.last.x;
			}
			else
			{
				vector = this.tf.position;
				Vector3 b = Vector3.zero;
				b.x = this.Left.Evaluate(Time.time - this.startTime) - this.last.x;
				b.y = this.Up.Evaluate(Time.time - this.startTime) - this.last.y;
				b.z = -(this.Back.Evaluate(Time.time - this.startTime) - this.last.z);
				vector += this.tf.forward * b.z + this.tf.right * b.x + this.tf.up * b.y;
			}
			this.last.x = this.Left.Evaluate(Time.time - this.startTime);
			this.last.y = this.Up.Evaluate(Time.time - this.startTime);
			this.last.z = this.Back.Evaluate(Time.time - this.startTime);
			if (this.isNGUI)
			{
				this.tf.localPosition = vector;
			}
			else
			{
				this.tf.position = vector;
			}
			// The curve stops itself only when Back's preWrapMode is ClampForever, after totalTime
			// seconds.
			if (this.Back.preWrapMode == WrapMode.ClampForever)
			{
				this.lastTime -= Time.deltaTime;
				if (this.lastTime <= 0f)
				{
					this.StopCurve();
				}
			}
		}
	}
	public void PlayCurve()
	{
		this.openCurve = true;
		this.startTime = Time.time;
		this.last = Vector3.zero;
		this.lastTime = this.totalTime;
	}
	public void StopCurve()
	{
		this.openCurve = false;
		this.tf.localPosition = this.tmpPos;
	}
	public void SetTransform(Transform obj)
	{
		this.tf = obj;
		this.tmpPos = this.tf.localPosition;
	}
}
