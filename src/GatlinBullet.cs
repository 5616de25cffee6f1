using UnityEngine;

public class GatlinBullet : MonoBehaviour {
	public LayerMask m_Mask;
	private Transform m_RayTransform;
	private float rayRange;
	
	public delegate void EventHandler(RaycastHit backCall);
	
	public event EventHandler BulletHit;

	// Use this for initialization
	void Start () {
		m_RayTransform = transform;
		// The ray reach is set once here, from speed times Time.fixedDeltaTime, and never updated.
		rayRange = Time.fixedDeltaTime * rigidbody.velocity.magnitude;
	}
	
	// Update is called once per frame
	void Update () {
		// Bullets past z = 0 or more than 40 units off to the side are removed.
		if (m_RayTransform.position.z > 0 || Mathf.Abs(m_RayTransform.position.x) > 40.0f) {
			Destroy(gameObject);
		}
	}
	
	void FixedUpdate() {
		if (CheckRayCast()) {
			// Listeners are cleared before destroying so a hit is reported at most once.
			BulletHit = null;
			Destroy(gameObject);
		}
	}
	
	protected bool CheckRayCast() {
		RaycastHit hit;
		
		if (Physics.Raycast(m_RayTransform.position, m_RayTransform.forward, out hit, rayRange ,m_Mask)) {
			if (BulletHit != null) {
				BulletHit(hit);
			}
			return true;
		}
		return false;
	}
}
