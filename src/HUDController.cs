/*
 * Keeps the in-game HUD in step with game state and turns HUD taps and keys into game messages.
 * Handlers registered on DataCentral.Visitor in Start write labels, the ammo bar and target values
 * such as hpWill and m_BloodTimerCount. Update then eases the HP bar, fades the red overlay,
 * refreshes the round label and reads the keyboard, but only while the stage status is Running.
 * Button handlers send "HUD button click" and "HUD button release" messages and use items through
 * PlayerModel.UseItem. When a bomb or med kit is out of stock, a purchase is started and then
 * finished later by the "ALVOZOUpdate" listener, linked through isClickStart.
 */
using UnityEngine;
using System.Collections;
using DataCentral;
using SimpleJson;

public class HUDController : MonoBehaviour
{
    public GameObject mJoystick;
    /// <summary>
    /// Colliders of the on-screen buttons. The code reads indices 0, 1, 2 and 7, so the array needs
    /// at least eight entries: 0 for the SetBtnEnable shortcut, 2 for the weapon-change flash, and
    /// 1 or 7 for the vehicle flash.
    /// </summary>
    public BoxCollider[] m_Btns;
    /// <summary>
    /// Screen centre in pixels, set once in Start. mScopeCenterWillBeGui adds it to the
    /// centre-based cross position.
    /// </summary>
    public Vector3 m_MidPoint;

    /// <summary>
    /// Index map used by the handlers: 0 gun bullets, 1 shells, 2 bombs, 3 med kits, 4 gold, 5
    /// diamonds, 6 the shell count repeated for the shop. At least seven labels are required.
    /// </summary>
    public UILabel[] m_Labels;
    public UIScrollBar_VAE m_GunAmmoBar;
    public UISprite m_HpFilledSprite;
    private float hp_WilldFilled;           //血条将要达到的值

    public Transform m_ScalePlane;
    /// <summary>
    /// Fade length in seconds for the red overlay. With 2, the alpha falls from 1 to 0 over two
    /// seconds of Running frames.
    /// </summary>
    public float m_BloodTimer = 2f;
    /// <summary>
    /// Holds both the remaining fade and the overlay alpha. OnHPChanged sets it to 1 and
    /// UpdateBloodSpriteAlpha counts it down.
    /// </summary>
    private float m_BloodTimerCount;
    public UISprite m_BloodSprite;

    public UILabel m_StageLabel;
    public UILabel m_RoundLable;
    public GameObject m_AttackShipLable;

    /// <summary>
    /// Bomb button cooldown in seconds. It is set to 2 after a bomb tap and counts down in Update
    /// only while the stage is Running.
    /// </summary>
    private float m_BtnTimeLimit;
    /// <summary>
    /// Target fill fraction HP/MaxHP, written by the HP handler and InitLables and read each frame
    /// by UpdatePlayerHp.
    /// </summary>
    private float hpWill;                      //血量将要变到的值
    public UISprite m_HighlightSprite;
    public GameObject m_ChangeBullet;
    public TweenAlpha mHurtTweenAlpha;
    public CrossController mCrossController;

    /// <summary>
    /// changeWeaponFlag arms the weapon-change flash. lastShowChangeWapons holds the rush in which
    /// it last fired, or -1 once every enemy is gone. showCount counts the spawned flashes.
    /// </summary>
    private bool changeWeaponFlag;
    private int lastShowChangeWapons = -1;
    private int showCount;
    private GameObject _currentBtn;


    /// <summary>
    /// Only this class can assign it, and it only ever assigns itself. Awake always overwrites it,
    /// while OnEnable fills it only when it is null.
    /// </summary>
    public static HUDController Instance
    {
        get;
        private set;
    }

    public bool reset { get { return _reset; } set { _reset = value; } }

    private bool _reset = false;

    public Quaternion rotationZ { get { return _rotationZ; } set { _rotationZ = value; } }

    private Quaternion _rotationZ = Quaternion.identity;

    public bool bIsMoving;

    /// <summary>
    /// The help prefab is spawned under the GUI root once per raised flag. The flag is cleared
    /// first, so later HUDs skip it.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        rotationZ = Quaternion.identity;

        if (PublicStaticManage.IsShowJoystickHelp)
        {
            PublicStaticManage.IsShowJoystickHelp = false;
            GameObject go = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("Game/MUCHHelp") as GameObject);
            go.SetActive(true);
        }
    }

    /// <summary>
    /// Paired with the RemoveListener in OnDisable, so each enabled period holds one registration
    /// of alvozoUpdate.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener("ALVOZOUpdate", alvozoUpdate);

        if (Instance == null)
            Instance = this;
    }


    /// <summary>
    /// Live enemy count, raised on EnemyCreated and lowered on EnemyDied. It drives the
    /// weapon-change flash.
    /// </summary>
    int currentEnemyQty = 0;
    void Start()
    {
        // Screen size is read once here, so the midpoint and the overlay scale follow the
        // resolution at Start.
        m_MidPoint = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
        m_BloodSprite.alpha = 0;
        Vector3 scale = new Vector3(Screen.width, Screen.height, 1);
        m_BloodSprite.transform.localScale = scale;

        // These handlers are where the HUD gets its data. Each one unboxes ints from the event, so
        // the events must carry boxed ints under the keys read.
        DataCentral.Visitor.on(VisitEvent.HPChanged, OnHPChanged);
        DataCentral.Visitor.on(VisitEvent.BulletQtyChanged, OnBulletQtyChanged);
        DataCentral.Visitor.on(VisitEvent.ItemQtyChanged, OnItemQtyChanged);
        DataCentral.Visitor.on(VisitEvent.ReloadStart, OnReloadStart);
        InitLables();
        currentEnemyQty = 0;
        DataCentral.Visitor.on(VisitEvent.EnemyCreated, (JsonObject ev) =>
            {
                currentEnemyQty++;
                Debug.Log("DataCentral.Visitor.StageManager.EnemyManager.MaxQty = "
                    + DataCentral.Visitor.stageData.EnemyManager.MaxQty);
                // Integer percentage, truncated. With MaxQty 10, eight live enemies give 80, which
                // is over 70, so the flash fires. Seven give exactly 70, which is not over, so the
                // else branch can rearm.
                if (currentEnemyQty * 100 / DataCentral.Visitor.stageData.EnemyManager.MaxQty > 70)
                {
                    // Flashes button 2 at most once per rush: the flag is cleared and the rush
                    // recorded. The else branch rearms only when the current rush differs from the
                    // recorded one.
                    if (changeWeaponFlag)
                    {
                        changeWeaponFlag = false;
                        lastShowChangeWapons = DataCentral.Visitor.StageInfo.CurrentRush;
                        addHUDButtonFlash(m_Btns [2].gameObject);
                    }
                } else
                {
                    if (lastShowChangeWapons != DataCentral.Visitor.StageInfo.CurrentRush)
                    {
                        changeWeaponFlag = true;
                    }
                }
                object currentEnemyIndex, currentHostIndex;
                // Both keys must be present before the enemy is looked up. enemyindex is unboxed
                // as an int.
                if (ev.TryGetValue("enemyindex", out currentEnemyIndex) && ev.TryGetValue("hostIndex", out currentHostIndex))
                {
                    EnemyModel em = DataCentral.Visitor.stageData.EnemyManager.GetEnemy((int)currentEnemyIndex);
                    // Vehicle and ship enemies point the player at button 7 in joystick mode, or
                    // at button 1 otherwise.
                    if (em.Type == DataCentral.EnemyType.LandingBoat
                        || em.Type == DataCentral.EnemyType.Cruiser
                        || em.Type == DataCentral.EnemyType.APC
                        || em.Type == DataCentral.EnemyType.Tank
                        || em.Type == DataCentral.EnemyType.LightTank
                        || em.Type == DataCentral.EnemyType.MediumTank
                        || em.Type == DataCentral.EnemyType.HeavyTank)
                    {
                        if (PublicStaticManage.useJoystickAndroid)
                        {
                            addHUDButtonFlash(m_Btns [7].gameObject);
                        } else
                        {
                            addHUDButtonFlash(m_Btns [1].gameObject);
                        }
                    }
                }

            });
        DataCentral.Visitor.on(VisitEvent.EnemyDied, (JsonObject ev) =>
            {
                // At zero or below, the recorded rush is cleared, so the flash can fire again in
                // the same rush.
                currentEnemyQty--;
                if (currentEnemyQty <= 0)
                {
                    lastShowChangeWapons = -1;
                }
            });
    }

    void InitLables()
    {
        // Label indices here match the map on m_Labels. Shells fill both 1 and 6.
        m_Labels [0].text = DataCentral.Visitor.PlayerModel.GetWeapon(0).bulletQty.ToString();
        m_Labels [1].text = DataCentral.Visitor.Items.Shell.ToString();
        m_Labels [2].text = DataCentral.Visitor.Items.Bomb.ToString();
        m_Labels [5].text = DataCentral.Visitor.Items.Diamond.ToString();
        m_Labels [4].text = DataCentral.Visitor.Items.Gold.ToString();
        m_Labels [3].text = DataCentral.Visitor.Items.MedKit.ToString();

        m_Labels [6].text = DataCentral.Visitor.Items.Shell.ToString();

        // The bar starts full while hpWill is set to the real fraction. If HP is below max, the
        // next Running frame finds fill 1 not below the target and snaps it down to hpWill.
        m_GunAmmoBar.mScroll = 1;
        m_HpFilledSprite.fillAmount = 1;
        hpWill = (float)DataCentral.Visitor.PlayerModel.HP / DataCentral.Visitor.PlayerModel.MaxHP;
        SetStageLable();
        // Stops any low-HP tween left over from an earlier round.
        PlayHpSmallAnimation(false);
    }

    /// <summary>
    /// Compares the new and old HP from the event. A drop starts either the red fade or the low-HP
    /// tween, and a rise shows the highlight that UpdatePlayerHp slides along the bar.
    /// </summary>
    void OnHPChanged(JsonObject ev)
    {
        object value, old;
        if (ev.TryGetValue("value", out value)
            && ev.TryGetValue("oldvalue", out old))
        {
            int eventmsg = (int)value;
            int oldvalue = (int)old;
            if (eventmsg < oldvalue)
            {                                                                    //受到伤害
                // The threshold is 20% of MaxHP: with MaxHP 100, damage that leaves more than
                // 20 HP restarts the red overlay fade, and damage leaving 20 or less starts the
                // low-HP tween instead.
                if (eventmsg > DataCentral.Visitor.PlayerModel.MaxHP * 0.2f)
                {
                    m_BloodTimerCount = 1f;
                }
                else
                {
                    PlayHpSmallAnimation(true);
                }
            }
            else if (eventmsg > oldvalue)
            {
                m_HighlightSprite.gameObject.SetActive(true);
            }
            // Any result above 20% of MaxHP, heal or hit, stops the low-HP tween. With MaxHP 100,
            // healing from 15 to 40 turns it off.
            if (eventmsg > DataCentral.Visitor.PlayerModel.MaxHP * 0.2f)
            {
                PlayHpSmallAnimation(false);
            }
            // Reads HP from the model rather than the event value, so the bar follows the model.
            hpWill = (float)DataCentral.Visitor.PlayerModel.HP / DataCentral.Visitor.PlayerModel.MaxHP;
            // HP stays 0 when nothing revived the hero before his death: pause and offer the paid relive.
            if (eventmsg == 0 && oldvalue == 0 && GameObject.Find("Tutorial_Pub(Clone)") == null)
            {
                GameManager.GamePause();
                // The current tutorial step is captured here, before ShowRelive overwrites it, so
                // it can be restored.
                StartCoroutine(ShowRelive(DataCentral.Visitor.Items.TutorialStep));
            }
        }
    }

    /// <summary>
    /// Opens the tutorial prompt at its relive page (step 8), and gives the player's step back once the
    /// prompt has read it.
    /// </summary>
    IEnumerator ShowRelive(int tutorialStep)
    {
        DataCentral.Visitor.Items.TutorialStep = 8;
        GameWinManager.showTutorial(gameObject);
        yield return null;
        DataCentral.Visitor.Items.TutorialStep = tutorialStep;
    }

    /// <summary>
    /// Updates the gun readout when the count changes. With 15 bullets and capacity 30, the bar
    /// scroll is 0.5.
    /// </summary>
    void OnBulletQtyChanged(JsonObject ev)
    {
        object value, old;
        if (ev.TryGetValue("value", out value)
            && ev.TryGetValue("oldvalue", out old))
        {
            int eventmsg = (int)value;
            int oldvalue = (int)old;
            if (eventmsg != oldvalue)
            {
                m_Labels [0].text = eventmsg.ToString();
                m_GunAmmoBar.mScroll = (float)eventmsg / DataCentral.Visitor.PlayerModel.GetWeapon(0).capacity;
            }
            // Animates the label only on an increase, such as a reload.
            PlayItemChangeAnimaiton(oldvalue, eventmsg, m_Labels [0]);

            // The change-bullet hint shows only when the gun is empty and sound is on. In every
            // other case an active hint is hidden, including an empty gun with sound off.
            if (eventmsg <= 0 && !m_ChangeBullet.activeInHierarchy && SoundManager.instance.isSoundOpen)
                m_ChangeBullet.SetActive(true);
            else if (m_ChangeBullet.activeInHierarchy)
                m_ChangeBullet.SetActive(false);
        }
    }

    /// <summary>
    /// The item type arrives as an int and is cast to ItemType. Med kits and bombs update their
    /// label without animation, and unlisted types are ignored.
    /// </summary>
    void OnItemQtyChanged(JsonObject ev)
    {
        object value, old, type;
        if (ev.TryGetValue("value", out value) && ev.TryGetValue("oldvalue", out old) && ev.TryGetValue("itemtype", out type))
        {
            int eventmsg = (int)value;
            int oldvalue = (int)old;
            int eventtype = (int)type;
            switch ((ItemType)eventtype)
            {
                case ItemType.Shell:
                    m_Labels [1].text = eventmsg.ToString();
                    m_Labels [6].text = eventmsg.ToString();           // 商店里的子弹
                    PlayItemChangeAnimaiton(oldvalue, eventmsg, m_Labels [1]);
                    break;
                case ItemType.MedKits:
                    m_Labels [3].text = eventmsg.ToString();
                    break;
                case ItemType.Money:
                    m_Labels [4].text = eventmsg.ToString();
                    PlayItemChangeAnimaiton(oldvalue, eventmsg, m_Labels [4]);
                    break;
                case ItemType.Bomb:
                    m_Labels [2].text = eventmsg.ToString();
                    break;
                case ItemType.ToneCoin:
                    m_Labels [5].text = eventmsg.ToString();
                    PlayItemChangeAnimaiton(oldvalue, eventmsg, m_Labels [5]);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 添加物品播放动画
    /// </summary>
    /// <param name="oldQty"></param>
    /// <param name="curQty"></param>
    /// <param name="label"></param>
    void PlayItemChangeAnimaiton(int oldQty, int curQty, UILabel label)
    {
        // Needs an increase and a legacy Animation component on the label. Drops never animate.
        if (oldQty < curQty && label.animation != null)
        {
            label.animation.Play();
        }
    }

    void PlayHpSmallAnimation(bool play)
    {
        // Writes enabled only on a change, so repeated calls with the same value leave a running
        // tween alone.
        if (mHurtTweenAlpha.enabled != play)
        {
            mHurtTweenAlpha.enabled = play;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Outside Running, the hint is hidden and nothing else runs: no cooldown countdown, HP
        // easing, fade or keyboard input.
        if (DataCentral.Visitor.StageInfo.Status != GameStatus.Running)
        {
            if (m_ChangeBullet.activeInHierarchy)
                m_ChangeBullet.SetActive(false);
            return;
        }
        if (m_BtnTimeLimit > 0f)
        {
            m_BtnTimeLimit -= Time.deltaTime;
        }
        UpdateBloodSpriteAlpha();
        UpdatePlayerHp();
        UpdateRound();
        CheckFire();
    }

    public static Vector3 HUDScale()
    {
        // Requires Instance to be set, so it is only valid after an HUDController has woken.
        return Instance.m_ScalePlane.localScale;
    }

    /// <summary>
    /// Pauses only when the app goes to the background, the stage is not 0, the game is not already
    /// paused and the HUD panel alone is shown. It then opens the settings frame and pauses.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (!pause)
            return;

        if (DataCentral.Visitor.StageInfo.Stage == 0)
            return;

        //如果当前已经暂停则不作处理，未暂停，所在当前的panel为HUDPanel则暂停，提示。
        if (!CurPause() && CurPanelIsHUD())
        {
            FrameDirector.Instance.PushFrame(FrameIndexer.Instance.SettingFrame);
            GameManager.GamePause();
        }
    }

    public bool CurPanelIsHUD()
    {
        UIPanel[] showedpanels = FrameDirector.Instance.ActiveFrame.GetPanels();
        // True only when the active frame shows exactly one panel and that panel's object is named
        // NewHUDPanel.
        return showedpanels.Length == 1 && showedpanels [0].gameObject.name == "NewHUDPanel";

    }

    public bool CurPause()
    {
        return GameManager.getGamePause();
    }

    void UpdateBloodSpriteAlpha()
    {
        if (m_BloodTimerCount > 0)
        {
            // At 60 fps with m_BloodTimer 2, each frame removes about 0.0083. The last frame can
            // leave a small negative value, which is written to alpha as is.
            m_BloodTimerCount -= Time.deltaTime / m_BloodTimer;
            m_BloodSprite.alpha = m_BloodTimerCount;
        }
    }

    public void OnShoot()
    {
        mCrossController.StartCrossAnimation();
    }

    public Vector3 scopeCenterWillBe
    {
        // The cross controller owns the scope position. This property only forwards reads and
        // writes.
        get { return mCrossController.CrossPos; }
        set { mCrossController.CrossPos = value; }
    }

    public Vector3 mScopeCenterWillBeGui
    {
        get { return scopeCenterWillBe + m_MidPoint; }
    }

    public void SetBtnDisable(int btnid)
    {
        // Disables the UIButton component, unlike SetBtnEnable and SetSignelBtnEnable, which
        // toggle the colliders.
        m_Btns [btnid].gameObject.GetComponent<UIButton>().isEnabled = false;
    }

    /// <summary>
    /// Eases the bar only upward. When the fill is more than 0.01 below the target, it moves by
    /// deltaTime*2 of the gap: fill 0.5, target 1 and deltaTime 0.02 give 0.52. Otherwise,
    /// including any drop, it snaps to the target and hides the highlight.
    /// </summary>
    void UpdatePlayerHp()
    {
        if (m_HpFilledSprite.fillAmount < hpWill - 0.01f)
        {
            // The highlight rides the bar's leading edge, taking 230 local units as the full bar
            // width.
            m_HighlightSprite.transform.localPosition = new Vector3(m_HpFilledSprite.fillAmount * 230, m_HighlightSprite.transform.localPosition.y, 0);
            m_HpFilledSprite.fillAmount = Mathf.Lerp(m_HpFilledSprite.fillAmount, hpWill, Time.deltaTime * 2);
        }
        else
        {                                                                              //lerp值已经趋近目标值时，highlgiht无需再处于活跃状态
            m_HighlightSprite.gameObject.SetActive(false);
            m_HpFilledSprite.fillAmount = hpWill;
        }
    }

    public void OnScrollOver()
    {
        mCrossController.ScrollOver();
    }

    void OnReloadStart(JsonObject ev)
    {
        object index, time;
        if (ev.TryGetValue("weaponindex", out index) && ev.TryGetValue("seconds", out time))
        {
            int weaponindex = (int)index;
            // The "seconds" value must be a boxed float, or the unboxing cast throws.
            float seconds = (float)time;
            mCrossController.PlayReloadAnimation(weaponindex, seconds);
        }
    }


    /// <summary>
    /// Called every Running frame. At the last rush it shows the lblGame0 text. Otherwise it shows
    /// lblGame1 followed by, for example, "3/5".
    /// </summary>
    public void UpdateRound()
    {
        if (DataCentral.Visitor.StageInfo.CurrentRush == DataCentral.Visitor.stageData.EnemyManager.MaxRound)
            m_RoundLable.text = Localization.instance.Get("lblGame0");
        else
            m_RoundLable.text = Localization.instance.Get("lblGame1") + DataCentral.Visitor.StageInfo.CurrentRush + "/" + DataCentral.Visitor.stageData.EnemyManager.MaxRound;
    }

    public void SetAttackShipLable(bool active)
    {
        // A one-time hint. Hiding it writes the PlayerPrefs key, and once that key exists every
        // later call returns at once. Only the key's presence matters, not its value.
        if (PlayerPrefs.HasKey("Attack Lable Already Show"))
            return;

        m_AttackShipLable.SetActive(active);
        if (active)
            m_AttackShipLable.GetComponentInChildren<UILabel>().text = Localization.instance.Get("lblGame4");
        if (!active)
            PlayerPrefs.SetString("Attack Lable Already Show", "ture");
    }

    void AddShop()
    {
        AddShop(FrameIndexer.Instance.ShopFrame);
    }

    public void AddShop(UINormalFrame frame)
    {
        // Every shop opening pushes the frame and pauses the game. The Menu key-up in CheckFire
        // uses the parameterless overload.
        FrameDirector.Instance.PushFrame(frame);
        GameManager.GamePause();
    }

    /// <summary>
    /// 对新手指引发送按钮被HUD按钮被点击的消息。
    /// </summary>
    /// <param name="btnname"></param>
    void MessageToTutorial(HUDBTNNAME btnname)
    {
        // The button name is not read. Any call hides the light tip while the tutorial is needed.
        if (TutorialManager.GetNeedTurorial())
            TutorialManager.Instance.HideLightTip();
    }

    void AddMidForm()
    {
        GameManager.GamePause();
        SetBtnEnable(false);
    }

    void SetStageLable()
    {
        int stage = DataCentral.Visitor.StageInfo.Stage;

        // Stage 0 gets its own label. Other stages show the lblGame3 text followed by the stage
        // number.
        if (stage == 0)
            m_StageLabel.text = Localization.instance.Get("lblGame2");
        else
            m_StageLabel.text = Localization.instance.Get("lblGame3") + DataCentral.Visitor.StageInfo.Stage;
    }

    public void Reset()
    {
        // Restores labels and the HP target, clears the overlay and the bomb cooldown, and
        // restarts the game music.
        InitLables();
        m_BloodSprite.alpha = m_BloodTimerCount = 0;
        SoundManager.instance.PlayMusic(MusicType.Game);
        m_BtnTimeLimit =  0f;
    }

    void OnBtnRelease(GameObject go)
    {
        Messenger.Invoke("HUD button release");
    }

    /// <summary>
    /// 设置屏幕上的按钮，部分代码需要，所以有这个方法
    /// </summary>
    /// <param name="enable"></param>
    public void SetBtnEnable(bool enable)
    {
        // Button 0 stands for all buttons. If it already matches and no tutorial is needed, the
        // loop is skipped. During the tutorial every collider is set each time.
        if (m_Btns[0].enabled == enable && !TutorialManager.GetNeedTurorial())
            return;

        for (int i = 0; i < m_Btns.Length; i++)
        {
            m_Btns[i].enabled = enable;
        }
    }

    public void SetSignelBtnEnable(bool isenable, int signal)
    {
        m_Btns [signal].enabled = isenable;
    }

    public void ChangeCross(int targetindex, bool playanimation)
    {
        // Forwards only the index to the cross controller.
        mCrossController.ChangeCross(targetindex);
    }

    public void SetEmptyOfAmmo()
    {
        // Changes only the display. The weapon's bullet count is left alone until ResumeOfAmmo
        // reads it back.
        m_Labels [0].text = "0";
        m_GunAmmoBar.mScroll = 0;
    }

    public void ResumeOfAmmo()
    {
        IWeapon weapon = DataCentral.Visitor.PlayerModel.GetWeapon(0);
        // Recomputes the bar from weapon 0, for example 10 of 40 gives 0.25.
        m_GunAmmoBar.mScroll = (float)weapon.bulletQty / weapon.capacity;
        m_Labels [0].text = weapon.bulletQty.ToString();
    }

    void OnLevelUpOver()
    {
        MessageToTutorial(HUDBTNNAME.LEVELUP);
    }


    void CheckNum(int num, UILabel lable)
    {
        if (num <= 0)
        {
            lable.text = "购\n买";
            lable.transform.localScale = new Vector3(20, 20, 1.0f);
        }
    }

    /// <summary>
    /// Picks the success or fail click sound.
    /// </summary>
    void PlayHUDBtnClickSound(bool isalive)
    {
        if (isalive)
        {
            SoundManager.instance.PlaySound(SoundType.BtnSuccess);
        }
        else
            SoundManager.instance.PlaySound(SoundType.BtnFail);
    }

    public void OnGunFireClick()
    {
        // Ignored in joystick mode. GunFireClick itself skips this check.
        if (!PublicStaticManage.useJoystickAndroid)
            GunFireClick();
    }

    public void GunFireClick()
    {
        // The click message is sent whether or not there is ammo. Only the sound depends on weapon
        // 0's bullet count.
        Messenger<HUDBTNNAME>.Invoke("HUD button click", HUDBTNNAME.GUNFIRE);
        MessageToTutorial(HUDBTNNAME.GUNFIRE);
        if (DataCentral.Visitor.PlayerModel.GetWeapon(0).bulletQty > 0)
        {
            PlayHUDBtnClickSound(true);
        }
        else
        {
            PlayHUDBtnClickSound(false);
        }

    }

    public void OnCannonFireClick()
    {
        if (!PublicStaticManage.useJoystickAndroid)
            CannonFireClick();
    }

    public void CannonFireClick()
    {
        // Same pattern for weapon 1, but it sends no tutorial message.
        Messenger<HUDBTNNAME>.Invoke("HUD button click", HUDBTNNAME.CANNONFIRE);
        if (DataCentral.Visitor.PlayerModel.GetWeapon(1).bulletQty > 0)
        {
            PlayHUDBtnClickSound(true);
        }
        else
        {
            PlayHUDBtnClickSound(false);
        }
    }

    private void OnScreenBoomClick()
    {
        ScreenBoomClick();
    }

    public void ScreenBoomClick()
    {
        // Taps inside the 2-second cooldown are ignored. The cooldown restarts right after UseItem
        // is called, so it applies even when the bomb use fails.
        if (m_BtnTimeLimit <= 0)
        {
            ClickUseItem(DataCentral.ItemType.Bomb, SoundType.ClickBoom);
            m_BtnTimeLimit = 2f;
        }
    }

    /// <summary>
    /// Results come back through the callback. A "success" key means the item was used; otherwise
    /// "resultid" is unboxed as an int and cast to EventResultID.
    /// </summary>
    void ClickUseItem(DataCentral.ItemType type, SoundType soundtype)
    {
        DataCentral.Visitor.PlayerModel.UseItem(type, (ev) =>
            {
                object result;
                if (ev.TryGetValue("success", out result))
                {
                    if (type == DataCentral.ItemType.Bomb)
                    {
                        Messenger<HUDBTNNAME>.Invoke("HUD button click", HUDBTNNAME.BOOM);
                        MessageToTutorial(HUDBTNNAME.BOOM);
                    }
                    SoundManager.instance.PlaySound(soundtype);
                    // On success the item's own sound and the success click both play.
                    PlayHUDBtnClickSound(true);
                }
                else if (ev.TryGetValue("resultid", out result))
                {
                    switch ((DataCentral.EventResultID)(int)result)
                    {
                        case DataCentral.EventResultID.ItemNotEnough:
                            PlayHUDBtnClickSound(false);
                            // Bomb and med kit go to a direct purchase and arm isClickStart so
                            // alvozoUpdate can finish it. Shells open the store instead, and any
                            // other item only gets the fail sound.
                            if (type == DataCentral.ItemType.Bomb || type == DataCentral.ItemType.MedKits)
                            {
                                // Must be set before AndroidBuyItem, because alvozoUpdate ignores
                                // payment updates unless it is armed.
                                isClickStart = true;
                                PublicStaticManage.payItemId = PayItemID.Speacial;
                                if (type == DataCentral.ItemType.Bomb)
                                {
                                    PublicStaticManage.specialItemId = SpeacialItemID.Bomb;
                                    PublicStaticManage.buyItemId = 16;
                                }
                                else
                                {
                                    PublicStaticManage.specialItemId = SpeacialItemID.Medikit;
                                    PublicStaticManage.buyItemId = 17;
                                }
                                PublicStaticManage.AndroidBuyItem();
                            }
                            else if (type == DataCentral.ItemType.Shell)
                                AddShop(FrameIndexer.Instance.ShopFrame);
                            // Shell shortages open the shop, which also pauses the game.
                            break;
                        case DataCentral.EventResultID.HPFull:
                            PlayHUDBtnClickSound(false);
                            break;
                        default:
                            break;
                    }

                }

            }
        );
    }

    private void OnMedicalClick()
    {
        MedicalClick();
    }

    public void MedicalClick()
    {
        // The success click plays before the result is known.
        PlayHUDBtnClickSound(true);
        ClickUseItem(DataCentral.ItemType.MedKits, SoundType.PlayerAddHP);
    }

    void OnMidClick()
    {
        OpenSetting();
    }

    public void OpenSetting()
    {
        // Pushes the settings frame and pauses the game before calling Iap.Show91Pause.
        PlayHUDBtnClickSound(true);
        FrameDirector.Instance.PushFrame(FrameIndexer.Instance.SettingFrame);
        GameManager.GamePause();
        Iap.Show91Pause();
    }

    public void OnHUDBtnRelease()
    {
        // In joystick mode this wrapper sends nothing. HUDBtnRelease sends the release
        // unconditionally.
        if (!PublicStaticManage.useJoystickAndroid)
            Messenger.Invoke("HUD button release");
    }

    public void HUDBtnRelease()
    {
        Messenger.Invoke("HUD button release");
    }

    void CheckFire()
    {
        // F sends its click directly. A and S go through the joystick-checking wrappers, and every
        // key-up sends the release through the joystick check.
        if (Input.GetKeyDown(KeyCode.F))
        {
            Messenger<HUDBTNNAME>.Invoke("HUD button click", HUDBTNNAME.KEYCODE_F);
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            OnHUDBtnRelease();
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            OnGunFireClick();

        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            OnHUDBtnRelease();
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            OnCannonFireClick();
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            OnHUDBtnRelease();
        }

        // Key-up on Menu opens the shop frame and pauses the game.
        if (Input.GetKeyUp(KeyCode.Menu))
        {
            AddShop();
        }
    }

    void OnDisable()
    {
        Messenger.RemoveListener("ALVOZOUpdate", alvozoUpdate);
    }

    /// <summary>
    /// Set only by an out-of-stock bomb or med kit tap, and cleared by alvozoUpdate before buying.
    /// </summary>
    bool isClickStart = false;

    /// <summary>
    /// Two gates must both pass: isPaySucceeded, and isClickStart from an out-of-stock bomb or med
    /// kit tap. isClickStart is cleared before buying, so a repeated "ALVOZOUpdate" event does not
    /// buy twice.
    /// </summary>
    void alvozoUpdate()
    {
        if (!PublicStaticManage.isPaySucceeded)
        {
            return;
        }
        QualityManager.CFDebug("HUDController -> alvozo Update!!!");
        if (isClickStart)
        {
            isClickStart = false;
        } else
        {
            return;
        }
        // Only the Speacial pay id leads to a buy here. savePayData runs whenever both gates
        // passed.
        if (PublicStaticManage.payItemId == PayItemID.Speacial)
        {
            DataCentral.Visitor.Items.BuyItem(PublicStaticManage.buyItemId, PaymentMethod.ByCash, -1, (ev) =>
            {
                object result;
                if (ev.TryGetValue("success", out result))
                {
                    // isPaySucceeded is cleared only when the buy succeeds.
                    PublicStaticManage.isPaySucceeded = false;
                    QualityManager.CFDebug("buy seccuss!");
                    // An item id of 0 repeats the bomb use and its 2-second cooldown. Any other
                    // value uses a med kit.
                    if ((int)PublicStaticManage.specialItemId == 0)
                    {
                        ClickUseItem(DataCentral.ItemType.Bomb, SoundType.ClickBoom);
                        m_BtnTimeLimit = 2f;
                    } else
                    {
                        PlayHUDBtnClickSound(true);
                        ClickUseItem(DataCentral.ItemType.MedKits, SoundType.PlayerAddHP);
                    }
                }
            }
            );
        }
        PublicStaticManage.savePayData();


    }

    /// <summary>
    /// Restarts the count and targets the given button, then spawns the first flash right away.
    /// </summary>
    void addHUDButtonFlash(GameObject go)
    {
        _currentBtn = go;
        showCount = 0;
        showHUDButtonFlash();
    }

    /// <summary>
    /// Called again by name through Invoke, so renaming it breaks the chain. Calls 1 to 3 each
    /// spawn a flash 0.6 s apart; call 4 clears the target and ends.
    /// </summary>
    void showHUDButtonFlash()
    {
        showCount++;
        if (showCount < 4)
        {
            GameObject go = NGUITools.AddChild(_currentBtn, Resources.Load("UI/HUDButtonFlash") as GameObject);
            go.SetActive(true);
            Invoke("showHUDButtonFlash", 0.6f);
        } else
        {
            _currentBtn = null;
        }
    }


    // 打开摇杆
    public void showJoystick()
    {
        // Opens the joystick only in joystick mode. closeJoystick hides it in any mode.
        if (PublicStaticManage.useJoystickAndroid)
            mJoystick.SetActive(true);
    }

    // 关闭摇杆
    public void closeJoystick()
    {
        mJoystick.SetActive(false);
    }
}
