/*
 * Builds a four-barrel gatling, so end needs at least four entries. The existing "View" moves to
 * end[0] as barrel 0, and clones at end[1] to end[3] become barrels 1 to 3. Every WeaponView is
 * then reparented under m_Curve and linked to this controller.
 */
using UnityEngine;

public class VipGatlinController : WeaponController {
	public Transform[] end;
	public GameObject rotationObj;
	public float[] anchor;
	
	protected override void Init(){//额外权限的更多炮口
		Transform view = PlayerController.FindChild(gameObject, "View");
		view.localPosition = end[0].localPosition;
		view.GetComponent<WeaponView>().m_index = 0;
		
		for (int i = 0; i < 3; i++)
		{
			DoubleWeapon.CloneView(view, end[i + 1], i + 1);
		}
		
		if (isRoation)
			rotationObj.AddComponent<GunRoation>();
		
		WeaponViews = gameObject.GetComponentsInChildren<WeaponView>();
		//为components添加parent，并为controller赋值
		Transform curveTransform = m_Curve.transform;
		foreach (WeaponView view2 in WeaponViews) {
			view2.m_WeaponController = this;
			view2.transform.parent = curveTransform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
