/*
 * Draws a LineRenderer beam from this object to whatever the ray through the HUD crosshair hits,
 * and scrolls the main and noise texture offsets each frame. In laser-gun mode, SetActive(true)
 * starts a countdown of onceTime seconds, after which Update deactivates the object.
 */
using UnityEngine;
/// <summary>
/// LaserScope
/// </summary>
public class LaserScope : MonoBehaviour {
	
	public float scrollSpeed = 0.5f;
	public float pulseSpeed = 1.5f;
	public float noiseSize = 1.0f;

	public float maxWidth = 0.5f;
	public float minWidth = 0.2f;
	private LineRenderer lineRenderer;
	
	public float onceTime;
	private float time;
	public bool isLaserGun = false;
	
	// Use this for initialization
	void Start ()
	{
		lineRenderer = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{		
		if (isLaserGun)
		{
			time -= Time.deltaTime;
			if (time < 0)
			{
				gameObject.SetActive(false);
				return;
			}
		}

		Ray ray = Camera.main.ScreenPointToRay(HUDController.Instance.mScopeCenterWillBeGui);
		
		// 扫光效果
		renderer.material.mainTextureOffset 
			= new Vector2(renderer.material.mainTextureOffset.x + Time.deltaTime * scrollSpeed, renderer.material.mainTextureOffset.y);
		
		renderer.material.SetTextureOffset("_NoiseTex", new Vector2(renderer.material.mainTextureOffset.x + Time.deltaTime * scrollSpeed * 0.5f, renderer.material.mainTextureOffset.y));
		
		
		RaycastHit hit;
		
		Vector3 end = Vector3.zero;
		// With no hit, a laser gun ends the beam 40 units in front of the camera along the
		// crosshair; otherwise the end stays at the world origin.
		if (Physics.Raycast(ray, out hit))
			end = hit.point;
		else if (isLaserGun)
			end = Camera.main.ScreenToWorldPoint(HUDController.Instance.mScopeCenterWillBeGui + new Vector3(0, 0, 40));

		// The end point is expressed relative to this transform before it is handed to the line.
		end = transform.InverseTransformPoint(end);

		lineRenderer.SetPosition(1, end);
	}
	
	public void SetActive(bool state)
	{
		if (state)
		{
			gameObject.SetActive(true);
			time = onceTime;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
