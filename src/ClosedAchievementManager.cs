/*
 * Lists completed achievements as rows and rebuilds the whole list whenever the server reports
 * that an achievement was closed.
 */
using UnityEngine;
using System.Collections;
using DataCentral;

public class ClosedAchievementManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		UpdateContent();
		
		Visitor.on(VisitEvent.AchievementClosed, (response)=>{
			// Unity makes a destroyed component compare equal to null, so a callback arriving
			// after this list is gone does nothing.
			if (this == null) return;
			QualityManager.CFDebug("Add new completed achievement");
			UpdateContent();
		});
		PublicStaticManage.showToast(Localization.instance.Get("lblAndroidShareInfo"));
	}
	
	void UpdateContent()
	{
		DeleteItem();
		
		foreach(IAchievementItem item in  DataCentral.Visitor.Achievements.CompletedItems)
		{
			GameObject itemObject = NGUITools.AddChild(this.gameObject, Resources.Load("UI/Achievement/Achievement") as GameObject);
			ClosedAchievementItemManager manager;
			manager = itemObject.GetComponent<ClosedAchievementItemManager>();
			manager.InitContent(item);
		}
		StartCoroutine("reposition");
	}
	
	void DeleteItem()
	{
		ClosedAchievementItemManager[] objects = (ClosedAchievementItemManager[])GetComponentsInChildren<ClosedAchievementItemManager>();
		foreach(ClosedAchievementItemManager o in objects)
		{
			Destroy(o.gameObject);
		}
	}
	
	/// <summary>
	/// Destroy takes effect only at the end of the frame, so the table is laid out a couple of
	/// frames later, after the old rows are gone.
	/// </summary>
	IEnumerator reposition()
	{
		yield return null;
		yield return null;
		gameObject.GetComponent<UITable>().Reposition();
	}
}
