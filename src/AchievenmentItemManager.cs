using DataCentral;
using SimpleJson;
using System;
using UnityEngine;

public class AchievenmentItemManager : MonoBehaviour
{
    public UISprite medalImage;
    public UILabel nameLabel;
    public UILabel descriptionLabel;
    public UISlider progressBar;
    public GameObject RecieveRewardButton;
    public UISprite rewardImage;
    public UILabel rewardNumber;
    public GameObject RewardObject;
    public IAchievementItem itemData;
    public UILabel progressValue;

    private static Action<JsonObject> cbk;

	void Start () {
        UIEventListener.Get(RecieveRewardButton).onClick = RecieveRewardHandler;

        // Forces the reward button to x = 105 while keeping its y and z.
        RecieveRewardButton.transform.localPosition = new Vector3(105f, RecieveRewardButton.transform.localPosition.y, RecieveRewardButton.transform.localPosition.z);
	}

    public void InitContent()
    {
        nameLabel.text = itemData.name;
        descriptionLabel.text = itemData.desc;
        UpdateContent();
    }

    public void UpdateContent()
    {
        if (itemData.isFinished == false)
        {
            progressBar.gameObject.SetActive(true);
            RecieveRewardButton.SetActive(false);
            // Cast to float avoids integer division; stepTotal 0 gives NaN or infinity.
            progressBar.sliderValue = (float)itemData.stepNow / itemData.stepTotal;
            progressValue.text = itemData.stepNow.ToString()+"/"+itemData.stepTotal.ToString();
        }
        else
        {
            progressBar.gameObject.SetActive(false);
            RecieveRewardButton.SetActive(true);
        }
        medalImage.spriteName = itemData.icon;

        // Sprite stays unchanged for reward types not in the switch.
        if (itemData.rewardType != ItemType.Null)
        {
            RewardObject.SetActive(true);
            switch (itemData.rewardType)
            {
                case ItemType.ToneCoin:
                    rewardImage.spriteName = "IconDiamond";
                    break;
                case ItemType.Money:
                    rewardImage.spriteName = "IconGold";
                    break;
                case ItemType.Shell:
                    rewardImage.spriteName = "Iconbomb";
                    break;
                case ItemType.Bomb:
                    rewardImage.spriteName = "Iconboming";
                    break;
                case ItemType.MedKits:
                    rewardImage.spriteName = "IconBlood Box";
                    break;
            }
            rewardNumber.text = itemData.rewardCount.ToString();
            rewardImage.MakePixelPerfect();
        }

    }

    private void RecieveRewardHandler(GameObject button)
    {
        // The reply is reported by key: "success" plays the sound, otherwise "failed" is read and
        // must be present.
        Visitor.instance.ReceiveAwards(itemData.id, delegate(JsonObject result)
        {
            if (result.ContainsKey("success"))
            {
                QualityManager.CFDebug("AchievenmentItemManager: success");
                NGUITools.PlaySound(AudioIndexer.instance.achievementGet);
            }
            else
            {
                QualityManager.CFDebug("AchievenmentItemManager: unsuccessful" + result["failed"].ToString());
            }
        });    
    }
}
