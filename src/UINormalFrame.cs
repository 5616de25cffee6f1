/*
 * Frame that activates its panels at once and, when allowed, plays each panel's tweenGroup 0
 * tweens with a switch sound. Hiding either plays the tweenGroup 1 tweens and deactivates each
 * panel as its tween finishes, or deactivates all panels immediately. In both paths
 * FrameDisappearHandler and then FrameAppearFinishedHandler run once the panels are inactive.
 */
using UnityEngine;

public class UINormalFrame : UIFrame
{
    public UINormalFrame(UIPanel[] panels, bool canAppear, bool canDisappear, string name)
        : base(panels, canAppear, canDisappear, name)
    {
    }

    #region Frame life time
    public override void SetActive(bool active)
    {
        QualityManager.CFDebug("UINormalFrame setActive" + active);
        if (active)
        {
            foreach (UIPanel p in mPanels)
            {
                p.gameObject.SetActive(true);
            }

            if (canPlayAppearAnimation)
            {
                PlayAppear();
            }
        }
        else
        {
            if (canPlayDisappearAnimation)
            {
                PlayDisappear();
            }
            else
            {
                QualityManager.CFDebug("UIFrame: OnFrameFinished");
                foreach (UIPanel p in mPanels)
                {
                    p.gameObject.SetActive(false);
                }
                // FrameDisappearHandler is invoked without a null check, so it must be assigned
                // before the frame is hidden.
                FrameDisappearHandler();
                if (FrameAppearFinishedHandler != null)
                {
                    FrameAppearFinishedHandler();
                }
            }
        }
    }

    private void PlayAppear()
    {
        PlaySwitchAudio();
        foreach (UIPanel p in mPanels)
        {

            UITweener[] tweeners = p.gameObject.GetComponents<UITweener>();
            foreach (UITweener t in tweeners)
            {
                if (t.tweenGroup == 0)
                {

                    t.enabled = true;
                    // Reset rewinds the tween so that Play(true) runs forward from its start every
                    // time.
                    t.Reset();
                    t.Play(true);
                }
            }
        }
    }

    private void PlayDisappear()
    {
        foreach (UIPanel p in mPanels)
        {
            UITweener[] tweeners = p.gameObject.GetComponents<UITweener>();
            foreach (UITweener t in tweeners)
            {
                if (t.tweenGroup == 1)
                {
                    t.enabled = true;
                    // Each finishing disappear tween reports back, so its panel can be deactivated
                    // and the frame checked for completion.
                    t.onFinished = OnPanelDisappearPlayed;
                    t.Reset();
                    t.Play(true);
                }
            }
        }
    }

    private void OnPanelDisappearPlayed(UITweener tween)
    {
        // The tweens came from the panel's own GameObject, so the UIPanel found here is a key in
        // isDisappearPlayed.
        UIPanel pnl = tween.gameObject.GetComponent<UIPanel>();

        isDisappearPlayed[pnl] = true;

        pnl.gameObject.SetActive(false);

        bool flag = true;
        flag = IsFrameInactive();

        // Handlers fire only once the last panel is inactive; for example, with three panels only
        // the third finished tween triggers them.
        if (flag)
        {
            QualityManager.CFDebug("UIFrame: OnFrameFinished");
            FrameDisappearHandler();
            if (FrameAppearFinishedHandler != null)
            {
                FrameAppearFinishedHandler();
            }
        }

        // Clearing the callback stops a later play of this tween from running the completion logic
        // again.
        tween.onFinished = null;
    }

    private bool IsFrameInactive()
    {
        foreach (UIPanel pnl in mPanels)
        {
            if (pnl.gameObject.activeSelf)
            {
                return false;
            }
        }

        return true;
    }

    private void PlaySwitchAudio()
    {
        if (MngrPref.Instance.soundOn)
        {
            NGUITools.PlaySound(AudioIndexer.Instance.frameSwitch, 0.5f);
        }
    }
    #endregion
}
