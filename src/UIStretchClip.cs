using UnityEngine;

/// <summary>
/// Stretch the sides of the sprite, relative to the other side.
/// For example, the left side scales up when the right side is moved to the right.
/// </summary>
public class UIStretchClip : MonoBehaviour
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

    public bool useOrigine = true;
    public Vector2 originalSize = new Vector2(1024, 768);

    /// <summary>
    /// Defaults to true here, unlike the other stretcher, so style follows the tighter axis by
    /// default.
    /// </summary>
    public bool BasedOnMinStretch = true;

    Transform mTrans;
    UIRoot mRoot;
    Animation mAnim;
    Rect mRect;
    Vector4 panelorgRange;
    bool initclipPos;
    /// <summary>
    /// Cache the animation and transform.
    /// </summary>
    void Awake()
    {
        mAnim = animation;
        mRect = new Rect();
        mTrans = transform;
    }

    void OnEnable()
    {
        initclipPos = true;

        // Resets the vertical position on enable so scrolled content starts at the top.
        transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);

        QualityManager.CFDebug("++++++++++set location" + transform.localPosition);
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
    }

    /// <summary>
    /// Perform the stretching.
    /// </summary>
    void LateUpdate()
    {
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

            float s;//Preparing for image width&height(&export from UI tools) Mini scale if there is an image offset             
            if (mRoot != null)
            {
                s = (float)mRoot.activeHeight;
            }
            else
            {
                s = 1;
            }

            // Same pixel to root unit conversion as UISmartStretch, based on the root's manual
            // height.
            if (s != 1 && y > 1)
            {
                float ratio = mRoot.manualHeight / y;
                x *= ratio;
                y *= ratio;
            }

            Vector3 ls = mTrans.localScale;

            if (BasedOnMinStretch && useOrigine)
            {
                if ((x / originalSize.x) < (y / originalSize.y))
                {
                    style = Style.BasedOnWidth;
                }
                else style = Style.BasedOnHeight;
            }

            // Only a clipped panel on this object is resized; widgets and scale are never touched
            // here.
            UIPanel panel = GetComponent<UIPanel>();

            if (panel != null && panel.clipping != UIDrawCall.Clipping.None && useOrigine)
            {
                Vector4 v = panel.clipRange;

                if (style == Style.BasedOnHeight)
                {


                    // Clip size scales from the size captured at Start, so repeated frames do not
                    // compound.
                    v.z = panelorgRange.z * y / originalSize.y;
                    v.w = panelorgRange.w * y / originalSize.y;
                }
                else if (style == Style.BasedOnWidth)
                {
                    v.z = panelorgRange.z * x / originalSize.x;
                    v.w = panelorgRange.w * x / originalSize.x;
                }
                else
                {
                    if (style == Style.Both || style == Style.Horizontal)
                        v.z = panelorgRange.z * x / originalSize.x;
                    if (style == Style.Both || style == Style.Vertical)
                        v.w = panelorgRange.w * y / originalSize.y;
                }

                // The first frame after enable also zeroes y, recentring the clip; later frames
                // keep y from scrolling.
                if (initclipPos)
                {
                    v.x = 0;
                    v.y = 0;
                    initclipPos = false;
                }
                // x is always zeroed, so the clip never moves horizontally.
                v.x = 0;
                panel.clipRange = v;
            }
        }
    }
}
