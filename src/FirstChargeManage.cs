/*
 * Keeps this object visible only until the first recharge is recorded; Update hides it as soon as
 * FirstRecharge becomes true.
 */
using UnityEngine;
using DataCentral;

public class FirstChargeManage : MonoBehaviour 
{
	void OnEnable () {
		if (Visitor.itemManager.FirstRecharge)
			this.gameObject.SetActive(false);
		else
			this.gameObject.SetActive(true);
	}
	
	void Update () {
		if (this.gameObject.activeSelf)
		if (Visitor.itemManager.FirstRecharge)
			this.gameObject.SetActive(false);
	}
}
