/*
 * Spreads four sight pieces apart and back. While playing, objs[0] and objs[1] move apart along x
 * and objs[2] and objs[3] along y, at speed units per second. When objs[1] passes its start x +
 * max, speed becomes -100 and the pieces close. When it drops below start x + min, the pieces snap
 * back to the positions saved in Start.
 */
using UnityEngine;

public class GunCross : MonoBehaviour {
	
	private bool isplay = false;
	
	public Transform[] objs;
	public Vector3[] initPos;
	private float time;
	public float speed;
	public float max;
	public float min;
	
	void Start () {
		isplay = false;
		// Overwrites any initPos set in the inspector. objs needs at least four entries for
		// Update.
		initPos = new Vector3[objs.Length];
		int i=0;
		foreach(Transform t in objs)
		{
			initPos[i++] = t.localPosition;
		}
	}
	
	void Update () {
		if(isplay == true)
		{
			if(objs[1].localPosition.x > initPos[1].x + max)
			{
				speed = -100;
			}
			if(objs[1].localPosition.x < initPos[1].x + min)
			{
				StopCurve();
				return;
			}
			float realS = speed * Time.deltaTime;
			objs[0].localPosition = new Vector3(objs[0].localPosition.x -realS,initPos[0].y,initPos[0].z); 
			objs[1].localPosition = new Vector3(objs[1].localPosition.x + realS, initPos[1].y, initPos[1].z);
			objs[2].localPosition = new Vector3(initPos[2].x, objs[2].localPosition.y + realS, initPos[2].z);
			objs[3].localPosition = new Vector3(initPos[3].x, objs[3].localPosition.y - realS, initPos[3].z);
			time += Time.deltaTime;
		}
	}
	
	public void PlayCurve()
	{
		isplay = true;
		time = 0;
		// After any finished run speed is -100, so Abs makes later runs expand at 100 rather than
		// at the inspector value.
		speed = Mathf.Abs(speed);
	}
	
	public void StopCurve()
	{
		isplay = false;
		ResetCross();
	}
	
	private void ResetCross()
	{
		int i = 0;
		foreach(Transform t in objs)
		{
			t.localPosition = initPos[i++];
		}
	}
	
}
