/*
 * Keeps a stack of UI frames, and the frame on top is the active one. PushFrame, PopFrame and
 * ReplaceFrame set a callback on the current frame's FrameDisappearHandler and then hide that
 * frame. The stack change and the turn-on of the next frame wait inside that callback. AddFrame
 * changes the stack and shows the new frame at once. Start seeds the stack with a hud frame built
 * from initPanels, and a level load empties it. ActiveFrame asks FrameIndexer to rebuild the top
 * frame when its panels no longer exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class FrameDirector : MonoBehaviour
{
    private static FrameDirector mInstance;
    public UIPanel[] initPanels;
    public bool canInitPanelPlayAppear;
    public bool canInitPanelPlayDisappear;
    public FrameTurnEvent OnFrameTurnOn;
    public FrameTurnEvent OnFrameTurnOff;

    // Fields
    private readonly Stack<UIFrame> mFrames = new Stack<UIFrame>();

    /// <summary>
    /// Pushes and activates the new frame without waiting for the current one to finish hiding, and
    /// reports it through the turn-on event.
    /// </summary>
    public void AddFrame(UIFrame aFrame)
    {
        this.mFrames.Push(aFrame);
        this.ActiveFrame.SetActive(true);
        this.NotifyFrameTurnOn(this.ActiveFrame);
    }

    public void ClearAllFrames()
    {
        this.mFrames.Clear();
    }

    private void InitFrame()
    {
        // The base frame is named hud. PopFrame skips the pop when only one frame is left, so this
        // frame stays at the bottom until the stack is cleared.
        this.mFrames.Push(new UINormalFrame(this.initPanels, this.canInitPanelPlayAppear, this.canInitPanelPlayDisappear, "hud"));
        this.ActiveFrame.SetActive(true);
    }

    private void NotifyFrameTurnOff(UIFrame aFrame)
    {
        if (this.OnFrameTurnOff != null)
        {
            this.OnFrameTurnOff.Invoke(aFrame);
        }
    }

    private void NotifyFrameTurnOn(UIFrame aFrame)
    {
        if (this.OnFrameTurnOn != null)
        {
            this.OnFrameTurnOn.Invoke(aFrame);
        }
    }

    private void OnApplicationQuit()
    {
        mInstance = null;
    }

    private void OnLevelWasLoaded(int aLevelId)
    {
        mFrames.Clear();
    }

    public void PopFrame()
    {
        // The callback is set before SetActive(false), so it is already in place when the frame
        // starts to hide.
        this.ActiveFrame.FrameDisappearHandler = delegate {
            QualityManager.CFDebug("OnFrameFinished");
            // With one frame left, the pop is skipped and the same frame is shown and announced
            // again.
            if (this.mFrames.Count == 1)
            {
                QualityManager.CFDebugWarnning("Pop the Last one");
            }
            else
            {
                this.mFrames.Pop();
            }
            this.ActiveFrame.SetActive(true);
            this.NotifyFrameTurnOn(this.ActiveFrame);
        };
        this.ActiveFrame.SetActive(false);
        this.NotifyFrameTurnOff(this.ActiveFrame);
    }

    public void PushFrame(UIFrame aFrame)
    {
        UIFrame frame = aFrame;
        // The new frame goes onto the stack only inside the callback, so until then ActiveFrame
        // still returns the frame that is hiding.
        this.ActiveFrame.FrameDisappearHandler = delegate {
            this.mFrames.Push(frame);
            this.ActiveFrame.SetActive(true);
            this.NotifyFrameTurnOn(this.ActiveFrame);
        };
        this.ActiveFrame.SetActive(false);
        this.NotifyFrameTurnOff(this.ActiveFrame);
    }

    public void ReplaceFrame(UIFrame aFrame)
    {
        this.ActiveFrame.FrameDisappearHandler = delegate {
            this.mFrames.Push(aFrame);
            this.ActiveFrame.SetActive(true);
            this.NotifyFrameTurnOn(this.ActiveFrame);
        };
        // Unlike push and pop, the old top is taken off the stack before it hides. When the
        // callback runs, the new frame takes its place instead of going on top of it.
        UIFrame frame = this.mFrames.Pop();
        frame.SetActive(false);
        this.NotifyFrameTurnOff(frame);
    }

    private void Start()
    {
        this.InitFrame();
    }

    public int FrameCount
    {
        get
        {
            return this.mFrames.Count;
        }
    }

    public static FrameDirector Instance
    {
        get
        {
            // The object is found by its scene name -FrameDirector and cached. OnApplicationQuit
            // resets the cache.
            if (mInstance == null)
            {
                mInstance = GameObject.Find("-FrameDirector").GetComponent<FrameDirector>();
            }
            return mInstance;
        }
    }

    public UIFrame ActiveFrame
    {
        get
        {
            // Peek needs a non-empty stack. It throws InvalidOperationException when the stack is
            // empty, for example after ClearAllFrames.
            UIFrame mFrame = this.mFrames.Peek();
            if (!mFrame.IsPanelExist())
            {
                // A frame whose panels are gone is looked up again by name through FrameIndexer's
                // lazy properties. The result is returned but not put back into the stack.
                mFrame = FrameIndexer.Instance.GetFrameByName(mFrame.mName);
            }
            return mFrame;
        }
    }
}
