// Stand-in for NGUI 2.x's tweens (IgnoreTimeScale, UITweener, TweenPosition, TweenScale, TweenAlpha,
// TweenColor). As in NGUI, a tween moves its value from `from` to `to` over `duration` as frames are
// stepped (real time when ignoreTimeScale, else Time.deltaTime), then calls onFinished and sends
// callWhenFinished to eventReceiver, and turns itself off. Easing: linear, ease in/out (sine).
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
    float mTimeStart = -1f;
    float mTimeDelta;

    public float realTimeDelta => mTimeDelta;

    protected virtual void OnEnable()
    {
        mTimeStart = Time.realtimeSinceStartup;
        mTimeDelta = 0f;
    }

    /// <summary>Real seconds since the last call (at most one), whatever Time.timeScale is.</summary>
    protected float UpdateRealTimeDelta()
    {
        float now = Time.realtimeSinceStartup;
        mTimeDelta = mTimeStart < 0f ? 0f : Mathf.Min(1f, Mathf.Max(0f, now - mTimeStart));
        mTimeStart = now;
        return mTimeDelta;
    }
}

public abstract class UITweener : IgnoreTimeScale
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
    public enum Style { Once, Loop, PingPong }
    public delegate void OnFinished(UITweener tween);

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public OnFinished onFinished;
    public GameObject eventReceiver;
    public string callWhenFinished;

    bool mStarted;
    float mStartTime;
    float mAmountPerDelta = 1f;
    float mFactor;

    float amountPerDelta => Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * (mAmountPerDelta < 0f ? -1f : 1f);
    public float tweenFactor => mFactor;

    void Start() => Update();

    void Update()
    {
        float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
        float time = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
        if (!mStarted) { mStarted = true; mStartTime = time + delay; }
        if (time < mStartTime) return;

        mAmountPerDelta = amountPerDelta;
        mFactor += mAmountPerDelta * delta;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
            else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
        }

        if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            if (onFinished != null) onFinished(this);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            if ((mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f)) enabled = false;
        }
        else Sample(mFactor, false);
    }

    void OnDisable() => mStarted = false;

    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
        else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
        else if (method == Method.EaseInOut) val -= Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
        OnUpdate(val, isFinished);
    }

    /// <summary>Plays forward (towards `to`) or in reverse (towards `from`) from where the tween stands.</summary>
    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta) * (forward ? 1f : -1f);
        enabled = true;
    }

    /// <summary>Goes back to the start of the current direction and shows that value.</summary>
    public void Reset()
    {
        mStarted = false;
        mFactor = mAmountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void Toggle()
    {
        mAmountPerDelta = mFactor > 0f ? -Mathf.Abs(amountPerDelta) : Mathf.Abs(amountPerDelta);
        enabled = true;
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Adds the tween to the object (or reuses the one there) and starts it from the beginning.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = Mathf.Abs(comp.mAmountPerDelta);
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished) =>
        transform.localPosition = from * (1f - factor) + to * factor;

    /// <summary>Tweens the object's local position from where it is to pos.</summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished) =>
        transform.localScale = from * (1f - factor) + to * factor;
}

/// <summary>Tweens the alpha of the first widget on the object or its children.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget widget = GetComponentInChildren<UIWidget>();
        if (widget != null) widget.alpha = Mathf.Lerp(from, to, factor);
    }
}

/// <summary>Tweens the color of the first widget on the object or its children.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget widget = GetComponentInChildren<UIWidget>();
        if (widget != null) widget.color = Color.Lerp(from, to, factor);
    }
}
