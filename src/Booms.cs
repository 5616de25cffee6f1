/*
 * Moves a projectile along a Bezier curve to a scattered destination, then spawns m_Exp and
 * destroys itself. Update depends on the curve and start time that SetDes sets, so SetDes must be
 * called before the projectile moves.
 */
using UnityEngine;

public class Booms : MonoBehaviour {

	public GameObject m_Exp;
	Bezier bezier;
    public float Distance;
	public float totalTime;
	public float y;
	float startTime;
	Vector3 des;
	public float Bound;
   
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
    
        float iTime = Time.time - startTime;
        if (iTime < totalTime)
        {
            Vector3 position = bezier.GetPointAtTime(iTime / totalTime);
            transform.rotation = Quaternion.LookRotation(position - transform.position);

            transform.position = position;
            
        }
        else
        {
            Instantiate(m_Exp, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
            
        }


    }

    public void SetDes(Vector3 _des, float _time)
    {
        _des.x += Random.Range(-Bound, Bound);
        _des.z += Random.Range(-Bound, Bound);

        // Arc height is scaled by distance / 20 and clamped to 0..10. For example, y = 4 over 30
        // units gives 6.
        y *= Vector3.Distance(_des, transform.position) / 20f;
        y = Mathf.Clamp(y, 0, 10);
        startTime = Time.time;
        bezier = new Bezier(transform.position, new Vector3(0, y, 0), new Vector3(0, y, 0), _des);
        // The inspector totalTime is a base duration that _time multiplies.
        totalTime *= _time;

    }
}
