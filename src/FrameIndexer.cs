/*
 * Builds UI frames on demand from prefabs under Resources/Frame, places them under mFrameParents,
 * and hands them out through properties or by name. Most frame properties cache their frame and
 * subscribe a handler to its FrameAppearFinishedHandler. The handler destroys the instantiated
 * object and clears the cache, so the next access rebuilds the frame. The shop, level-up and
 * charge frames share a single shop prefab instance, and each picks a different first panel. Start
 * subscribes to game-over and game-win so that each pushes the lose or win frame onto
 * FrameDirector.
 */
using UnityEngine;

public class FrameIndexer : MonoBehaviour
{
    /// <summary>
    /// Instantiated frame roots, indexed like mNames. The array is created in Start, so
    /// GeneratorFrame needs Start to have run first.
    /// </summary>
    private GameObject[] mGameObject;
    /// <summary>
    /// Prefab names for GeneratorFrame indexes 0 to 7.
    /// </summary>
    private string[] mNames = new string[] { "Anchor-Settings", "PanelWin", "PanelLose", "Anchor-Quest", "Anchor-Info", "Anchor-Hero", "Panel-Pub", "Panel-PubHelp" };
    /// <summary>
    /// Frame names by slot. Slots 0 to 3 pair with mNames 0 to 3, slots 4 to 6 belong to the three
    /// shop states, and slots 7 to 10 pair with mNames 4 to 7.
    /// </summary>
    private string[] mFrameNames = new string[] { "settingFrame", "winFrame", "loseFrame", "accomplishmentFrame", "shopFrame", "levelUpFrame", "chargeFrame", "infoFrame", "heroFrame", "pubFrame", "pubHelpFrame" };
    /// <summary>
    /// One instance shared by the shop, level-up and charge frames. It is created on first need and
    /// destroyed by OnShopDisappearOver.
    /// </summary>
    private GameObject mShopGameObject;
    private static FrameIndexer mInstance;
    private UINormalFrame mSettingFrame;
    private UINormalFrame mShopFrame;
    private UINormalFrame mLevelUpFrame;
    private UINormalFrame mChargeFrame;
    private UINormalFrame mAccomplishFrame;
    private UINormalFrame mWinFrame;
    private UINormalFrame mLoseFrame;
    private UINormalFrame mQuestFrame;
    private UINormalFrame mInfoFrame;
    private UINormalFrame mHeroFrame;
    private UINormalFrame mPubFrame;
    private UINormalFrame mPubHelpFrame;
    public Transform mFrameParents;
    /// <summary>
    /// The object the alvozo001 button removes (set in the scene).
    /// </summary>
    public Transform misGun;
    private TabController tabController;
    private UIPanel sharePanel;

    /// <summary>
    /// Loads prefab mNames[aIndex], parents it under mFrameParents and deactivates every UIPanel
    /// inside it. It then wraps those panels in a frame that plays both appear and disappear. Each
    /// call overwrites mGameObject[aIndex] with the new instance.
    /// </summary>
    private UINormalFrame GeneratorFrame(int aIndex)
    {
        GameObject original = Resources.Load("Frame/" + this.mNames[aIndex], typeof(GameObject)) as GameObject;
        this.mGameObject[aIndex] = Object.Instantiate(original, Vector3.zero, Quaternion.identity) as GameObject;
        // Local position, scale and rotation are reset after parenting, because assigning
        // transform.parent keeps the world pose instead of the local one.
        this.mGameObject[aIndex].transform.parent = this.mFrameParents;
        this.mGameObject[aIndex].transform.localPosition = Vector3.zero;
        this.mGameObject[aIndex].transform.localScale = Vector3.one;
        this.mGameObject[aIndex].transform.localRotation = Quaternion.identity;
        UIPanel[] componentsInChildren = this.mGameObject[aIndex].GetComponentsInChildren<UIPanel>();
        foreach (UIPanel panel in componentsInChildren)
        {
            panel.gameObject.SetActive(false);
        }
        // Skips the three shop slots in mFrameNames. For example, index 4 maps to slot 7
        // (infoFrame) and index 7 maps to slot 10 (pubHelpFrame).
        if (aIndex >= 4)
        {
            aIndex += 3;
        }
        return new UINormalFrame(componentsInChildren, true, true, this.mFrameNames[aIndex]);
    }

    /// <summary>
    /// State 0 takes Panel-Clip-Shop as the first panel, state 1 takes Panel-LevelUp, and any other
    /// state takes Panel-Clip-Charge. Panel-Top, if found, is the second panel. The instance is
    /// reused when it already exists.
    /// </summary>
    private UINormalFrame GeneratorShopFrame(int state)
    {
        if (this.mShopGameObject == null)
        {
            GameObject original = Resources.Load("Frame/Anchor-Shop-SMS", typeof(GameObject)) as GameObject;
            this.mShopGameObject = Object.Instantiate(original, Vector3.zero, Quaternion.identity) as GameObject;
            this.mShopGameObject.transform.parent = this.mFrameParents;
            this.mShopGameObject.transform.localPosition = new Vector3(1f, 1f, -150f);
            this.mShopGameObject.transform.localScale = Vector3.one;
            this.mShopGameObject.transform.localRotation = Quaternion.identity;
        }
        // Exactly two slots. A slot stays null when no panel with the wanted name exists.
        UIPanel[] panelArray = new UIPanel[2];
        UIPanel[] componentsInChildren = this.mShopGameObject.GetComponentsInChildren<UIPanel>();
        if (state == 0)
        {
            foreach (UIPanel panel in componentsInChildren)
            {
                if (panel.gameObject.name == "Panel-Clip-Shop")
                {
                    panelArray[0] = panel;
                    break;
                }
            }
        }
        else if (state == 1)
        {
            foreach (UIPanel panel2 in componentsInChildren)
            {
                if (panel2.gameObject.name == "Panel-LevelUp")
                {
                    panelArray[0] = panel2;
                    break;
                }
            }
        }
        else
        {
            foreach (UIPanel panel3 in componentsInChildren)
            {
                if (panel3.gameObject.name == "Panel-Clip-Charge")
                {
                    panelArray[0] = panel3;
                    break;
                }
            }
        }
        // Every panel of the shop instance is deactivated here, including panels not placed in the
        // frame.
        foreach (UIPanel panel4 in componentsInChildren)
        {
            if (panel4.gameObject.name == "Panel-Top")
            {
                panelArray[1] = panel4;
                // States 0 and 1 swap tab indexes: the shop opens tab 1, level-up opens tab 0, and
                // state 2 keeps tab 2.
                int num = state;
                if (state == 0)
                {
                    num = 1;
                }
                if (state == 1)
                {
                    num = 0;
                }
                panelArray[1].GetComponentInChildren<TabController>().tabIndex = num;
            }
            panel4.gameObject.SetActive(false);
        }
        // Schedules a call to a method named Check on this component after 0.5 seconds.
        base.Invoke("Check", 0.5f);
        // The name slot is 4 + state: 4 gives shopFrame, 5 gives levelUpFrame and 6 gives
        // chargeFrame.
        return new UINormalFrame(panelArray, true, true, this.mFrameNames[4 + state]);
    }

    /// <summary>
    /// FrameDirector.ActiveFrame calls this to rebuild a frame by name. Each match goes through its
    /// lazy property, so a frame whose cache was cleared is created again. An unknown name,
    /// including hud, returns null.
    /// </summary>
    public UINormalFrame GetFrameByName(string aName)
    {
        if (aName.CompareTo(this.mFrameNames[0]) == 0)
        {
            return this.SettingFrame;
        }
        if (aName.CompareTo(this.mFrameNames[1]) == 0)
        {
            return this.WinFrame;
        }
        if (aName.CompareTo(this.mFrameNames[2]) == 0)
        {
            return this.LoseFrame;
        }
        if (aName.CompareTo(this.mFrameNames[3]) == 0)
        {
            return this.QuestFrame;
        }
        if (aName.CompareTo(this.mFrameNames[4]) == 0)
        {
            return this.ShopFrame;
        }
        if (aName.CompareTo(this.mFrameNames[5]) == 0)
        {
            return this.LevelUpFrame;
        }
        if (aName.CompareTo(this.mFrameNames[6]) == 0)
        {
            return this.ChargeFrame;
        }
        if (aName.CompareTo(this.mFrameNames[7]) == 0)
        {
            return this.InfoFrame;
        }
        if (aName.CompareTo(this.mFrameNames[8]) == 0)
        {
            return this.HeroFrame;
        }
        if (aName.CompareTo(this.mFrameNames[9]) == 0)
        {
            return this.PubFrame;
        }
        if (aName.CompareTo(this.mFrameNames[10]) == 0)
        {
            return this.PubHelpFrame;
        }
        return null;
    }

    /// <summary>
    /// Runs when the hero frame raises FrameAppearFinishedHandler. It destroys the hero instance,
    /// unsubscribes itself, and clears the cache so HeroFrame builds a new one next time.
    /// </summary>
    private void OnHeroDisappearOver()
    {
        Object.Destroy(this.mGameObject[5]);
        this.mHeroFrame.FrameAppearFinishedHandler -= new FrameFinishedHandler(this.OnHeroDisappearOver);
        this.mHeroFrame = null;
    }

    /// <summary>
    /// Same teardown for the info frame and its instance in mGameObject[4].
    /// </summary>
    private void OnInfoDisappearOver()
    {
        Object.Destroy(this.mGameObject[4]);
        this.mInfoFrame.FrameAppearFinishedHandler -= new FrameFinishedHandler(this.OnInfoDisappearOver);
        this.mInfoFrame = null;
    }

    /// <summary>
    /// Like the win handler, it first calls GameWinManager.destroyClearingDiscount(false) and then
    /// tears down the lose instance in mGameObject[2].
    /// </summary>
    private void OnLoseDisappearOver()
    {
        GameWinManager.destroyClearingDiscount(false);
        Object.Destroy(this.mGameObject[2]);
        this.mLoseFrame.FrameAppearFinishedHandler -= new FrameFinishedHandler(this.OnLoseDisappearOver);
        this.mLoseFrame = null;
    }

    /// <summary>
    /// Same teardown for the pub frame and its instance in mGameObject[6].
    /// </summary>
    private void OnPubDisappearOver()
    {
        Object.Destroy(this.mGameObject[6]);
        this.mPubFrame.FrameAppearFinishedHandler -= new FrameFinishedHandler(this.OnPubDisappearOver);
        this.mPubFrame = null;
    }

    private void OnPubHelpDisappearOver()
    {
        Object.Destroy(this.mGameObject[7]);
        this.mPubHelpFrame.FrameAppearFinishedHandler -= new FrameFinishedHandler(this.OnPubHelpDisappearOver);
        this.mPubHelpFrame = null;
    }

    /// <summary>
    /// Same teardown for the quest frame and its instance in mGameObject[3].
    /// </summary>
    private void OnQuestDisappearOver()
    {
        Object.Destroy(this.mGameObject[3]);
        this.mQuestFrame.FrameAppearFinishedHandler -= new FrameFinishedHandler(this.OnQuestDisappearOver);
        this.mQuestFrame = null;
    }

    /// <summary>
    /// Same teardown for the setting frame and its instance in mGameObject[0].
    /// </summary>
    private void OnSettingDisappearOver()
    {
        Object.Destroy(this.mGameObject[0]);
        this.mSettingFrame.FrameAppearFinishedHandler -= new FrameFinishedHandler(this.OnSettingDisappearOver);
        this.mSettingFrame = null;
    }

    /// <summary>
    /// Destroys the shared shop instance and clears all three frames built on it, so finishing any
    /// one of them makes the other two rebuild. It does not unsubscribe itself.
    /// </summary>
    private void OnShopDisappearOver()
    {
        Object.Destroy(this.mShopGameObject);
        this.mShopFrame = null;
        this.mChargeFrame = null;
        this.mLevelUpFrame = null;
    }

    /// <summary>
    /// Tears down the discount display, then the win instance in mGameObject[1], and clears its
    /// cache.
    /// </summary>
    private void OnWinDisappearOver()
    {
        GameWinManager.destroyClearingDiscount(false);
        Object.Destroy(this.mGameObject[1]);
        this.mWinFrame.FrameAppearFinishedHandler -= new FrameFinishedHandler(this.OnWinDisappearOver);
        this.mWinFrame = null;
    }

    private void Start()
    {
        // Sized to mNames, so every GeneratorFrame index from 0 to 7 has a slot.
        this.mGameObject = new GameObject[this.mNames.Length];
        DataCentral.Visitor.on(DataCentral.VisitEvent.GameOver, delegate (SimpleJson.JsonObject _) {
            FrameDirector.Instance.PushFrame(this.LoseFrame);
        });
        DataCentral.Visitor.on(DataCentral.VisitEvent.GameWin, delegate (SimpleJson.JsonObject _) {
            // The win path also hides the joystick before the win frame is pushed.
            PublicStaticManage.setJoystickShow(false);
            FrameDirector.Instance.PushFrame(this.WinFrame);
        });
    }

    public TabController Tab
    {
        get
        {
            // Reads the first TabController under the shop instance, so a shop-based frame must
            // have been built first.
            return this.mShopGameObject.GetComponentInChildren<TabController>();
        }
    }

    public UIPanel SharePanel
    {
        get
        {
            // Built once from Frame/Panel-Share and cached as the first UIPanel under it. No
            // handler here destroys it.
            if (this.sharePanel == null)
            {
                GameObject original = Resources.Load("Frame/Panel-Share", typeof(GameObject)) as GameObject;
                GameObject obj3 = Object.Instantiate(original, Vector3.zero, Quaternion.identity) as GameObject;
                obj3.transform.parent = this.mFrameParents;
                obj3.transform.localPosition = new Vector3(0f, 0f, -150f);
                obj3.transform.localScale = Vector3.one;
                obj3.transform.localRotation = Quaternion.identity;
                this.sharePanel = obj3.GetComponentInChildren<UIPanel>();
            }
            return this.sharePanel;
        }
    }

    public UINormalFrame SettingFrame
    {
        get
        {
            if (this.mSettingFrame == null)
            {
                this.mSettingFrame = this.GeneratorFrame(0);
                this.mSettingFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnSettingDisappearOver);
            }
            return this.mSettingFrame;
        }
    }

    public UINormalFrame ShopFrame
    {
        get
        {
            // Shop state 0. Its handler is shared with the level-up and charge frames.
            if (this.mShopFrame == null)
            {
                this.mShopFrame = this.GeneratorShopFrame(0);
                this.mShopFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnShopDisappearOver);
            }
            return this.mShopFrame;
        }
    }

    public UINormalFrame LevelUpFrame
    {
        get
        {
            if (this.mLevelUpFrame == null)
            {
                // The mIsShowSMS flag is used once. When it is set, it is cleared and the level-up
                // frame is built in charge state 2 instead of level-up state 1.
                if (PublicStaticManage.mIsShowSMS)
                {
                    PublicStaticManage.mIsShowSMS = false;
                    this.mLevelUpFrame = this.GeneratorShopFrame(2);
                }
                else
                {
                    this.mLevelUpFrame = this.GeneratorShopFrame(1);
                }
                this.mLevelUpFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnShopDisappearOver);
            }
            return this.mLevelUpFrame;
        }
    }

    public UINormalFrame ChargeFrame
    {
        get
        {
            if (this.mChargeFrame == null)
            {
                // Charge state 2 on the shared shop instance.
                this.mChargeFrame = this.GeneratorShopFrame(2);
                this.mChargeFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnShopDisappearOver);
            }
            return this.mChargeFrame;
        }
    }

    public UINormalFrame WinFrame
    {
        get
        {
            if (this.mWinFrame == null)
            {
                this.mWinFrame = this.GeneratorFrame(1);
                this.mWinFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnWinDisappearOver);
            }
            return this.mWinFrame;
        }
    }

    public UINormalFrame LoseFrame
    {
        get
        {
            if (this.mLoseFrame == null)
            {
                this.mLoseFrame = this.GeneratorFrame(2);
                this.mLoseFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnLoseDisappearOver);
            }
            return this.mLoseFrame;
        }
    }

    public UINormalFrame QuestFrame
    {
        get
        {
            if (this.mQuestFrame == null)
            {
                this.mQuestFrame = this.GeneratorFrame(3);
                this.mQuestFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnQuestDisappearOver);
            }
            return this.mQuestFrame;
        }
    }

    public static FrameIndexer Instance
    {
        get
        {
            // The object is found by its scene name -FrameIndexer and cached. Nothing here resets
            // the cache.
            if (mInstance == null)
            {
                mInstance = GameObject.Find("-FrameIndexer").GetComponent<FrameIndexer>();
            }
            return mInstance;
        }
    }

    public UINormalFrame InfoFrame
    {
        get
        {
            if (this.mInfoFrame == null)
            {
                this.mInfoFrame = this.GeneratorFrame(4);
                this.mInfoFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnInfoDisappearOver);
            }
            return this.mInfoFrame;
        }
    }

    public UINormalFrame HeroFrame
    {
        get
        {
            if (this.mHeroFrame == null)
            {
                this.mHeroFrame = this.GeneratorFrame(5);
                this.mHeroFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnHeroDisappearOver);
            }
            return this.mHeroFrame;
        }
    }

    public UINormalFrame PubFrame
    {
        get
        {
            if (this.mPubFrame == null)
            {
                this.mPubFrame = this.GeneratorFrame(6);
                this.mPubFrame.FrameAppearFinishedHandler += new FrameFinishedHandler(this.OnPubDisappearOver);
            }
            return this.mPubFrame;
        }
    }

    public UINormalFrame PubHelpFrame
    {
        get
        {
            // No handler is subscribed here, so this frame and mGameObject[7] stay cached after
            // use.
            if (this.mPubHelpFrame == null)
            {
                this.mPubHelpFrame = this.GeneratorFrame(7);
            }
            return this.mPubHelpFrame;
        }
    }
}
