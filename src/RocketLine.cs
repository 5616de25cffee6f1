/*
 * Flies a rocket in a straight line. Start caches the transform and aims at the screen midpoint.
 * Each Update starts Boom and disables the rocket on a hit within this frame's travel, spawns
 * m_Exp and destroys it once m_TotalTime runs out, and moves it forward at Speed.
 */
using UnityEngine;

public class RocketLine : BaseShell {

    public float m_TotalTime;

	// Use this for initialization
	void Start () {
        m_Transform = transform;
        LookAtShootPoint();
	}
	
	// Update is called once per frame
	void Update () {

        // 判断是否会撞到地面
        if (CheckRayCast())
        {
            StartCoroutine(Boom(true));
            enabled = false;
        }

        m_TotalTime -= Time.deltaTime;
        if (m_TotalTime <= 0)
        {
            Instantiate(m_Exp, m_Transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        m_Transform.position += m_Transform.forward * Speed * Time.deltaTime;
	}

     
}
