using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// While enabled, moves this object along a Catmull-Rom spline through the children of SplineRoot,
/// sorted by name (the order NewTankController pairs its waypoints in), over Duration seconds,
/// facing the way it moves. EndCallBack fires once on reaching the last node; ResetTime starts
/// again from the first node.
/// </summary>
public class SplineInterpolator : MonoBehaviour
{
	public delegate void OnEndCallback();
	public event OnEndCallback EndCallBack;

	public GameObject SplineRoot;
	public float Duration = 10f;

	private float mCurrentTime;
	private bool mEnded;

	public void ResetTime()
	{
		mCurrentTime = 0f;
		mEnded = false;
	}

	void Update()
	{
		if (mEnded)
		{
			return;
		}
		// Read every frame: the waypoints are moved after ResetTime (NewTankController.SetWayPoints).
		List<Transform> nodes = new List<Transform>(SplineRoot.GetComponentsInChildren<Transform>());
		nodes.Remove(SplineRoot.transform);
		nodes.Sort(delegate(Transform first, Transform second) { return first.name.CompareTo(second.name); });
		if (nodes.Count < 2)
		{
			return;
		}

		mCurrentTime += Time.deltaTime;
		float t = Mathf.Clamp01(mCurrentTime / Duration) * (nodes.Count - 1);
		int i = Mathf.Min((int)t, nodes.Count - 2);
		Vector3 p0 = nodes[Mathf.Max(i - 1, 0)].position;
		Vector3 p1 = nodes[i].position;
		Vector3 p2 = nodes[i + 1].position;
		Vector3 p3 = nodes[Mathf.Min(i + 2, nodes.Count - 1)].position;
		float s = t - i;
		Vector3 pos = 0.5f * (2f * p1 + (p2 - p0) * s + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (s * s)
		                      + (3f * p1 - p0 - 3f * p2 + p3) * (s * s * s));

		Vector3 dir = pos - transform.position;
		if (dir != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(dir);
		}
		transform.position = pos;

		if (mCurrentTime >= Duration)
		{
			mEnded = true;
			if (EndCallBack != null)
			{
				EndCallBack();
			}
		}
	}
}
