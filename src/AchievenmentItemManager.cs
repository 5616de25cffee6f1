/*
 * Binds one achievement record (itemData) to a row of UI widgets and lets the player claim its
 * reward. itemData must be set before InitContent is called. InitContent fills in the name and
 * description once, then calls UpdateContent, which can be called again to refresh progress, the
 * claim button and the reward icon. The claim button sends the item's ID to the achievements
 * service and handles the JSON reply.
 */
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

        // Pins the claim button's x to 105 and keeps its current y and z.
        RecieveRewardButton.transform.localPosition = new Vector3(105f, RecieveRewardButton.transform.localPosition.y, RecieveRewardButton.transform.localPosition.z);
	}

    public void InitContent()
    {
        nameLabel.text = itemData.Name;
        descriptionLabel.text = itemData.Description;
        UpdateContent();
    }

    public void UpdateContent()
    {
        if (itemData.IsCompleted == false)
        {
            progressBar.gameObject.SetActive(true);
            RecieveRewardButton.SetActive(false);
            // Progress is cast to float before dividing, so it is not integer division: Progress 3
            // and Target 10 give a slider value of 0.3 and the label "3/10".
            progressBar.sliderValue = (float)itemData.Progress / itemData.Target;
            progressValue.text = itemData.Progress.ToString()+"/"+itemData.Target.ToString();
        }
        else
        {
            progressBar.gameObject.SetActive(false);
            RecieveRewardButton.SetActive(true);
        }
        medalImage.spriteName = itemData.Icon;

        // The reward block is only switched on here, never off. An award type that is not listed
        // in the switch leaves rewardImage with its previous sprite name.
        if (itemData.AwardItem != ItemType.Null)
        {
            RewardObject.SetActive(true);
            switch (itemData.AwardItem)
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
            rewardNumber.text = itemData.AwardQty.ToString();
            // Resizes the sprite to its native pixel size, because the icons chosen above can
            // differ in size.
            rewardImage.MakePixelPerfect();
        }

    }

    private void RecieveRewardHandler(GameObject button)
    {
        // The reply is handled asynchronously. A "success" key plays the achievement sound.
        // Otherwise the "failed" entry is logged. The row is not refreshed here.
        Visitor.Achievements.ReceiveAwards(itemData.ID, delegate(JsonObject result)
        {
            if (result.ContainsKey("success"))
            {
                QualityManager.CFDebug("AchievenmentItemManager: success");
                NGUITools.PlaySound(AudioIndexer.Instance.achievementGet);
            }
            else
            {
                QualityManager.CFDebug("AchievenmentItemManager: unsuccessful" + result["failed"].ToString());
            }
        });    
    }
}
