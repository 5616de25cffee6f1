/*
 * Moves a rain mesh box down at the parent RainManager's fallingSpeed. Once it has fallen below
 * minYPosition by more than areaHeight, it jumps up by twice areaHeight. The settings are copied
 * once in Start, so later changes on the manager are not seen.
 */
using UnityEngine;
public class RainBox : MonoBehaviour
{
	private RainManager myManager;
	private MeshFilter mf;
	private Transform myTrans;
	private float minYPosition;
	private float areaHeight;
	private float fallingSpeed;
	private void Start()
	{
		this.myManager = base.transform.parent.GetComponent<RainManager>();
		this.mf = base.GetComponent<MeshFilter>();
		this.mf.sharedMesh = this.myManager.GetPreGennedMesh();
		this.myTrans = base.transform;
		this.minYPosition = this.myManager.minYPosition;
		this.areaHeight = this.myManager.areaHeight;
		this.fallingSpeed = this.myManager.fallingSpeed;
	}
	private void Update()
	{
		this.myTrans.position -= Vector3.up * Time.deltaTime * this.fallingSpeed;
		if (this.myTrans.position.y + this.areaHeight < this.minYPosition)
		{
			this.myTrans.position += Vector3.up * this.areaHeight * 2f;
		}
	}
}
