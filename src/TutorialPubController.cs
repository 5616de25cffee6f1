/*
 * Each Start shows the page for Items.TutorialStep, rings its target with the light tip and
 * advances the step, and each page handler then hides its page. During the first level,
 * OnNextRound reacts to the round number by pausing, showing further pages and raising the two
 * events for subscribers. Steps 7 and 8 leave the step alone and show the rating or revive prompt
 * instead. Those prompts end through their buttons, Escape, or a paid revive reported by the
 * ALVOZOUpdate message, and each of these ends by destroying this object.
 */
using UnityEngine;
using System.Collections;
using SimpleJson;

/// <summary>
/// One page of the pub and level tutorial per visit, picked by the saved tutorial step (Items.TutorialStep), followed by
/// a rating prompt and a paid revive prompt.
/// </summary>
public class TutorialPubController : MonoBehaviour {
    
    public delegate void EventHandler(TutorialName tutorial);
    public delegate void HUDBtnEventHandler(HUDBTNNAME hb);

    /// <summary>
    /// Raised through CallHUDBtn and CallTutorialBtn, which skip the call when nothing is
    /// subscribed.
    /// </summary>
    public event HUDBtnEventHandler HUDBtnClick;
    public event EventHandler TutorialBtnClick;

    public GameObject m_LightTipPrefab;
    /// <summary>
    /// Indexed by step: pages 0–6 are the pub and level pages opened by Start and by the round
    /// handlers.
    /// </summary>
    public GameObject[] m_TurObjs;
    public GameObject m_BackGround;
    public GameObject m_Evaluation;     // 评分；
    public GameObject m_Relive;
    public UISprite m_rect;
    public UISprite m_girl;
    public UILabel[] mLabels;
    /// <summary>
    /// Seconds between the end of the second round and the bomb prompt in PromptBoomClick.
    /// </summary>
    public float m_UseBoomDelay = 3;

    /// <summary>
    /// Only OnYesRelive sets it and alvozoUpdate clears it.
    /// </summary>
    bool isByDiamond ;

    // Use this for initialization
	void Start ()
    {
        // Hidden first, so only the cases that call SetLightTipPos show the tip.
        m_LightTipPrefab.SetActive(false);
        QualityManager.CFDebug("DataCentral.Visitor.Items.TutorialStep = " + DataCentral.Visitor.Items.TutorialStep);
        switch(DataCentral.Visitor.Items.TutorialStep)
        {
            case 0:
                // Step 0 shows its page without a ring, and the step becomes 1 in the shared Items
                // data.
                m_TurObjs[DataCentral.Visitor.Items.TutorialStep].SetActive(true);
                DataCentral.Visitor.Items.TutorialStep++;
                break;
            case 1:
                SetLightTipPos((int)DataCentral.Visitor.Items.TutorialStep);
                m_TurObjs[DataCentral.Visitor.Items.TutorialStep].SetActive(true);
                // Step 1 advances by two, so the next visit opens at step 3.
                DataCentral.Visitor.Items.TutorialStep+=2;
                
                break;
            case 2:
                SetLightTipPos((int)DataCentral.Visitor.Items.TutorialStep);
                m_TurObjs[DataCentral.Visitor.Items.TutorialStep].SetActive(true);
                DataCentral.Visitor.Items.TutorialStep++;
                break;
            case 3:
                SetLightTipPos((int)DataCentral.Visitor.Items.TutorialStep);
                
                m_TurObjs[DataCentral.Visitor.Items.TutorialStep].SetActive(true);
                DataCentral.Visitor.Items.TutorialStep++;
                break;
            case 4:
                m_TurObjs[DataCentral.Visitor.Items.TutorialStep].SetActive(true);
                DataCentral.Visitor.Items.TutorialStep++;
                break;
            case 5:
                SetLightTipPos((int)DataCentral.Visitor.Items.TutorialStep);
                m_TurObjs[DataCentral.Visitor.Items.TutorialStep].SetActive(true);
                DataCentral.Visitor.Items.TutorialStep++;
                break;
            case 6:
                SetLightTipPos((int)DataCentral.Visitor.Items.TutorialStep);
                m_TurObjs[DataCentral.Visitor.Items.TutorialStep].SetActive(true);
                DataCentral.Visitor.Items.TutorialStep++;
                break;
            case 7:
                // Steps 7 and 8 return without changing the step, and both hide the background
                // label.
                m_Evaluation.SetActive(true);
                m_BackGround.GetComponentInChildren<UILabel>().gameObject.SetActive(false);
                return;
            case 8:
                PublicStaticManage.setJoystickShow(false);
                m_Relive.SetActive(true);
                m_BackGround.GetComponentInChildren<UILabel>().gameObject.SetActive(false);
                // The revive layout raises the girl by 60 and adds 100 to the frame's y scale.
                m_girl.transform.localPosition = new Vector3(m_girl.transform.localPosition.x, m_girl.transform.localPosition.y + 60, m_girl.transform.localPosition.z);
                m_rect.transform.localScale = new Vector3(m_rect.transform.localScale.x, m_rect.transform.localScale.y + 100, m_rect.transform.localScale.z);
                return;
            default:
                // Steps past 8 use the step directly as the page index and advance by one.
                m_TurObjs[DataCentral.Visitor.Items.TutorialStep].SetActive(true);
                DataCentral.Visitor.Items.TutorialStep++;
                break;
        }
	}
    
    void OnWin()
    {
        // Each page handler hides the background and its own page, because the step was already
        // advanced in Start. OnWin and OnLevelWin also move the ring to targets 0 and 4.
        m_BackGround.SetActive(false);
        m_TurObjs[0].SetActive(false);
        SetLightTipPos(0);
    }

    void OnMeet()
    {
        m_BackGround.SetActive(false);
        m_TurObjs[1].SetActive(false);
    }

    void OnGift()
    {
        m_BackGround.SetActive(false);
        m_TurObjs[2].SetActive(false);
    }
    void OnBack()
    {
        m_BackGround.SetActive(false);
        m_TurObjs[3].SetActive(false);
    }
    void OnLevelWin()
    {
        m_BackGround.SetActive(false);
            m_TurObjs[4].SetActive(false);
        SetLightTipPos(4);
    }

    void OnLevelUp()
    {
        m_BackGround.SetActive(false);
            m_TurObjs[5].SetActive(false);
    }

    void OnLevelBack()
    {
        m_BackGround.SetActive(false);
            m_TurObjs[6].SetActive(false);
    }

    void OnYes()
    {
        DataCentral.Visitor.Items.RatingDone = true;

        // Grants 5 ToneCoin and opens the rating page, then removes the prompt.
        DataCentral.Visitor.Items.LoginRewardCode(DataCentral.ItemType.ToneCoin, 5);//奖励5个钻

        Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID");
        destroy();
    }

    void OnCancel()
    {
        destroy();
    }
    
    void OnYesRelive()
    {
        // This flag is set so alvozoUpdate only handles pay results that started from this prompt.
        isByDiamond = true;

            // The result comes back later through the ALVOZOUpdate message handled by
            // alvozoUpdate, not from this call.
            PublicStaticManage.payItemId = PayItemID.Revive;
            PublicStaticManage.goAndroidPay();
    }

    void OnCancelRelive()
    {
        // Declining removes the prompt and resumes the game.
        DataCentral.Visitor.PlayerModel.CancelRelive(null);
            destroy();
            GameManager.GameResume();
    }

    private void CallTutorialBtn(TutorialName tutorial)
    {
        if(TutorialBtnClick != null)
        {
            TutorialBtnClick(tutorial);
        }
    }

    private void CallHUDBtn(HUDBTNNAME hb)
    {
        // The short form raises the HUD event without resuming the stage.
        CallHUDBtn(hb, false);
    }

    private void CallHUDBtn(HUDBTNNAME hb , bool resume)
    {
        // The stage resumes before listeners run.
        if (resume) DataCentral.Visitor.StageInfo.ResumeGame(null);

        if (HUDBtnClick != null)
        {
            HUDBtnClick(hb);
        }
    }

    public void OnNextRound()
    {
        // CurrentRush 2, 3 and 4 follow the first three rounds, and any other value does nothing.
        if(DataCentral.Visitor.StageInfo.CurrentRush == 2)
        {
            FirsrRoundOver();
        }
        else if(DataCentral.Visitor.StageInfo.CurrentRush == 3)
        {
            SecondRoundOver();
        }
        else if(DataCentral.Visitor.StageInfo.CurrentRush == 4)
        {
            ThirdRoundOver();
        }
    }

    IEnumerator PromptBoomClick()
    {
        // Play continues for m_UseBoomDelay seconds, after which the ring is placed through
        // TutorialManager's tip at its index 2 rather than this object's tip.
        yield return new WaitForSeconds(m_UseBoomDelay);
        TutorialManager.Instance.SetLightTipPos(2);
        m_BackGround.SetActive(true);
        m_TurObjs[5].SetActive(true);
    }

    void FirsrRoundOver()
    {
        // Listeners get GunFire before the stage pauses and page 3 appears.
        CallTutorialBtn(TutorialName.GunFire);
        DataCentral.Visitor.StageInfo.PauseGame(null);
        m_BackGround.SetActive(true);
        m_TurObjs[3].SetActive(true);
    }

    void SecondRoundOver()
    {
        // Runs as a coroutine, so OnNextRound returns at once and the page shows after the delay.
        StartCoroutine(PromptBoomClick());
    }

    void ThirdRoundOver()
    {
        m_BackGround.SetActive(true);
        m_TurObjs[6].SetActive(true);
        // CallHUDBtn resumes the stage before raising LEVELUP, and the next line pauses it again,
        // so the stage ends paused with page 6 shown.
        CallHUDBtn(HUDBTNNAME.LEVELUP, true);
        DataCentral.Visitor.StageInfo.PauseGame(null);
    }

    public void SetLightTipPos(int index)
    {
        m_LightTipPrefab.SetActive(true);
        GameObject go = null;
        // Each index 0–6 maps to one scene object found by name, numbered like the pages in
        // m_TurObjs.
        switch(index)
        {
            case 0:
                go = GameObject.Find("t_pub");
                break;
            case 1:
                go = GameObject.Find("pub_chance");
                break;
            case 2:
                go = GameObject.Find("pub_gift0");
                break;
            case 3:
                go = GameObject.Find("pub_back");
                break;
            case 4:
                go = GameObject.Find("t_level");
                break;
            case 5:
                go = GameObject.Find("gun_levelup");
                break;
            case 6:
                go = GameObject.Find("back_level");
                break;
        }
        // The world position is copied first, then only the local z is replaced: -10 for the level
        // targets 4–6 and -20 for the pub targets 0–3.
        m_LightTipPrefab.transform.position = go.transform.position;
        m_LightTipPrefab.transform.localPosition = new Vector3(m_LightTipPrefab.transform.localPosition.x, m_LightTipPrefab.transform.localPosition.y, index >= 4 ? -10 : -20);
        // Unlike TutorialManager's tip, the size here is fixed and does not follow the target's
        // scale.
        m_LightTipPrefab.transform.localScale = new Vector3(250, 250, 0);
    }
    void Update()
    {
        // Escape acts only on the rating prompt at step 7, where it works like Cancel, and every
        // other step ignores it.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            switch (DataCentral.Visitor.Items.TutorialStep)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    OnCancel();
                    break;
                case 8:
                    break;
                default:
                    break;
            }
        }
    }


    void OnEnable()
    {
        // The listener is added on enable and removed on disable, so destroy() also detaches it.
        Messenger.AddListener("ALVOZOUpdate", alvozoUpdate);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("ALVOZOUpdate", alvozoUpdate);
    }

    void alvozoUpdate()
    {
        // Results without a successful payment return before the flag is touched, so a later
        // success can still be handled.
        if (!PublicStaticManage.isPaySucceeded) return;

        QualityManager.CFDebug("alvozo Update!!!");

        // Clearing the flag lets one prompt handle at most one successful pay result.
        if (isByDiamond)
        {
            isByDiamond = false;
        }
        else
        {
            return;
        }

            // && binds tighter than ||, so the check passes for a special item whose special id is
            // Revive, or for a plain Revive item.
            if (PublicStaticManage.payItemId == PayItemID.Speacial && PublicStaticManage.specialItemId == SpeacialItemID.Revive || PublicStaticManage.payItemId == PayItemID.Revive)
            {
                DataCentral.Visitor.PlayerModel.Relive(
                    (JsonObject jsonObject) =>
                    {
                        // A reply without a success key counts as failure. The game resumes and
                        // resultid picks the alert: a diamond shortfall opens NeedDiamond, and any
                        // other id shows its text from MSGS.
                        if (!jsonObject.ContainsKey("success"))
                        {
                            GameManager.GameResume();
                            object o;
                            jsonObject.TryGetValue("resultid", out o);
                            DataCentral.EventResultID id = (DataCentral.EventResultID)(int)o;

                            if (id == DataCentral.EventResultID.CoinNotEnough)
                            {
                                AlertManager.Instance.NeedDiamond();
                            }
                            else
                            {
                                AlertManager.Instance.InitContent(DataCentral.EventResult.MSGS[(int)id]);
                            }
                        }
                        else
                        {
                            // On success the pay flag is reset, play resumes and the prompt is
                            // destroyed.
                            PublicStaticManage.isPaySucceeded = false;
                            GameManager.GameResume();
                            DataCentral.Visitor.StageInfo.ResumeGame((JsonObject result) => { });

                            
                            if (PublicStaticManage.m_IsSpeAll)
                            {
                                // With m_IsSpeAll set, 5000 Money is granted through ExchangeCode,
                                // passed by reference.
                                int m = 5000;
                                DataCentral.Visitor.Items.ExchangeCode(DataCentral.ItemType.Money, ref m);
                            }
                            PublicStaticManage.setJoystickShow(true);
                            destroy();
                        }
                    }
            );
    }
        // Reached for every successful pay result started from this prompt, whatever item was paid
        // for.
        PublicStaticManage.savePayData();
    }

    private void destroy()
    {
        // Destroys the whole GameObject, not only this component.
        Destroy(gameObject);
    }
}
