/*
 * Moves a ship shell along a Bezier curve over 3 seconds, facing its direction of travel, then
 * raises ShipAmmoOver and destroys itself. ShipController uses that event to damage the player.
 */
using UnityEngine;

public class ShipAmmo : MonoBehaviour {

    public event EventHandler ShipAmmoOver;
    public delegate void EventHandler();

    Vector3 m_From;
    Vector3 m_To;
    public float Speed;
    public float anchor;
    Bezier bezier;


    float m_Time;
    private float m_FinishedTime;


    void Start()
    {
        m_Time = 3;
    
        m_From = new Vector3(Random.Range(-3f,3f), 0.55f, -125+Random.Range(-1f,1f));
        bezier = new Bezier(transform.position, new Vector3(0, 20, 0), Vector3.zero,m_From);
    }

    void Update()
    {
		if (Time.timeScale == 0) {
			return;
		}

        m_FinishedTime += Time.deltaTime;
        // The last 0.2 s is cut, so the shell stops near t 0.93; a frozen timeScale holds it in
        // place and delays the event.
        if (m_FinishedTime < m_Time - 0.2f)
        {
            Vector3 pos = bezier.GetPointAtTime(m_FinishedTime/m_Time);
            transform.rotation = Quaternion.LookRotation(pos - transform.position);
            transform.position = pos;
        }
        else
        {
            if (ShipAmmoOver != null)
            {
                ShipAmmoOver();
            }
            Destroy(gameObject);
        }
    }
}
