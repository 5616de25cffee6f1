/*
 * Flies a lobbed shell along a Bezier curve toward a spot near the screen centre. When it arrives,
 * it calls OnDamage(0,0) on every EnemyHealth within radius 2, spawns m_Exp and destroys itself.
 * Start picks the target and the flight time. SetBezier offsets the target and builds the curve,
 * or, for the nuclear variant, replaces both. Update then samples the curve by elapsed time over
 * myTime seconds.
 */
using UnityEngine;

public class BoomShell : MonoBehaviour {
	
	Bezier bezier;
	Vector3 target;
	float myTime;
	float startTime;

	public float m_Bound;
	public float m_BezierValueY;
	public GameObject m_Exp;
	
	public bool IsNuclera;

	// Use this for initialization
	void Start () {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width, Screen.height) * 0.5f);
        
        if (Physics.Raycast(ray.origin, ray.direction, out hit)) 
        {
            target = hit.point;
            // Flight time is 1.5 s per 40 units of distance, clamped to 1..1.5 s. A 20-unit target
            // gives 0.75, so it rises to 1 s, and 60 units gives 2.25, so it drops to 1.5 s.
            myTime = Vector3.Distance(transform.position, hit.point) * 1.5f / 40f;
            myTime = Mathf.Clamp(myTime, 1, 1.5f);
        }
        else
        {
            target = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 50));
            myTime = 1.5f;
        }

		startTime = Time.time;
		SetBezier();
	}

	void SetBezier(){
		
		if(IsNuclera){
			// The nuclear shell ignores the raycast target. It lands 20 units along world +Z from
			// the camera at ground height y = 0, takes 3 s, and has zero control points.
			target = Camera.main.transform.position + Vector3.forward * 20;
			target.y = 0;
			bezier = new Bezier(transform.position, Vector3.zero, Vector3.zero, target);	
			myTime = 3;
		}else{
			// The target's z is capped at 0, and then x and z are scattered by up to ±m_Bound.
			if (target.z > 0) {
                target.z = 0;
			}
			target.x += Random.Range (-m_Bound, m_Bound);
			target.z += Random.Range (-m_Bound, m_Bound);
			
			// Arc height scales with distance / 40 and is clamped to 3..10. For example, a value
			// of 5 at 80 units becomes 10. The field itself is changed, but it is only changed
			// once, from Start.
			m_BezierValueY *= Vector3.Distance(target, transform.position) / 40f;
			m_BezierValueY = Mathf.Clamp(m_BezierValueY, 3, 10);
			Vector3 middle = (transform.position + target) / 2f;
			
			// The midpoint is turned into an offset from the start position, then raised by the
			// arc height before it is passed as the second Bezier point.
			middle -= transform.position;
			middle.y += m_BezierValueY;
			
			bezier = new Bezier (transform.position, middle, Vector3.zero, target);
		}

	}
	
	// Update is called once per frame
	void Update () {
		
		float iTime = Time.time - startTime;
		if (iTime < myTime) {
			// iTime / myTime runs from 0 to 1 over the flight.
			Vector3 position = bezier.GetPointAtTime (iTime / myTime);
			// The rotation is skipped when the shell did not move, because LookRotation of a zero
			// vector has no direction.
			if(position - transform.position != Vector3.zero){
				transform.rotation = Quaternion.LookRotation(position - transform.position);
			}
			transform.position = position;
			
		} else {
			// This sphere has no layer mask, so colliders on any layer are tested.
			Collider[] colliders = Physics.OverlapSphere (transform.position, 2);
            foreach (Collider c in colliders)
			{
				EnemyHealth e = c.gameObject.GetComponent<EnemyHealth>();
				if(e)
				{
					e.OnDamage(0,0);
				}
			}

            Instantiate(m_Exp, transform.position, Quaternion.identity);
            Destroy(this.gameObject);

		}
	}
}
