// Stand-in for NGUI 2.x's widgets and their containers (UIWidget, UISprite, UIFilledSprite, UILabel,
// UITexture, UIAtlas, UIPanel, UIDrawCall.Clipping, UIRoot). Nothing is drawn: each widget keeps the
// state the game sets (text, spriteName, color, alpha, fillAmount, texture, clip range) and reads it
// back. As in NGUI 2.x a widget's size is its transform's scale, so its local size is one unit.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] Color mColor = Color.white;
    [SerializeField] Pivot mPivot = Pivot.Center;

    public Color color { get => mColor; set => mColor = value; }
    public float alpha { get => mColor.a; set => mColor.a = value; }
    public Pivot pivot { get => mPivot; set => mPivot = value; }
    public Transform cachedTransform => transform;
    public Vector2 localSize => Vector2.one;

    /// <summary>Offset of the pivot from the top-left corner, in widget units (x right, y down), as NGUIMath.GetPivotOffset.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            int column = (int)mPivot % 3, row = (int)mPivot / 3;
            return new Vector2(-0.5f * column, 0.5f * row);
        }
    }

    /// <summary>In NGUI this sizes the widget to its pixels; the stand-in has no art, so the scale stays.</summary>
    public virtual void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;
    [SerializeField] float mFillAmount = 1f;

    public UIAtlas atlas { get => mAtlas; set => mAtlas = value; }
    public string spriteName { get => mSpriteName; set => mSpriteName = value; }
    public float fillAmount { get => mFillAmount; set => mFillAmount = Mathf.Clamp01(value); }
}

/// <summary>NGUI 2.x kept UIFilledSprite as a UISprite of the filled kind.</summary>
public class UIFilledSprite : UISprite { }

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    public string text { get => mText; set { if (value != null) mText = value; } }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
}

public class UIAtlas : MonoBehaviour
{
    [System.Serializable]
    public class Sprite
    {
        public string name = "Unity Bug";
    }

    public List<Sprite> spriteList = new List<Sprite>();
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, HardClip, AlphaClip, SoftClip }
}

public class UIPanel : MonoBehaviour
{
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = Vector4.zero;

    public UIDrawCall.Clipping clipping { get => mClipping; set => mClipping = value; }
    /// <summary>Clipping area: centre in x, y and size in z, w, in the panel's local space.</summary>
    public Vector4 clipRange { get => mClipRange; set => mClipRange = value; }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling { PixelPerfect, FixedSize }

    public Scaling scalingStyle = Scaling.PixelPerfect;
    public int manualHeight = 720;

    /// <summary>The height the UI is laid out for: the screen's in pixel-perfect mode, else manualHeight.</summary>
    public int activeHeight => scalingStyle == Scaling.FixedSize ? manualHeight : Mathf.Max(2, Screen.height);
}
