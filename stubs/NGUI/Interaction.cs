// Stand-in for NGUI 2.x's interaction scripts (UIEventListener, UICheckbox, UIButton, UIImageButton,
// UIButtonMessage, UIButtonSound, UIButtonTween, UISlider, UIDraggablePanel, UITable,
// UISpriteAnimation). The host plays NGUI's UICamera: it sends the messages OnClick, OnPress(bool),
// OnHover(bool), OnSelect(bool) and OnDrag(Vector2) to the touched object (go.SendMessage), and these
// scripts answer them as NGUI's do.
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    /// <summary>The object's listener, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>A click toggles it. In a radio group (the checkboxes under radioButtonRoot) checking one
/// unchecks the others, and a checked one cannot be unchecked by itself.</summary>
public class UICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    public OnStateChange onStateChange;
    public bool startsChecked = true;
    public Transform radioButtonRoot;
    public bool optionCanBeNone;

    bool mChecked = true;
    bool mStarted;

    public bool isChecked
    {
        get => mChecked;
        set { if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value); }
    }

    void Start()
    {
        mChecked = !startsChecked;
        mStarted = true;
        Set(startsChecked);
    }

    void OnClick() { if (enabled) isChecked = !isChecked; }

    void Set(bool state)
    {
        if (!mStarted) { mChecked = state; startsChecked = state; return; }
        if (mChecked == state) return;
        if (radioButtonRoot != null && state)
            foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
                if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
        mChecked = state;
        if (onStateChange != null) onStateChange(mChecked);
    }
}

/// <summary>A button takes touches while its collider is on.</summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled
    {
        get { Collider c = collider; return c && c.enabled; }
        set { Collider c = collider; if (c) c.enabled = value; }
    }
}

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
}

/// <summary>Sends functionName to target (itself if none), with its own object as the argument.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnPress, OnRelease }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnClick() { if (trigger == Trigger.OnClick) Send(); }
    void OnPress(bool isPressed) { if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send(); }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        if (target == null) target = gameObject;
        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIButtonSound : MonoBehaviour
{
    public AudioClip audioClip;
    public float volume = 1f;

    void OnClick() => NGUITools.PlaySound(audioClip, volume);
}

/// <summary>In NGUI it plays tweens on a click; the game only holds a reference to one.</summary>
public class UIButtonTween : MonoBehaviour { }

/// <summary>A horizontal slider: sliderValue (0..1) scales the foreground's width, or fills it when it is a filled sprite.</summary>
public class UISlider : MonoBehaviour
{
    public Transform foreground;
    [SerializeField] float rawValue = 1f;
    [SerializeField] Vector2 mSize = Vector2.zero;

    /// <summary>The foreground's full scale, taken from it when the slider wakes.</summary>
    public Vector2 fullSize => mSize;

    public float sliderValue
    {
        get => rawValue;
        set
        {
            rawValue = Mathf.Clamp01(value);
            if (foreground == null) return;
            UIFilledSprite filled = foreground.GetComponent<UIFilledSprite>();
            if (filled != null) filled.fillAmount = rawValue;
            else foreground.localScale = new Vector3(mSize.x * rawValue, mSize.y, 1f);
        }
    }

    void Awake()
    {
        if (foreground != null && mSize == Vector2.zero) mSize = foreground.localScale;
    }
}

/// <summary>A clipped panel whose content is dragged: moving it shifts the panel's transform and moves
/// the clip range back the same amount, so the clipped window stays where it is over moving content.</summary>
[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : MonoBehaviour
{
    /// <summary>Axes the content moves along (0 = fixed).</summary>
    public Vector3 scale = Vector3.one;

    UIPanel panel => GetComponent<UIPanel>();

    // The content's widgets, in the panel's own space.
    Bounds ContentBounds()
    {
        Bounds world = NGUIMath.CalculateAbsoluteWidgetBounds(transform);
        var b = new Bounds(transform.InverseTransformPoint(world.min), Vector3.zero);
        b.Encapsulate(transform.InverseTransformPoint(world.max));
        return b;
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        Vector4 cr = panel.clipRange;
        cr.x -= relative.x;
        cr.y -= relative.y;
        panel.clipRange = cr;
    }

    /// <summary>Moves the content back inside the clip area if it left it, and says whether it had to.
    /// NGUI springs it back when not instant; here it always goes back at once.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        Bounds b = ContentBounds();
        Vector4 cr = panel.clipRange;
        Vector2 minArea = new Vector2(cr.x - cr.z * 0.5f, cr.y - cr.w * 0.5f);
        Vector2 maxArea = new Vector2(cr.x + cr.z * 0.5f, cr.y + cr.w * 0.5f);
        Vector2 size = b.max - b.min, area = maxArea - minArea, offset = Vector2.zero;
        if (size.x > area.x) { minArea.x -= size.x - area.x; maxArea.x += size.x - area.x; }
        if (size.y > area.y) { minArea.y -= size.y - area.y; maxArea.y += size.y - area.y; }
        if (b.min.x < minArea.x) offset.x += minArea.x - b.min.x;
        if (b.max.x > maxArea.x) offset.x -= b.max.x - maxArea.x;
        if (b.min.y < minArea.y) offset.y += minArea.y - b.min.y;
        if (b.max.y > maxArea.y) offset.y -= b.max.y - maxArea.y;
        if (offset.magnitude <= 0.001f) return false;
        MoveRelative(offset);
        return true;
    }

    /// <summary>Scrolls back so the content's top-left corner sits at the clip area's top-left.</summary>
    public void ResetPosition()
    {
        Bounds b = ContentBounds();
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 cr = panel.clipRange;
        Vector3 move = new Vector3(cr.x - (b.min.x + cr.z * 0.5f), cr.y - (b.max.y - cr.w * 0.5f), 0f);
        MoveRelative(new Vector3(scale.x != 0f ? move.x : 0f, scale.y != 0f ? move.y : 0f, 0f));
    }
}

/// <summary>Lays its active children out in rows of `columns` (0: one row), left to right and top
/// down, each in a cell as large as its widgets plus padding on every side.</summary>
public class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding = Vector2.zero;

    public void Reposition()
    {
        float x = 0f, y = 0f, rowHeight = 0f;
        int column = 0;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            Bounds world = NGUIMath.CalculateAbsoluteWidgetBounds(t);
            Vector3 min = transform.InverseTransformPoint(world.min), max = transform.InverseTransformPoint(world.max);
            t.localPosition += new Vector3(x + padding.x - min.x, -y - padding.y - max.y, 0f);
            x += max.x - min.x + padding.x * 2f;
            rowHeight = Mathf.Max(rowHeight, max.y - min.y + padding.y * 2f);
            if (columns > 0 && ++column >= columns) { column = 0; x = 0f; y += rowHeight; rowHeight = 0f; }
        }
    }
}

/// <summary>Plays the atlas sprites whose names start with its prefix, in name order, at its frame rate.</summary>
[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] int mFPS = 30;
    [SerializeField] string mPrefix = "";
    [SerializeField] bool mLoop = true;

    UISprite mSprite;
    float mDelta;
    int mIndex;
    bool mActive = true;
    readonly List<string> mSpriteNames = new List<string>();

    public bool loop { get => mLoop; set => mLoop = value; }
    public bool isPlaying => mActive;

    void Start()
    {
        mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite != null && mSprite.atlas != null)
            foreach (UIAtlas.Sprite s in mSprite.atlas.spriteList)
                if (string.IsNullOrEmpty(mPrefix) || s.name.StartsWith(mPrefix)) mSpriteNames.Add(s.name);
        mSpriteNames.Sort();
    }

    void Update()
    {
        if (!mActive || mSpriteNames.Count <= 1 || mFPS <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        if (rate >= mDelta) return;
        mDelta -= rate;
        if (++mIndex >= mSpriteNames.Count) { mIndex = 0; mActive = mLoop; }
        if (mActive) { mSprite.spriteName = mSpriteNames[mIndex]; mSprite.MakePixelPerfect(); }
    }

    public void Reset()
    {
        mActive = true;
        mIndex = 0;
        if (mSprite != null && mSpriteNames.Count > 0) { mSprite.spriteName = mSpriteNames[0]; mSprite.MakePixelPerfect(); }
    }
}
