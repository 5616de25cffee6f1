/*
 * Base frame that groups UIPanels with flags saying whether appear and disappear animations may
 * play. It also holds two callbacks for subclasses to raise once the frame has finished
 * disappearing. isDisappearPlayed keeps one entry per panel, which subclasses mark as each
 * disappear tween ends. SetActive here only logs a warning, and subclasses override it to show and
 * hide the panels.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFrame
{
    protected UIPanel[] mPanels;

    protected bool canPlayAppearAnimation;

    protected bool canPlayDisappearAnimation;

    public FrameFinishedHandler FrameDisappearHandler;

    public FrameFinishedHandler FrameAppearFinishedHandler;


    private string frameName;

    protected Dictionary<UIPanel, bool> isDisappearPlayed = new Dictionary<UIPanel, bool>();

    /// <summary>
    /// Initializes a new instance of the <see cref="UIFrame"/> class.
    /// </summary>
    /// <param name="panels">Panels. </param>
    /// <param name="appear">If set to <c>true</c> appear. </param>
    /// <param name="disappear">If set to <c>true</c> disappear. </param>
    public UIFrame(UIPanel[] panels, bool appear, bool disappear, string name)
    {
        mPanels = panels;
        canPlayAppearAnimation = appear;
        canPlayDisappearAnimation = disappear;

        foreach (UIPanel p in mPanels)
        {
            // Dictionary.Add throws on a duplicate key, so the panels must be distinct and
            // non-null.
            isDisappearPlayed.Add(p, false);
        }

        this.frameName = name;
    }

    public string mName
    {
        get { return frameName; }
        private set { frameName = value; }
    }

    public UIPanel[] GetPanels()
    {
        return this.mPanels;
    }

    public void SetPanels(UIPanel[] panels)
    {
        this.mPanels = panels;
    }

    public virtual void SetActive(bool active)
    {
        QualityManager.CFDebugWarnning("FrameFinishedHandler: setActivebase class was not implemented");                                      
    }

    public bool IsPanelExist()
    {
        // Only the first slot is checked, so an empty array or a null first panel counts as having
        // no panels.
        if (mPanels.Length > 0 && mPanels[0] != null)
        {
            return true;
        }

        return false;
    }

    public bool bCanPlayAppearAnimation
    {
        get { return canPlayAppearAnimation; }
        set { canPlayAppearAnimation = value; }
    }

    public bool bCanPlayDisappearAnimation
    {
        get { return canPlayDisappearAnimation; }
        set { canPlayDisappearAnimation = value; }
    }
}
