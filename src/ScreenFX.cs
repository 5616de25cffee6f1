/*
 * For each HeroShoot event with weaponindex 2, spawns one falling bomb per reported bullet near
 * the main camera, unless the tutorial is needed. Every frame Update finds the objects tagged
 * ScreenFx, points each along its velocity, and detonates those that reach y ≤ 0. A detonation
 * damages nearby enemies and spawns an explosion and a hole, and the hole is passed to
 * EnemyMissing with 3. Only tagged objects are steered and detonated.
 */
using DataCentral;
using SimpleJson;
using System;
using UnityEngine;
public class ScreenFX : MonoBehaviour
{
	private float m_BoomDefaultTime = 5f;
	public float m_BoomTime;
	public GameObject m_BoomPrefab;
	public GameObject m_ExpPrefab;
	public GameObject m_Hole;
	private void Start()
	{
		this.m_BoomTime = this.m_BoomDefaultTime;
		Visitor.on(VisitEvent.HeroShoot, delegate(JsonObject e)
		{
			object bullets;
			object weaponIndex;
			// The (int) casts unbox, so both values must be boxed ints, or the cast throws.
			if (e.TryGetValue("bullets", out bullets) && e.TryGetValue("weaponindex", out weaponIndex) && (int)weaponIndex == 2)
			{
				this.OnShoot((int)bullets);
			}
		});
	}
	private void OnShoot(int shootNum)
	{
		if (TutorialManager.GetNeedTurorial())
		{
			return;
		}
		SoundManager.instance.PlaySound(SoundType.ScreenRandomBoom, 1f);
		for (int i = 0; i < shootNum; i++)
		{
			this.SendBoom();
		}
	}
	private void Update()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("ScreenFx");
		GameObject[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			GameObject gameObject = array2[i];
			this.SetRoation(gameObject);
			this.CheckBoom(gameObject);
		}
	}
	private void SendBoom()
	{
		Vector3 createPos = this.GetCreatePos();
		// The spawn point is 5 to 15 behind the camera in z, within ±5 in x, and at an absolute
		// height of 15 to 20.
		createPos.z -= UnityEngine.Random.Range(5f, 15f);
		createPos.x -= UnityEngine.Random.Range(-5f, 5f);
		createPos.y = UnityEngine.Random.Range(15f, 20f);
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_BoomPrefab, createPos, Quaternion.identity) as GameObject;
		// Range(0, 100) > 50 is true for 51 to 99, which is 49 of the 100 values. That branch
		// drifts toward +x and the other toward -x. Both fall at 10 and move forward at 25 to 35
		// in z.
		if (UnityEngine.Random.Range(0, 100) > 50)
		{
			float num = UnityEngine.Random.Range(0f, 5f);
			createPos.x -= num;
			gameObject.rigidbody.velocity = new Vector3(UnityEngine.Random.Range(0f, 10f), -10f, UnityEngine.Random.Range(25f, 35f));
			createPos.y += num;
		}
		else
		{
			float num2 = UnityEngine.Random.Range(-5f, 0f);
			createPos.x -= num2;
			gameObject.rigidbody.velocity = new Vector3(UnityEngine.Random.Range(-10f, 0f), -10f, UnityEngine.Random.Range(25f, 35f));
			createPos.y -= num2;
		}
	}
	private void SetRoation(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		// Converts the slopes to degrees: velocity (0, -10, 30) gives atan(-1/3) ≈ -18.4°, so x is
		// set to 18.4 and the nose points down.
		float num = 57.29578f * Mathf.Atan(go.rigidbody.velocity.y / go.rigidbody.velocity.z);
		float num2 = 57.29578f * Mathf.Atan(go.rigidbody.velocity.x / go.rigidbody.velocity.z);
		go.transform.eulerAngles = new Vector3(-num, num2, 0f);
	}
	private void CheckBoom(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		if (go.transform.position.y <= 0f)
		{
			Vector3 position = go.transform.position;
			position.y = 0f;
			this.EnemyBoom(position);
			UnityEngine.Object.Destroy(go);
			UnityEngine.Object.Instantiate(this.m_ExpPrefab, go.transform.position, Quaternion.identity);
			Vector3 position2 = go.transform.position;
			GameObject gameObject = UnityEngine.Object.Instantiate(this.m_Hole, position2, Quaternion.identity) as GameObject;
			EnemyMissing.MissingObject(gameObject, 3f);
		}
	}
	private void EnemyBoom(Vector3 boomPost)
	{
		if (Visitor.Items.TutorialStep <= 0)
		{
			return;
		}
		// Every collider within 3 units that has an EnemyHealth takes OnDamage(2, 0). When
		// TutorialStep is 0 or less, nothing is damaged.
		Collider[] array = Physics.OverlapSphere(boomPost, 3f);
		for (int i = 0; i < array.Length; i++)
		{
			Collider collider = array[i];
			GameObject gameObject = collider.gameObject;
			EnemyHealth component = gameObject.GetComponent<EnemyHealth>();
			if (component)
			{
				component.OnDamage(2, 0);
			}
		}
	}
	private Vector3 GetCreatePos()
	{
		return Camera.main.transform.position;
	}
	private Vector3 GetRandomPos()
	{
		// Picks a screen point at depth 1. In one case it lies on the bottom edge within the left
		// or right quarter of the width. In the other it lies on the left or right edge, between
		// 10% and 50% of the height.
		if (UnityEngine.Random.Range(0, 100) > 50)
		{
			float num = 0f;
			if (UnityEngine.Random.Range(0, 100) > 50)
			{
				num = UnityEngine.Random.Range(0f, 0.25f * (float)Screen.width);
			}
			else
			{
				num = UnityEngine.Random.Range(0.75f * (float)Screen.width, (float)Screen.width);
			}
			Vector3 position = new Vector3(num, 0f, 1f);
			return Camera.main.ScreenToWorldPoint(position);
		}
		int num2;
		if (UnityEngine.Random.Range(0, 100) > 50)
		{
			num2 = 0;
		}
		else
		{
			num2 = Screen.width;
		}
		float x = (float)num2;
		float y = UnityEngine.Random.Range((float)Screen.height * 0.1f, (float)Screen.height * 0.5f);
		Vector3 position2 = new Vector3(x, y, 1f);
		return Camera.main.ScreenToWorldPoint(position2);
	}
}
