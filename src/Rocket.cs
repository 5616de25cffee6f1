/*
 * Moves a rocket and blows it up when a ray cast ahead hits something: it spawns m_Exp at the hit
 * point and destroys the rocket. Line rockets fly straight along their up axis at m_Speed. Truck
 * rockets turn their up axis toward a target and advance 1 unit per second. SetType chooses the
 * target.
 */
using System;
using UnityEngine;
public class Rocket : MonoBehaviour
{
	public float m_Speed;
	public GameObject m_Exp;
	private RocketType m_Type;
	private Transform m_Target;
	private Vector3 m_Destion;
	private Transform mt;
	private void Start()
	{
		this.mt = base.transform;
	}
	private void Update()
	{
		if (this.m_Type == RocketType.MS_LINEROCKET)
		{
			this.mt.position += this.mt.up * this.m_Speed * Time.deltaTime;
			if (this.CheckRayCast())
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else if (this.m_Type == RocketType.MS_TRUCKROCKET)
		{
			if (this.CheckRayCast())
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			if (this.m_Target != null)
			{
				// Turns with factor 5·deltaTime toward the destination from the previous frame;
				// the destination is refreshed only afterwards.
				this.mt.rotation = Quaternion.Slerp(this.mt.rotation, Quaternion.FromToRotation(Vector3.up, this.m_Destion - this.mt.position), 5f * Time.deltaTime);
				this.m_Destion = this.m_Target.position;
			}
			this.mt.position += this.mt.up * 1f * Time.deltaTime;
		}
		if (this.mt.position.z > 0f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	private bool CheckRayCast()
	{
		RaycastHit raycastHit;
		// Probes ahead by deltaTime·15 along the flight axis.
		if (Physics.Raycast(this.mt.position, this.mt.up, out raycastHit, Time.deltaTime * 15f))
		{
			UnityEngine.Object.Instantiate(this.m_Exp, raycastHit.point, Quaternion.identity);
			return true;
		}
		return false;
	}
	public void SetType(RocketType type)
	{
		// mt is set here as well as in Start, since SetType can run before Start.
		this.mt = base.transform;
		GameObject[] array = GameObject.FindGameObjectsWithTag("enemy");
		if (array != null && array.Length >= 1)
		{
			// Picks a random object tagged enemy. If there is none, the destination is 110 units
			// ahead in z.
			int num = UnityEngine.Random.Range(0, array.Length);
			if (array[num] != null)
			{
				this.m_Target = array[num].transform;
				this.m_Destion = this.m_Target.position;
			}
			else
			{
				this.m_Destion = this.mt.position;
				this.m_Destion.z += 110f;
			}
		}
		else
		{
			this.m_Destion = this.mt.position;
			this.m_Destion.z += 110f;
		}
		this.m_Type = type;
	}
}
