/*
 * Guides the player through a tutorial by showing one m_TurObjs panel at a time over m_BackGround.
 * Click handlers and OnNextRound, which reads the stage's CurrentRush, move it to the next step.
 * Some steps pause the stage, and a later click resumes it. Each step is reported through the
 * TutorialBtnClick and HUDBtnClick events; if nothing subscribes to them, raising them does
 * nothing.
 */
using UnityEngine;
using System.Collections;
using DataCentral;

/// <summary>
/// 教程控制器。
/// </summary>
public class TutorialController : MonoBehaviour
{
    public GameObject[] m_TurObjs;//需要点击的任务奖励教导物体
    public GameObject m_BackGround;
    /// <summary>
    /// 子标签。
    /// </summary>
    public	UILabel[] mLabels;

    /// <summary>
    /// 手指指针tr。
    /// </summary>
    public Transform mFingerTr;
    public float m_UseBoomDelay = 3F;
    /// <summary>
    /// Chooses the step from the current rush: 2, 3 and 4 pick the first, second and third round
    /// steps, and any other value does nothing.
    /// </summary>
    public void OnNextRound()
    {
        if (DataCentral.Visitor.StageInfo.CurrentRush == 2)
        {
            FirsrRoundOver();
        }
        else if (DataCentral.Visitor.StageInfo.CurrentRush == 3)
        {
            SecondRoundOver();
        }
        else if (DataCentral.Visitor.StageInfo.CurrentRush == 4)
        {
            ThirdRoundOver();
        }
    }

    private void Start()
    {
        for (int i = 0; i < mLabels.Length; i++)
        {
            // Keys run lblTeachGirl0, lblTeachGirl1 and so on, so the order of mLabels must match
            // the localization keys.
            string key = "lblTeachGirl" + i;

            mLabels[i].text = Localization.instance.Get(key);
        }

        // Copies only the target's x and y, so the finger keeps its own depth.
        Transform t = GameObject.Find("FingerTarget").transform;
        mFingerTr.position = new Vector3(t.position.x, t.position.y, mFingerTr.position.z);
    }

    private void OnWelcomeClick()
    {
        m_TurObjs[0].SetActive(false);
        m_TurObjs[1].SetActive(true);
    }

    private void OnDeviceShakeClick()
    {
        m_TurObjs[1].SetActive(false);
        m_TurObjs[2].SetActive(true);
    }

    private void OnGunFireClick()
    {
        m_BackGround.SetActive(false);
        m_TurObjs[2].SetActive(false);

        callHUDBtn(HUDBTNNAME.GUNFIRE, true);
    }

    private void OnGunScrollClick()
    {
        m_TurObjs[3].SetActive(false);
        m_TurObjs[4].SetActive(true);

        callTutorialBtn(TutorialName.GunScroll);
    }

    private void OnCannonFireClick()
    {
        m_BackGround.SetActive(false);
        m_TurObjs[4].SetActive(false);

        callHUDBtn(HUDBTNNAME.CANNONFIRE, true);
    }
    private void OnBoomClick()
    {
        m_BackGround.SetActive(false);
        m_TurObjs[5].SetActive(false);
        callHUDBtn(HUDBTNNAME.BOOM, true);
    }

    private void OnLevelUpClick()
    {
        m_TurObjs[6].SetActive(false);
        m_TurObjs[7].SetActive(true);

        callTutorialBtn(TutorialName.LevelUp);
    }

    private void OnGoodLuckClick()
    {
        DataCentral.Visitor.StageInfo.ResumeGame(null);

        callTutorialBtn(TutorialName.GoodLuck);
        DataCentral.Visitor.StageInfo.ResumeGame(null);

        // Removes the whole tutorial object once the final step has run.
        Destroy(gameObject);
    }

    //以下是自定义的事件

    public delegate void EventHandler(TutorialName btnName);
    /// <summary>
    /// 教程按钮触发的事件。
    /// </summary>
    public event EventHandler TutorialBtnClick;


    public delegate void HUDBtnEventHandler(HUDBTNNAME hudbtnName);
    public event HUDBtnEventHandler HUDBtnClick;

    void callTutorialBtn(TutorialName name)
    {
        if (TutorialBtnClick != null)
        {
            TutorialBtnClick(name);
        }
    }


    void callHUDBtn(HUDBTNNAME name)
    {
        callHUDBtn(name, false);
    }
    void callHUDBtn(HUDBTNNAME name, bool ResumeGame)
    {
        if (ResumeGame)
        {
            DataCentral.Visitor.StageInfo.ResumeGame(null);
        }
        if (HUDBtnClick != null)
        {
            HUDBtnClick(name);
        }
    }

    void FirsrRoundOver()
    {
        callTutorialBtn(TutorialName.GunFire);
        DataCentral.Visitor.StageInfo.PauseGame(null);
        m_BackGround.SetActive(true);
        m_TurObjs[3].SetActive(true);
    }

    void SecondRoundOver()
    {
        StartCoroutine(PromptBoomClick());
    }

    IEnumerator PromptBoomClick()
    {
        // WaitForSeconds counts scaled game time before the boom prompt appears.
        yield return new WaitForSeconds(m_UseBoomDelay);
        TutorialManager.Instance.SetLightTipPos(2);

        m_BackGround.SetActive(true);
        m_TurObjs[5].SetActive(true);
    }

    void ThirdRoundOver()
    {
        m_BackGround.SetActive(true);
        m_TurObjs[6].SetActive(true);
        // Resumes the stage and raises LEVELUP, then the next call pauses it again. The stage
        // stays paused until OnGoodLuckClick resumes it.
        callHUDBtn(HUDBTNNAME.LEVELUP, true);

        DataCentral.Visitor.StageInfo.PauseGame(null);
    }
}
