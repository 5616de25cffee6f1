/*
 * Shows one completed achievement with its name, its medal and a share button; clicking share
 * opens the share panel for this achievement. While enabled, the row listens for "onShareReward"
 * and hides its gold marker when the reward is for this item.
 */
using UnityEngine;
using DataCentral;

public class ClosedAchievementItemManager : MonoBehaviour 
{
	public UISprite medalImage;
	public UILabel nameLabel;
	public UISprite shareImage;
	
	public GameObject gold;
	
	public UIImageButton shareButton;
	
	private IAchievementItem itemData;
	
	void Start()
	{
		UIEventListener.Get(shareButton.gameObject).onClick = OnShareClicked;
	}

	public void InitContent(IAchievementItem data)
	{
		itemData = data;
		
		nameLabel.text = data.Name;
		medalImage.spriteName = data.Icon;
		gold.SetActive(!data.IsAcquired);
		
		gold.gameObject.SetActive(false);
		// The share image and its click collider both follow QualityManager.isShowToast.
		shareImage.gameObject.SetActive(QualityManager.isShowToast);
		shareButton.GetComponent<BoxCollider>().enabled = QualityManager.isShowToast;

	}
	
	void OnShareClicked(GameObject go)
	{		
		QualityManager.CFDebug("share clicked");
		FrameIndexer.Instance.SharePanel.gameObject.SetActive(true);
		FrameIndexer.Instance.SharePanel.GetComponent<ShareManager>().InitContent(itemData);
	}
	
	void UpdateContent()
	{
	}
	
	public void onReward(bool success, IAchievementItem item)
	{
		// Every row receives the message, so the ID check picks the matching one.
		if(success && itemData.ID == item.ID)
		{
			gold.SetActive(false);
		}
	}
	
	void OnEnable()
	{
		Messenger<bool, IAchievementItem>.AddListener("onShareReward", new Callback<bool, IAchievementItem>(onReward));
	}
	
	void OnDisable()
	{
		Messenger<bool, IAchievementItem>.RemoveListener("onShareReward", new Callback<bool, IAchievementItem>(onReward));
	}
}
