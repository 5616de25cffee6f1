using UnityEngine;

/// <summary>
/// Stretch the sides of the sprite, relative to the other side.
/// For example, the left side scales up when the right side is moved to the right.
/// </summary>
public class UISmartStretch : MonoBehaviour
{
    public enum Style //伸缩类型,其中：
    {
        None,
        Horizontal,//水平
        Vertical,//垂直
        Both,//水平＋垂直
        BasedOnHeight,//基于屏幕高度
        BasedOnWidth,//基于屏幕宽度
    }

    /// <summary>
    /// Camera used by the panel the script is attached to. Auto-found if not specified.
    /// </summary>
    public Camera uiCamera;

    /// <summary>
    /// Widget to stretch.
    /// </summary>
    public UIWidget widgetContainer;

    /// <summary>
    /// Panel to stretch.
    /// </summary>
    public UIPanel panelContainer;

    /// <summary>
    /// Relative size to work with.
    /// </summary>
    public Vector2 relativeSize = Vector2.one;


    /// <summary>
    /// What to base the sprite's scale on
    /// </summary>
    /// 
    public Style style = Style.None;

    /// <summary>
    /// if no panel or widget or camera container given, the caller Transform must be stretched Based On Mini edge
    /// </summary>
    public bool BasedOnMinStretch = false;

    /// <summary>
    /// When true, scales relate to the design size in originalSize; when false, relativeSize is
    /// multiplied by raw pixel size.
    /// </summary>
    public bool useOrigine = true;
    public Vector2 originalSize = new Vector2(1024, 768);

    Transform mTrans;
    UIRoot mRoot;
    Animation mAnim;
    Rect mRect;
    Vector4 panelorgRange;

    /// <summary>
    /// Cache the animation and transform.
    /// </summary>
    void Awake()
    {
        mAnim = animation;
        mRect = new Rect();
        mTrans = transform;
    }

    /// <summary>
    /// Find the necessary components.
    /// </summary>

    void Start()
    {
        if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);

        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {
            panelorgRange = panel.clipRange;
        }

        // Scales the vertical offset by screen width over design width: with width 2048 and design
        // 1024, y 100 becomes 200.
        if (style == Style.BasedOnWidth)
        {
            Vector3 newPosition = mTrans.localPosition;
            // Assumes uiCamera was found; without one this line throws.
            mRect = uiCamera.pixelRect;		//  获取Rect窗口的宽度  
            newPosition.y = (newPosition.y * mRect.width) / originalSize.x;

            if (newPosition != mTrans.localPosition)
            {
                mTrans.localPosition = newPosition;
            }
        }
    }

    /// <summary>
    /// Perform the stretching.
    /// </summary>
    void Update()
    {
        // Skips stretching while an Animation plays so it does not fight the animated scale.
        if (mAnim != null && mAnim.isPlaying) return;
        if (style != Style.None)
        {
            if (panelContainer != null)
            {
                // Panel is guaranteed to have a rectangular clipping region
                if (panelContainer.clipping == UIDrawCall.Clipping.None)
                {
                    mRect.xMin = -Screen.width * 0.5f;
                    mRect.yMin = -Screen.height * 0.5f;
                    mRect.xMax = -mRect.xMin;
                    mRect.yMax = -mRect.yMin;
                }
                else
                {
                    Vector4 range = panelContainer.clipRange;

                    // Clip range holds centre in x,y and size in z,w, so the corner is centre
                    // minus half the size.
                    mRect.x = range.x - range.z * 0.5f;
                    mRect.y = range.y - range.w * 0.5f;
                    mRect.width = range.z;
                    mRect.height = range.w;
                }
            }
            else if (widgetContainer != null)
            {
                Transform wt = widgetContainer.cachedTransform;
                Vector3 ws = wt.localScale;
                Vector3 wp = wt.localPosition;
                Vector3 ws2 = widgetContainer.localSize;
                Vector3 wp2 = widgetContainer.pivotOffset;
                // Shifts the pivot offset down by one so the rect starts from the widget's top
                // edge in NGUI's y-up space.
                wp2.y += (-1);

                wp2.x *= widgetContainer.localSize.x * ws.x;
                wp2.y *= widgetContainer.localSize.y * ws.y;
                mRect.x = wp.x + wp2.x;
                mRect.y = wp.y + wp2.y;
                mRect.width = ws2.x * ws.x;
                mRect.height = ws2.y * ws.y;
            }
            else if (uiCamera != null)
            {
                mRect = uiCamera.pixelRect;
            }
            else
            {
                return;
            }

            float x = mRect.width; //Preparing for single screen width Maxi scale 

            float y = mRect.height; //Preparing for single screen height Maxi scale 

            float s;
            if (mRoot != null)
            {
                s = (float)mRoot.activeHeight;
            }
            else s = 1;

            // Converts pixels to root units: with manualHeight 768 and a 1536 pixel high rect,
            // ratio 0.5 turns 2048 by 1536 into 1024 by 768.
            if (s != 1 && y > 1)
            {
                float ratio = mRoot.manualHeight / y;                   //  修改：分辨率是常数，按Widget高来缩放。

                x *= ratio;                                    //  x是屏幕宽度，随Widget高等比缩放。

                y *= ratio;
            }

            Vector3 ls = mTrans.localScale;
            // Picks the axis that shrinks more, so the content fits the screen; 2048 by 768
            // against 1024 by 768 gives ratios 2 and 1, so height wins.
            if (BasedOnMinStretch && useOrigine)
            {
                if ((x / originalSize.x) < (y / originalSize.y))
                {
                    // This overwrites the public style each frame, so the value set in the
                    // inspector is lost.
                    style = Style.BasedOnWidth;
                }
                else style = Style.BasedOnHeight;
            }

            if (!useOrigine)
            {
                if (style == Style.BasedOnHeight)
                {
                    ls.x = relativeSize.x * y;
                    ls.y = relativeSize.y * y;
                }
                else if (style == Style.BasedOnWidth)
                {
                    ls.x = relativeSize.x * x;
                    ls.y = relativeSize.y * x;
                }
                else
                {
                    if (style == Style.Both || style == Style.Horizontal)
                        ls.x = relativeSize.x * x;

                    if (style == Style.Both || style == Style.Vertical)
                        ls.y = relativeSize.y * y;
                }
            }
            //According  to fairly smart algorithm, Modify the original sprite
            else
            {
                if (style == Style.BasedOnHeight)
                {
                    // Scale is relativeSize times screen over design size: height 1536 with design
                    // 768 doubles the scale.
                    ls.x = relativeSize.x * y / originalSize.y;
                    ls.y = relativeSize.y * y / originalSize.y;
                }
                else if (style == Style.BasedOnWidth)
                {
                    ls.x = relativeSize.x * x / originalSize.x;
                    ls.y = relativeSize.y * x / originalSize.x;
                }
                else
                {
                    if (style == Style.Both || style == Style.Horizontal)
                        ls.x = relativeSize.x * x / originalSize.x;

                    if (style == Style.Both || style == Style.Vertical)
                        ls.y = relativeSize.y * y / originalSize.y;
                }
            }

            // Assigns only on change to avoid touching the transform each frame.
            if (mTrans.localScale != ls) mTrans.localScale = ls;
        }
    }
}
