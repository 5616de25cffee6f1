/*
 * Creates obstacle copies at start from a fixed table of positions and Euler rotations, and
 * parents each copy under this object.
 */
using UnityEngine;
using DataCentral;
public class ObstacleManager : MonoBehaviour {
	public GameObject ObstaclePrefab;
	public struct ObstacleInfo
	{
		public Vector3 pos;
		public Vector3 rotation;
		public ObstacleInfo(Vector3 p,Vector3 r)
		{
			pos=p;
			rotation=r;
		}
	}
	/// <summary>
	/// Each inner array is one layout of obstacles. Start reads only layout 0, which holds four
	/// entries; layout 1 holds three.
	/// </summary>
	ObstacleManager.ObstacleInfo[][] stage1Terrain =
	{
		new ObstacleManager.ObstacleInfo[] {new ObstacleManager.ObstacleInfo(new Vector3(-6.398715f,1f,-104.9047f),new Vector3(270f,147.6003f,0f)),new ObstacleManager.ObstacleInfo(new Vector3(8.25458f,1f,-105.4453f),new Vector3(270f,86.37016f,0f)),new ObstacleManager.ObstacleInfo(new Vector3(-0.8724871f,1f,-99.0431f),new Vector3(270f,212.9646f,0f)),new ObstacleManager.ObstacleInfo(new Vector3(1.927392f,1f,-99.62087f),new Vector3(270f,147.6003f,0f))},
		new ObstacleManager.ObstacleInfo[]  {new ObstacleManager.ObstacleInfo(new Vector3(7.25f,1f,-104.6f),new Vector3(-90f,116.5f,0f)),new ObstacleManager.ObstacleInfo(new Vector3(1.25f,1f,-92.6f),new Vector3(-90f,116.5f,0f)),new ObstacleManager.ObstacleInfo(new Vector3(-6.4f,1f,-104.6f),new Vector3(-90f,116.5f,0f))}
	};
	
	void Start () 
	{
		int index=0;
		for(int i=0;i<stage1Terrain[index].Length;i++)
		{
			// The stored rotation is in Euler degrees and is turned into a Quaternion for
			// Instantiate.
			GameObject obj=(GameObject)Instantiate(ObstaclePrefab,stage1Terrain[index][i].pos,Quaternion.Euler(stage1Terrain[index][i].rotation));
			obj.transform.parent = transform;
		}
	}
	

	void Update () 
	{
	
	}
}
