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
		
		nameLabel.text = data.name;
		medalImage.spriteName = data.image;
		gold.SetActive(!data.rewarded);
		
		gold.gameObject.SetActive(false);
		shareImage.gameObject.SetActive(QualityManager.CanShare);
		shareButton.GetComponent<BoxCollider>().enabled = QualityManager.CanShare;

	}
	
	void OnShareClicked(GameObject go)
	{		
		QualityManager.CFDebug("share clicked");
		FrameIndexer.instance.shareUnit.gameObject.SetActive(true);
		FrameIndexer.instance.shareUnit.GetComponent<ShareManager>().InitContent(itemData);
	}
	
	void UpdateContent()
	{
	}
	
	public void onReward(bool success, IAchievementItem item)
	{
		if(success && itemData.id == item.id)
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
