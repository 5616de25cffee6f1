using UnityEngine;

/// <summary>
/// A drop pickup spawned by RewardManager. m_Value is the amount it shows (or the buff index);
/// once SetDestion gives it a HUD counter, it flies there and is destroyed on arrival.
/// </summary>
public class BaseReward : MonoBehaviour {

	public int m_Value;

	public float m_Speed = 10.0f;

	private Vector3 m_Destination;

	private bool m_HasDestination;

	public void SetDestion(Vector3 des)
	{
		m_Destination = des;
		m_HasDestination = true;
	}

	void Update()
	{
		if (!m_HasDestination)
		{
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position, m_Destination, m_Speed * Time.deltaTime);
		if (transform.position == m_Destination)
		{
			Destroy(gameObject);
		}
	}
}
