/*
 * This controls an achievement share panel. InitContent fills in the medal icon and name and shows
 * the reward visuals only if the achievement is not yet acquired. Start wires two share buttons
 * and hides the medal reward. One second later it shows the reward again and captures a
 * screenshot. Each share button records the share in the achievement data and calls the platform
 * share only when that returns true. Reward outcomes arrive via "onShareReward", subscribed while
 * enabled, which hide the reward visuals and show a localized alert.
 */
using UnityEngine;
using SimpleJson;
using System.Collections;

public class ShareManager : MonoBehaviour {

  public UISprite medalImage;
  public UILabel medalName;
  public GameObject medalReward;
  public UIButton sinaButton;
  public UIButton weixinButton;

  DataCentral.IAchievementItem currentItem;
  public GameObject reward;
  private bool shareSuccess;

  // Use this for initialization
  void Start () 
  {
    UIEventListener.Get(sinaButton.gameObject).onClick = OnSinaClicked;
    UIEventListener.Get(weixinButton.gameObject).onClick = OnWeixinClicked;

    medalReward.SetActive(false);
    // Swap re-enables medalReward whatever InitContent chose, so the captured screenshot includes
    // it.
    Invoke("Swap",1.0f);
    
    if(reward.activeSelf) {
    	// This runs only if reward is active when Start runs, and it overwrites the label and icon
    	// with a fixed 5000 gold display.
    	reward.GetComponentInChildren<UILabel>().text = "5000";
    	reward.GetComponentInChildren<UISprite>().spriteName = "IconGold";
    }
  }
    
  void Swap() {
    medalReward.SetActive(true);
    Application.CaptureScreenshot("Screenshot.png");
  }

  	public void InitContent(DataCentral.IAchievementItem item)
    {
        currentItem = item;
        medalImage.spriteName =  currentItem.Icon;
        medalName.text = currentItem.Name;
        medalReward.SetActive(!currentItem.IsAcquired);
        reward.SetActive(!currentItem.IsAcquired);
    }
    void OnSinaClicked(GameObject go) {
        QualityManager.CFDebug("share sina");
        bool isShareSucess = false;
        // currentItem must have been set by InitContent first. The callback is empty; only the
        // returned bool decides whether the platform share runs.
        isShareSucess = DataCentral.Visitor.Achievements.Share(currentItem.ID,(result)=>{});

        if (isShareSucess == true) {
            // The share text is formatted with the medal name here, while the other button passes
            // the raw text.
            PublicStaticManage.Share(currentItem.Name, string.Format(DataCentral.AchievementItem.ShareMedalText, currentItem.Name));
        }
    }
    void OnWeixinClicked(GameObject go) {
        bool isShareSucess = false;
        isShareSucess = DataCentral.Visitor.Achievements.Share(currentItem.ID, (result) => { });

        if (isShareSucess == true) {
            PublicStaticManage.Share(DataCentral.AchievementItem.ShareMedalText,"www.baidu.com");
        }
    }

    void OnShareButtonClicked(GameObject go)
    {
        // On success this plays the achievement sound, hides the panel after 0.5 s and shows a
        // localized confirmation. Otherwise it shows the reply's "failed" value.
        DataCentral.Visitor.Achievements.Share(currentItem.ID,(b)=>{
            if (b.ContainsKey("success")) {
              NGUITools.PlaySound(AudioIndexer.Instance.achievementGet);
              QualityManager.CFDebug("AchievenmentItemManager: Share success");
              StartCoroutine(UnenableSelf());
              AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"),Localization.instance.Get("lblShareSuccess"),AlertManager.Instance.CancelAlert);
              
            }
            else {
              AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"),b["failed"].ToString(),AlertManager.Instance.CancelAlert);
            }
        });
    }

    public void onReward(bool success,DataCentral.IAchievementItem obj) {
        if(success) {
            reward.SetActive(false);
        	medalReward.SetActive(false);
          AlertManager.Instance.InitContent(Localization.instance.Get("lblShare0"));
        }
        else {
          AlertManager.Instance.InitContent(Localization.instance.Get("lblShare1"));
        }
    }
	IEnumerator UnenableSelf(){
		yield return new WaitForSeconds(0.5f);
		// The panel can be destroyed during the wait, so the object is checked before it is
		// hidden.
		if(this.gameObject != null)
			this.gameObject.SetActive(false);
	}
    void OnEnable()
    {
    	Messenger<bool,DataCentral.IAchievementItem>.AddListener("onShareReward",onReward);
    }
    
    void OnDisable()
    {
    	Messenger<bool,DataCentral.IAchievementItem>.RemoveListener("onShareReward",onReward);
    }
}
