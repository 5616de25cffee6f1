using UnityEngine;
using DataCentral;

public class FirstChargeManage : MonoBehaviour 
{
	void OnEnable () {
		if (Visitor.Instance.Items.isFirstCharged)
			this.gameObject.SetActive(false);
		else
			this.gameObject.SetActive(true);
	}
	
	void Update () {
		if (this.gameObject.activeSelf)
		if (Visitor.Instance.Items.isFirstCharged)
			this.gameObject.SetActive(false);
	}
}
