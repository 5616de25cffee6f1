/*
 * Pins a UI object to a screen edge, corner or centre in local space. Half the screen width and
 * height are divided by MyAnchorCamera.scale to turn pixels into local units. The point for the
 * chosen Anchor is picked and the current z is kept. Offset is then added. The script runs in
 * Start and again on every Update, so the position follows changes in resolution. It does nothing
 * while MyAnchorCamera is unassigned. Awake caches the transform first, so it is ready before the
 * first update.
 */
using UnityEngine;
using System;

public class MyUIAnchor : MonoBehaviour {
	
	#region Enum
	public enum Anchor {
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight,
		MiddleLeft_UpperLeft,
		MiddleRight_UpperRight,
		MiddleLeft_LowerLeft,
		MiddleRight_LowerRight
	}
	#endregion

	#region Public Fields
	public Anchor anchor;
	public MyAnchorCamera MyAnchorCamera;
	public Vector2 offset = Vector2.zero;
	#endregion

	#region Private Fields
	/// <summary>
	/// Set in Awake, before Start makes the first call to UpdateTransform.
	/// </summary>
	private Transform cachedTransform;			// 自身 Transform
	#endregion

	#region Operation Methods
	// 在開始執行這個腳本之前，必須先指派到一個適當的 MyAnchorCamera
	private void Awake()
	{
		cachedTransform = transform;
	}

	// 更新時先進行一次位置更新
	private void Start()
	{
		UpdateTransform();
	}

	// 位置更新方法
	private void UpdateTransform()
	{
		if (MyAnchorCamera != null)
		{
			// Only z is read from the current position, so depth stays where it was placed.
			Vector3 curPos = cachedTransform.localPosition;
			Vector3 resultPos = Vector3.zero;
			switch (anchor)
			{
			case Anchor.UpperLeft:
				// On a 1280×720 screen with scale 2, upper-left resolves to (-320, 180).
				resultPos = new Vector3(-Screen.width / 2.0f / MyAnchorCamera.scale, Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.UpperCenter:
				resultPos = new Vector3(0.0f, Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.UpperRight:
				resultPos = new Vector3(Screen.width / 2.0f / MyAnchorCamera.scale, Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.MiddleLeft:
				resultPos = new Vector3(-Screen.width / 2.0f / MyAnchorCamera.scale, 0.0f, curPos.z);
				break;
			case Anchor.MiddleCenter:
				resultPos = new Vector3(0.0f, 0.0f, curPos.z);
				break;
			case Anchor.MiddleRight:
				resultPos = new Vector3(Screen.width / 2.0f / MyAnchorCamera.scale, 0.0f, curPos.z);
				break;
			case Anchor.LowerLeft:
				resultPos = new Vector3(-Screen.width / 2.0f / MyAnchorCamera.scale, -Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.LowerCenter:
				resultPos = new Vector3(0.0f, -Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.LowerRight:
				resultPos = new Vector3(Screen.width / 2.0f / MyAnchorCamera.scale, -Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.MiddleLeft_UpperLeft:
				//middle left
				resultPos = new Vector3(-Screen.width / 2.0f / MyAnchorCamera.scale, 0.0f, curPos.z);
				//uppper left
				resultPos = new Vector3(-Screen.width / 2.0f / MyAnchorCamera.scale, Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.MiddleRight_UpperRight:
				//middle right
				resultPos = new Vector3(Screen.width / 2.0f / MyAnchorCamera.scale, 0.0f, curPos.z);
				//upper right
				resultPos = new Vector3(Screen.width / 2.0f / MyAnchorCamera.scale, Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.MiddleLeft_LowerLeft:
				//middle left
				resultPos = new Vector3(-Screen.width / 2.0f / MyAnchorCamera.scale, 0.0f, curPos.z);
				//lower left
				resultPos = new Vector3(-Screen.width / 2.0f / MyAnchorCamera.scale, -Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			case Anchor.MiddleRight_LowerRight:
				//middle right
				resultPos = new Vector3(Screen.width / 2.0f / MyAnchorCamera.scale, 0.0f, curPos.z);
				//lower right
				resultPos = new Vector3(Screen.width / 2.0f / MyAnchorCamera.scale, -Screen.height / 2.0f / MyAnchorCamera.scale, curPos.z);
				break;
			}
			// Logs the screen size and the computed anchor point on every update.
			QualityManager.CFDebug(string.Concat(new object[]{"anchoredPosition", Screen.width, Screen.height, resultPos}));
			// The offset is in the same local units and is added after anchoring. Only its x and y
			// are applied, so z is untouched.
			cachedTransform.localPosition = resultPos + new Vector3(offset.x, offset.y, 0.0f);
		}
	}

	// 每個 frame 皆會進行一次偵測更新
	private void Update()
	{
		UpdateTransform();
	}
	#endregion
}
