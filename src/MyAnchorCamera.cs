using UnityEngine;

/// <summary>
/// The camera that MyUIAnchor places objects for: scale is the number of screen pixels per UI
/// unit, so an edge lies at half the screen size divided by scale.
/// </summary>
public class MyAnchorCamera : MonoBehaviour {

	public float scale = 1.0f;
}
