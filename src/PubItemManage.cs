/*
 * Runs a pub screen where a strip of girl cards scrolls to a met girl, shows her details, and lets
 * the player send one of three gifts that fill a love meter. Start builds one card per entry in
 * Visitor.Pub.Girls. During the tutorial, meet and offerGift call RandomMeet or SendGift directly.
 * Otherwise they start a purchase, and the "ALVOZOUpdate" handler makes the same calls once
 * payment has succeeded. A successful meet tweens the strip far left while Update recycles cards,
 * and oncomplete selects the matching card. A successful gift flies a heart, after which Update
 * runs the love slider frame by frame.
 */
using UnityEngine;
using System.Collections;
using DataCentral;
public class PubItemManage : MonoBehaviour
{
    public GameObject mGameObject;
    public iTween.EaseType mEaseType = iTween.EaseType.easeInOutSine;
    public GameObject mLoveFly;
    public GameObject mBuffFly;
    public GameObject mBuffEffect;
    public iTween.EaseType mFlyEaseType = iTween.EaseType.easeInOutSine;
    public GameObject[] Gift;
    public GameObject Chance;
    public GameObject GirlInfo;
    public GameObject backButton;
    public UILabel MeetInfo;
    public UILabel girlName;
    public UILabel girlInfo;
    public UILabel girlJobs;
    public UILabel girlSkill;
    public UISlider girlLove;
    public UILabel BackInfo;
    public ParticleSystem meetParticle;
    public ParticleSystem giftParticle;

    /// <summary>
    /// Size of the girl roster, used to wrap moveIndex when cards are recycled during a scroll.
    /// </summary>
    private int girlCount;
    /// <summary>
    /// PubItem cards in strip order; selectedIndex indexes into this list, so removing the front
    /// card shifts the position of every other card.
    /// </summary>
    private ArrayList items;
    /// <summary>
    /// Total number of cards ever added, not the current list size; addItem places each card at
    /// index * 350, so positions keep growing as cards are recycled.
    /// </summary>
    private int index = 0;
    private int girlIndex;
    private int selectedIndex;
    /// <summary>
    /// Next roster position to append while scrolling; it wraps to 0 at girlCount.
    /// </summary>
    private int moveIndex = 0;
    private bool isMove = false;
    private bool isTutorial = false;
    private GameObject helpPanel;
    private int giftIndex;
    /// <summary>
    /// Offset added to the scroll target in Move, so a new meet continues from the point where the
    /// previous scroll stopped.
    /// </summary>
    private int moveX = 0;
    /// <summary>
    /// Love slider counter: Update adds 1 per frame and shows it as index2 / 100.
    /// </summary>
    private int index2 = 0;
    /// <summary>
    /// Frames left in the love slider animation; LoveFlyEnd sets it from getHeart.
    /// </summary>
    private int moveCount = 0;
    private bool giftLoved = false;
    /// <summary>
    /// Set when a purchase is started, so alvozoUpdate acts only on payments this screen requested.
    /// </summary>
    private bool waitingPay = false;
    void Start()
    {
        // The camera music is stopped here and restarted in OnDisable.
        if(Camera.main.audio != null)
        {
            Camera.main.audio.Stop();
        }
        girlCount = Visitor.Pub.Girls.Length;
        mGameObject.transform.localPosition = new Vector3(-350, 0, 0);
        // Seeds moveX from the x component of the local rotation quaternion, truncated to an
        // integer.
        moveX = (int)mGameObject.transform.localRotation.x;
        UpdateContent();
        showGirlBuff();
        setTutorial(1);
        
        PublicStaticManage.Call();
    }
    void UpdateContent()
    {
		foreach (var i in DataCentral.Visitor.Pub.Girls)
		{
			addItem(i);
		}
		// The label inside the Chance button shows the price of a meet.
		Chance.GetComponentInChildren<UIImageButton>().GetComponentInChildren<UILabel>().text = Visitor.Pub.MeetPrice.ToString();
    }
	void addItem(IGirlVisitor vo)
	{
		// Each card is spawned as a child of this object, 350 units to the right of the previous
		// one.
		var prefab = Resources.Load("UI/Pub/Ragazza") as GameObject;
        PubItem GO = NGUITools.AddChild(gameObject, prefab).GetComponent<PubItem>();
		GO.mGirlVisitor = vo;
		GO.transform.localRotation = new Quaternion(0, 0, 0, 0);
		GO.transform.localPosition = new Vector3(index * 350, 0, 0);
		GO.transform.localScale = new Vector3(1f, 1f, 1f);
		GO.InitContent();
		// The list is created lazily, so the first addItem call allocates it.
		if (items == null)
        {
        	items = new ArrayList();        	
		}
        items.Add(GO);
        index++; 
	}
    public void gift0()
    {
        offerGift(0);
    }
    public void gift1()
    {
        offerGift(1);
    }
    public void gift2()
    {
    	offerGift(2);
    }
    public void help()
    {
        if (helpPanel == null)
        {
            helpPanel = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("Frame/Panel-PubHelp") as GameObject);
        }
        helpPanel.SetActive(true);
    }
    public void offerGift(int id)
    {

        giftIndex = id;
        // A heart flight that is still running blocks another gift.
        if (mLoveFly.activeSelf)
            return;
        
		if (DataCentral.Visitor.Items.TutorialStep == 3)
			Destroy(GameObject.Find("Tutorial_Pub(Clone)"));
        
        // The price is taken from the currently selected card's gift list, so selectedIndex must
        // point at a live card.
        int price = ((PubItem)items[selectedIndex]).mGirlVisitor.Gifts[id].Price;
        // Outside the tutorial no gift is sent here; the pay item, price and flag are stored for
        // alvozoUpdate, which sends the gift after payment.
        if (!isTutorial)
        {
            // Gift button 0 maps to MeetFlower and 1 maps to WineHero; any other id maps to
            // AccessoriesHero.
            if (id == 0)
            {
                PublicStaticManage.payItemId = PayItemID.MeetFlower;
            }
            else if (id == 1)
            {
                PublicStaticManage.payItemId = PayItemID.WineHero;
            }
            else
            {
                PublicStaticManage.payItemId = PayItemID.AccessoriesHero;
            }
            PublicStaticManage.IsGift = true;
            PublicStaticManage.PayPrice = price;
            waitingPay = true;
            PublicStaticManage.AndroidBuyItem();
        }
        else
            DataCentral.Visitor.Pub.SendGift(isTutorial, ((PubItem)items[selectedIndex]).mGirlVisitor.Gifts[id].ID, (ok,b)=>
            {
				if(ok == EventResultID.Success)
				{
					isTutorial = false;
					LoveFly(id);
				}
				else if(ok == EventResultID.CoinNotEnough)
				{
					AlertManager.Instance.NeedDiamond();
				}
				else
				{
					AlertManager.Instance.InitContent(DataCentral.EventResult.MSGS[(int)ok]);
				}
            });
    }
    public void meet()
    {
        // Meets are refused while a heart flight or a scroll is in progress.
        if (mLoveFly.activeSelf)
            return;
        if (isMove)
            return;
		if (DataCentral.Visitor.Items.TutorialStep == 2)
			Destroy(GameObject.Find("Tutorial_Pub(Clone)"));
        // Outside the tutorial, meet only starts the purchase; alvozoUpdate performs RandomMeet
        // after payment.
        if (!isTutorial)
        {
            waitingPay = true;
            PublicStaticManage.payItemId = PayItemID.MeetFlower;
            PublicStaticManage.IsGift = false;
            PublicStaticManage.AndroidBuyItem();
            return;
        }
        DataCentral.Visitor.Pub.RandomMeet(isTutorial ,(ok,vistor)=>
        {
			// On success, selection, gift buttons and info are hidden and the love counters are
			// reset before the strip starts scrolling.
			if(ok == EventResultID.Success)
			{
				isTutorial = false;
				BackInfo.gameObject.SetActive(false);
				MeetInfo.gameObject.SetActive(false); 
				isMove = true;                   
				girlIndex = vistor.ID;
				foreach (PubItem item in items)
				{
					item.setSelect(false);
				}
				foreach (GameObject go in Gift)
				{
					go.SetActive(false);
				}
				GirlInfo.SetActive(false);
				index2 = 0;
				moveCount = 0;
				Move();
				               
			}
			else if(ok == EventResultID.CoinNotEnough)
			{
				AlertManager.Instance.NeedDiamond();
			}
			else
			{
				AlertManager.Instance.InitContent(DataCentral.EventResult.MSGS[(int)ok]);
			}
        });
    }
    void Move()
    {
        // The target x is -7000 - girlIndex * 350 + moveX, so with girlIndex 2 and moveX 0 the
        // strip ends at -7700 after a 5 second tween.
        iTween.MoveTo(mGameObject,
                        iTween.Hash("position", new Vector3(-7000 - girlIndex * 350 + moveX, 0, 0),
                                    "time", 5f,
                                    "easeType", mEaseType,
                                    "islocal", true,
                                    "oncomplete", "oncomplete",
                                    "oncompletetarget", gameObject
                                    ));
    }
    void oncomplete()
    {  
        showGirlBuff();
        meetParticle.gameObject.SetActive(true);
        meetParticle.Play();
        GameObject fx = NGUITools.AddChild(mBuffEffect, Resources.Load("UI/Share/fxComplete") as GameObject);
        fx.GetComponent<SpriteAnimationController>().destroyAfterPlay = true;
        BuffFly();
        AudioClip talk = Resources.Load("Audio/girl0" + Random.Range(1, 4), typeof(AudioClip)) as AudioClip;
        GameObject.Find("Panel-Pub(Clone)").GetComponentInChildren<AudioSource>().PlayOneShot(talk);
        // This records the strip offset relative to the met girl. For example, x = -7700 with
        // girlIndex 2 gives moveX = -7000, so the next Move starts from there.
        moveX = (int)(mGameObject.transform.localPosition.x + girlIndex * 350);
        // The met girl's card is found by matching visitor ID rather than by position, because
        // recycling changes positions in the list.
        for (int i = 0; i < items.Count; i++)
        {
            if (((PubItem)items[i]).mGirlVisitor.ID == girlIndex)
            {
                selectedIndex = i;
                updateGirl((PubItem)items[selectedIndex]);
                break;
            }
        }
        isMove = false;
        BackInfo.gameObject.SetActive(true);
    }
    void Update()
    {
        if (isMove)
        {
            // While scrolling, a new card is appended once the strip is less than three cards from
            // its end. For example, x = -1050 gives moveItemCount 3, and a card is added if 3 + 3
            // > index.
            if (mGameObject.transform.localPosition.x < -700)
            {
                int moveItemCount = Mathf.Abs((int)mGameObject.transform.localPosition.x / 350);
                if (moveItemCount + 3 > index)
                {
                    addItem(DataCentral.Visitor.Pub.Girls[moveIndex]);
                    // The front card is destroyed for each card added, so the list keeps a fixed
                    // length during the scroll.
                    Destroy(((PubItem)items[0]).gameObject);
                    items.RemoveAt(0);
                    moveIndex++;
                    if (moveIndex >= girlCount)
                    {
                        moveIndex = 0;
                    }
                }
            }
        }
        // Each frame moves the slider one step until moveCount reaches zero; at that point the
        // gift voice and particles play once if a gift caused the run.
        if (moveCount > 0)
        {
            moveCount--;
            index2 = index2 + 1;
            if (moveCount <= 0)
            {
                moveCount = 0;
                if (giftLoved)
                {
                    giftLoved = false;
                    AudioClip talk = Resources.Load("Audio/girl0" + Random.Range(1, 4), typeof(AudioClip)) as AudioClip;
                    GameObject.Find("Panel-Pub(Clone)").GetComponentInChildren<AudioSource>().PlayOneShot(talk);
                    giftParticle.gameObject.SetActive(true);
                    giftParticle.Play();
                }
            }
            girlLove.sliderValue = index2 / 100.0f;
            // The slider wraps to 0 when the counter reaches 100 or more.
            if (girlLove.sliderValue >= 1)
                girlLove.sliderValue = 0;
        }
    }
    /// <summary>
    /// Maps a favor value to a number of slider frames in three bands. For example, 10 gives 66, 30
    /// gives (30 - 15) * 100 / 30 = 50, and 105 gives 100. Values below 5 give 0.
    /// </summary>
    int getHeart(int i)
    {
        int result = 0;
        if (i >= 5 && i <= 15)
        {
            result = i * 100 / 15;
        }
        else if (i > 15 && i <= 45)
        {
            result = (i - 15) * 100 / 30;
        }
        else if (i > 45)
        {
            result = (i - 45) * 100 / 60;
        }
        return result;
    }
    void updateGirl(PubItem item)
    {
        item.setSelect(true);
        GirlInfo.SetActive(true);
        girlName.text = item.mGirlVisitor.Name;
        girlInfo.text = item.mGirlVisitor.Description;
        girlSkill.text = item.mGirlVisitor.buffName;
        girlJobs.text = item.mGirlVisitor.buffInfo;
        // The love slider is hidden on selection; only LoveFlyEnd shows it again.
        girlLove.gameObject.SetActive(false);
        foreach (GameObject go in Gift)
        {
            go.SetActive(true);
        }

    }
    void showGirlBuff()
    {
        // With an active girl buff, the sprite takes its name from her ID + 1 and the label shows
        // the remaining guardTime, turning red at 30 seconds or less.
        if (DataCentral.Visitor.Pub.CurrentGirl != null)
        {
            mBuffFly.SetActive(true);
            mBuffFly.GetComponentInChildren<UISprite>().spriteName = "buff_girl_" + (DataCentral.Visitor.Pub.CurrentGirl.ID + 1);
            int buffCount = (int)DataCentral.Visitor.Pub.CurrentGirl.guardTime;
            UILabel label = mBuffFly.GetComponentInChildren<UILabel>();
            label.text = Second2Time(buffCount);
            if ( buffCount <= 30)
            {
                label.color = Color.red;
            }
            else
            {
                label.color = Color.white;
            }
        }
        else
        {
            mBuffFly.SetActive(false);
        }
    }
    /// <summary>
    /// Formats seconds as hours:mm:ss without padding the hour, so 3725 gives "1:02:05"; zero gives
    /// an empty string.
    /// </summary>
    string Second2Time(int second)
    {
        if (second == 0)
        {
            return string.Empty;
        }
        else
        {
            int hour = second / 3600;
            int min = (second - (hour * 3600)) / 60;
            int sec = second - (hour * 3600) - (min * 60);
            string minStr;
            if (min < 10)
            {
                minStr = "0" + min;
            }
            else
            {
                minStr = min.ToString();
            }
            string split = ":";
            string secStr;
            if (sec < 10)
            {
                secStr = "0" + sec;
            }
            else
            {
                secStr = sec.ToString();
            }
            return hour + split + minStr + split + secStr;
        }
    }
    void LoveFly(int i)
    {
        mLoveFly.SetActive(true);
        // The heart starts above the chosen gift button, at x = 87, 287 or 487 for ids 0, 1 and 2,
        // and flies to (206, 21).
        mLoveFly.transform.localPosition = new Vector3(487 - (2 - i) * 200, -338, 0);
        iTween.MoveTo(mLoveFly,
                iTween.Hash("position", new Vector3(206, 21, 0),
                            "time", 1f,
                            "easeType", mFlyEaseType,
                            "islocal", true,
                            "oncomplete", "LoveFlyEnd",
                            "oncompletetarget", gameObject
                            ));
    }
    void LoveFlyEnd()
    {
        // The flag tells Update to play the voice and particles when the slider run ends.
        giftLoved = true;
        mLoveFly.SetActive(false);
        updateGirl((PubItem)items[selectedIndex]);
        girlLove.gameObject.SetActive(true);
        // The slider run length comes from the selected girl's Favor through getHeart, so the
        // meter animates after each gift.
        moveCount = getHeart(((PubItem)items[selectedIndex]).mGirlVisitor.Favor);
        foreach (GameObject go in Gift)
        {
            go.SetActive(false);
        }
        setTutorial(3);
    }
    void BuffFly()
    {
        mBuffFly.transform.localPosition = new Vector3(-511, -383, -50);
        iTween.MoveTo(mBuffFly,
                iTween.Hash("position", new Vector3(-46, -193, -50),
                            "time", 1f,
                            "easeType", mFlyEaseType,
                            "islocal", true,
                            "oncomplete", "BuffFlyEnd",
                            "oncompletetarget", gameObject
                            ));
    }
    void BuffFlyEnd()
    {
		setTutorial(3);
    }
	void setTutorial(int step)
	{
		// Nothing happens unless the stored tutorial step equals the requested step. Step 3 also
		// clears isTutorial, so later actions go through payment.
		if (DataCentral.Visitor.Items.TutorialStep != step)
			return;
		isTutorial = true;
		switch (step)
		{
			case 1:
				backButton.GetComponent<BoxCollider>().enabled = false;
				break;
			case 2:
				Gift[0].GetComponentInChildren<BoxCollider>().enabled = true;
				Gift[1].GetComponentInChildren<BoxCollider>().enabled = false;
				Gift[2].GetComponentInChildren<BoxCollider>().enabled = false;
				Chance.GetComponentInChildren<BoxCollider>().enabled = false;
				break;
			case 3:
				isTutorial = false;
				backButton.GetComponent<BoxCollider>().enabled = true;
				Chance.GetComponentInChildren<BoxCollider>().enabled = true;
				break;
		}
        // Any existing tutorial overlay is replaced with a fresh instance parented under
        // mBuffEffect.
        GameObject tutorial = GameObject.Find("Tutorial_Pub(Clone)");
        if (tutorial != null)
        {
            Destroy(tutorial);
        }
        GameObject prefab = (GameObject)Resources.Load("Game/Tutorial_Pub", typeof(GameObject));
        GameObject go = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);
        go.transform.parent = mBuffEffect.transform;
        go.transform.localPosition = new Vector3(0f, 0f, -130f);
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
	}
    #region ALVOZO
    void OnEnable()
    {
        // The payment message is handled only while this object is enabled.
        Messenger.AddListener("ALVOZOUpdate", alvozoUpdate);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("ALVOZOUpdate", alvozoUpdate);
        if (Camera.main != null && Camera.main.audio != null)
            Camera.main.audio.Play();
    }
    void alvozoUpdate()
    {
        // The success flag is cleared before processing so one payment triggers the follow-up
        // action only once.
        if (!PublicStaticManage.isPaySucceeded)
        {
            return;
        }
        PublicStaticManage.isPaySucceeded = false;
        QualityManager.CFDebug("alvozo Update!!!" + PublicStaticManage.PayPrice);
        // Payments that this screen did not start are ignored after the flag is cleared.
        if (waitingPay)
        {
            waitingPay = false;
        }
        else
        {
            return;
        }
        // IsGift, set by offerGift or meet, decides which action the payment completes; both calls
        // pass true as their first argument.
        if (PublicStaticManage.IsGift)
        {

            // giftIndex and selectedIndex are read now, when payment completes, not when the gift
            // button was pressed.
            DataCentral.Visitor.Pub.SendGift(true, ((PubItem)items[selectedIndex]).mGirlVisitor.Gifts[giftIndex].ID, (ok,b)=>
            {
				if(ok == EventResultID.Success)
				{
					isTutorial = false;
					LoveFly(giftIndex);
				}
				else if(ok == EventResultID.CoinNotEnough)
				{
					AlertManager.Instance.NeedDiamond();
				}
				else
				{
					AlertManager.Instance.InitContent(DataCentral.EventResult.MSGS[(int)ok]);
				}
            });
        }
        else
        {
            DataCentral.Visitor.Pub.RandomMeet(true,(ok,vistor)=>
            {
				if(ok == EventResultID.Success)
				{
					isTutorial = false;
					BackInfo.gameObject.SetActive(false);
					MeetInfo.gameObject.SetActive(false);
					isMove = true;
					girlIndex = vistor.ID;
					foreach (PubItem item in items)
					{
						item.setSelect(false);
					}
					foreach (GameObject go in Gift)
					{
						go.SetActive(false);
					}
					GirlInfo.SetActive(false);
					index2 = 0;
					moveCount = 0;
					Move();
				}
				else if(ok == EventResultID.CoinNotEnough)
				{
					AlertManager.Instance.NeedDiamond();
				}
				else
				{
					AlertManager.Instance.InitContent(DataCentral.EventResult.MSGS[(int)ok]);
				}
            });
        }
        PublicStaticManage.savePayData();//保存数据写在这里，是因为要确保充值成功
    }
    #endregion
}
