/*
 * Each frame moves the object forward in world z at 2.5 units per second, spins it once per second
 * about z through its start position, and slides it along local x.
 */
using UnityEngine;
public class TruckTest : MonoBehaviour
{
	private Vector3 startPos;
	private void Start()
	{
		this.startPos = base.transform.position;
	}
	private void Update()
	{
		base.gameObject.transform.position += Vector3.forward * 2.5f * Time.deltaTime;
		base.transform.RotateAround(this.startPos, Vector3.forward, 360f * Time.deltaTime);
		base.transform.Translate(0.5f * Time.deltaTime, 0f, 0f);
	}
}
