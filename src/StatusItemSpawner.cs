/*
 * Spawns flying item icons for a StatusItemMessage. StartPlay starts one Emit coroutine per listed
 * item type. Each Emit creates an icon under SpawnedRoot at the message's target position and
 * passes it the slot transform for its type, and StatusItemController then moves it there over 0.6
 * s.
 */
using UnityEngine;
using System.Collections;

public class StatusItemSpawner : MonoBehaviour {

	public Transform	goldTransform;
	public Transform	diamondTransform;
	public Transform	bombTransform;
	public Transform MedKitTransform;
	public Transform ShellTransform;

	public GameObject	SpawnedRoot;

	const float interval =  0.1f;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void StartPlay(StatusItemMessage msg){

		for(int i = 0;i < msg.Items.Length; i++){
			// Every emit is given a delay of 0, so all icons of one message appear together after
			// the zero-second wait; a repeated type spawns a repeated icon.
			StartCoroutine(Emit(0f, msg.Target,msg.Items[i]));
		}

	}

	IEnumerator Emit(float interval,Transform parent,DataCentral.ItemType itemType ){
		yield return new WaitForSeconds(interval);

		GameObject statsItem = NGUITools.AddChild(SpawnedRoot,Resources.Load("UI/Shop/StatusItemEffect") as GameObject);

		StatusItemController statsItemController = statsItem.GetComponent<StatusItemController>();

		// Converts the source's world position through the new icon's transform to set its
		// starting localPosition.
		statsItem.transform.localPosition = statsItemController.transform.InverseTransformPoint(parent.position);

		statsItemController.StartBegin(itemType,0.6f,GetTransformByItemType(itemType));
	}
	Transform GetTransformByItemType(DataCentral.ItemType type){
		switch(type){
		case DataCentral.ItemType.Bomb:
			return bombTransform;
		case DataCentral.ItemType.ToneCoin:
			return diamondTransform;
		case DataCentral.ItemType.Money:
			return goldTransform;
		case DataCentral.ItemType.MedKits:
			return MedKitTransform;
		case DataCentral.ItemType.Shell:
			return ShellTransform;
		default:
			QualityManager.CFDebugError("StatusItemSpawner:Dont Know This Type!");
			// An unknown type yields a null target, which makes StartBegin skip starting the
			// tween.
			return null;
		}
	}
}
