/*
 * Gives projectiles a shared toolkit for aiming, hit detection and exploding. SetShell stores the
 * speed, half of the given blast size as a radius, and a time value. A subclass must assign
 * m_Transform before it calls any helper that reads it. LookAtShootPoint turns the shell toward
 * whatever lies under the HUD midpoint. CheckRayCast reports a hit within this frame's travel. The
 * Boom coroutine spawns effects, waits 0.3 s, damages enemies in range at the stored position and
 * then destroys the shell.
 */
using UnityEngine;
using System.Collections;

public class BaseShell : MonoBehaviour {

    public GameObject m_Exp;
    public GameObject m_Exp2;
    public GameObject m_Hole;

    public LayerMask m_Mask;
    protected float Speed
    {
        get; private set;
    }

    protected float BoomRadius
    {
        get; private set;
    }

    protected float TotalTime
    {
        get; private set;
    }

    protected Transform m_Transform
    {
        get; set;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 设置参数
    /// </summary>
    public void SetShell(float _speed, float _bsRadius, float _tTime)
    {
        Speed = _speed;
        // The second argument is halved before it is stored as the radius, so passing 6 gives a
        // BoomRadius of 3.
        BoomRadius = _bsRadius / 2f;
        TotalTime = _tTime;
    }

    /// <summary>
    /// OverlapShell爆炸
    /// </summary>
    protected IEnumerator Boom(bool IsExp)
    {
        Vector3 pos = m_Transform.position;
        // This first query only decides which effect to spawn: any collider tagged "Sand" inside
        // the radius selects the sand variant.
        Collider[] colliders = Physics.OverlapSphere(pos, BoomRadius, m_Mask);
        bool isSand = false;
        for (int i = 0; i < colliders.Length; i++) {
			if(colliders[i].tag == "Sand"){
				isSand = true;
			}
		}
        AddExplose(isSand, IsExp);
        // Effects appear at once, but damage waits 0.3 s.
        yield return new WaitForSeconds(0.3f);
        // The sphere is queried again after the wait at the same saved position, so it counts
        // colliders that are there at the moment of damage.
        colliders = Physics.OverlapSphere(pos, BoomRadius, m_Mask);
        for (int i = 0; i < colliders.Length; i++)
        {
            EnemyHealth e = colliders[i].gameObject.GetComponent<EnemyHealth>();
            if (e)
            {
                e.OnDamage(1,0);
            }
        }

        Destroy(this.gameObject);
    }

    /// <summary>
    /// 添加爆炸
    /// </summary>
    protected virtual void AddExplose(bool _isSand, bool _isExp)
    {
        // m_Exp is used only when sand was found, and m_Exp2 is the fallback.
        if (m_Exp != null && _isSand)
        {
            Instantiate(m_Exp, m_Transform.position, Quaternion.identity);
        }
        else if (m_Exp2 != null)
        {
          Instantiate(m_Exp2, m_Transform.position, Quaternion.identity);
        }

        // When no hole prefab is set, the method returns here, which also skips the camera shake
        // below.
        if (m_Hole == null)
            return;
        Instantiate(m_Hole, m_Transform.position, Quaternion.identity);

        if (_isExp)
        {
            // Shake strength falls off linearly with camera distance d as 1 - d/60 + 0.2, clamped
            // to 0..1. For example, d = 30 gives 0.7, any d up to 12 gives 1, and d of 72 or more
            // gives 0.
            float f = Mathf.Clamp01(1 - Vector3.Distance(transform.position, Camera.main.transform.position) / 60f + 0.2f);
            (Camera.main.GetComponent<CF3Camera>()).StartShake(f);
        }
    }

    /// <summary>
    /// 判断是否会撞到地面
    /// </summary>
    protected bool CheckRayCast()
    {
        RaycastHit hit;
        // The ray length equals the distance the shell moves this frame, so a surface is found
        // before the next step passes through it. A zero Speed or zero deltaTime gives 0, and the
        // method returns false without casting.
        float dis = Time.deltaTime * Speed;
		if (dis > 0f && Physics.Raycast(m_Transform.position, m_Transform.forward, out hit, dis))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 朝屏幕中心发射
    /// </summary>
    protected void LookAtShootPoint()
    {
        Ray ray = Camera.main.ScreenPointToRay(HUDController.Instance.m_MidPoint);
        RaycastHit hit;
        
        if (Physics.Raycast(ray.origin, ray.direction, out hit))
        {
            m_Transform.localRotation = Quaternion.LookRotation(hit.point - m_Transform.position);
        }
        else
        {
            // When the centre ray hits nothing, the shell aims at a point 40 units in front of the
            // camera through the same screen point, because the z of ScreenToWorldPoint is the
            // distance from the camera.
            Vector3 direction = Camera.main.ScreenToWorldPoint(HUDController.Instance.m_MidPoint + new Vector3(0, 0, 40)) - m_Transform.position;
            m_Transform.localRotation = Quaternion.LookRotation(direction);
        }

    }
}
