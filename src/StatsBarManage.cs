/*
 * Loads the stats bar prefab at Start and instantiates it as a child of this object, placed at the
 * inspector-set x and y offset with unit scale and no rotation.
 */
using UnityEngine;

public class StatsBarManage : MonoBehaviour {
	
	public int x;
	public int y;

	// Use this for initialization
	void Start () {
		GameObject statsBarPrefab = Resources.Load("UI/statsBar-SMSQ",typeof(GameObject)) as GameObject;
		GameObject statsBar = Instantiate(statsBarPrefab,Vector3.zero,Quaternion.identity) as GameObject;
		// The local values are set after parenting, so position, scale and rotation end up
		// relative to this object.
		statsBar.transform.parent = gameObject.transform;
		statsBar.transform.localPosition = new Vector3(x,y,0);
		statsBar.transform.localScale = Vector3.one;
		statsBar.transform.localRotation = Quaternion.identity;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
