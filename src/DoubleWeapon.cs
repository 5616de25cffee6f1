/*
 * Duplicates a weapon's view object for multi-barrel setups. AddDouble places a mirrored copy
 * beside the original, and CloneView places an unmirrored copy at an anchor's local position. Both
 * give the copy's WeaponView a barrel index.
 */
using UnityEngine;

/// <summary>
/// Double weapon.
/// </summary>
public class DoubleWeapon : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void AddDouble(Transform view, float offset, int index) {
		Transform newView = Object.Instantiate(view, view.position, Quaternion.identity) as Transform;
		// The copy is shifted right and the original left by offset, which spreads the two barrels
		// apart.
		newView.localPosition += Vector3.right * offset;
		view.localPosition += Vector3.left * offset;
		
		// Negating the x scale makes the copy a left-right reflection of the original.
		newView.localScale = new Vector3(-newView.localScale.x, newView.localScale.y, newView.localScale.z);
		newView.parent = view.parent;
		newView.rotation = view.rotation;
		
		newView.GetComponent<WeaponView>().m_index = index;
	}
	
	public static GameObject CloneView(Transform view, Transform anchorTrans, int index)
	{
		Transform cloneTrans = Object.Instantiate(view, Vector3.zero, Quaternion.identity) as Transform;
		cloneTrans.parent = view.parent;
		cloneTrans.localPosition = anchorTrans.localPosition;
		cloneTrans.localRotation = Quaternion.identity;
		cloneTrans.GetComponent<WeaponView>().m_index = index;
		return cloneTrans.gameObject;
	}
}
