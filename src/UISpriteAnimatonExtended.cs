using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Extended to the UISpriteAnimation so that when it is finished, 
/// auto destory the Object 
/// </summary>
/// 

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimatonExtended : IgnoreTimeScale
{
    /// <summary>
    /// Sprite frame animation that stops, raises onFinished and may destroy itself after its last
    /// frame when not looping.
    /// </summary>
    public delegate void OnFinished();

    public bool mDestoryAfterFinish = false;

    public OnFinished onFinished;

    UISprite mSprite;
    float mDelta = 0f;
    int mIndex = 0;
    private UISpriteAnimation spriteAnimation;

    [SerializeField]
    int mFPS = 30;
    [SerializeField]
    string mPrefix = string.Empty;
    [SerializeField]
    bool mLoop = true;

    bool mPlaying = true;

    List<string> mSpriteNames = new List<string>();

    /// <summary>
    /// Number of frames in the animation.
    /// </summary>
    public int frames { get { return mSpriteNames.Count; } }

    /// <summary>
    /// Animation framerate.
    /// </summary>
    public int frameRate { get { return mFPS; } set { mFPS = value; } }

    /// <summary>
    /// Set the name prefix used to filter sprites from the atlas.
    /// </summary>

    public string namePrefix
    {
        get
        {
            return mPrefix;
        }
        set
        {
            if (mPrefix != value)
            {
                mPrefix = value;
                RebuildSpriteList();
            }
        }
    }

    /// <summary>
    /// Set whether the animation will loop when it reaches the end.
    /// </summary>

    public bool loop { get { return mLoop; } set { mLoop = value; } }

    /// <summary>
    /// Returns whether this animation will still perform logic or not.
    /// </summary>

    public bool isPlaying { get { return mPlaying; } }

    /// <summary>
    /// Automatically find all the sprites and rebuild the animation upon start.
    /// </summary>
    void Start()
    {
        RebuildSpriteList();
    }

    /// <summary>
    /// Advance the animation.
    /// </summary>

    void Update()
    {
        bool wasPlaying = mPlaying;
        // Needs at least two frames and a positive frame rate; one frame or zero fps never
        // advance.
        if (mPlaying && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f)
        {
            mDelta += Time.deltaTime;
            float rate = 1f / mFPS;
            // Advances at most one frame per update, so a low frame rate of the game slows the
            // animation.
            if (rate < mDelta)
            {
                mDelta = (rate > 0f) ? mDelta - rate : 0f;
                if (++mIndex >= mSpriteNames.Count)
                {
                    mIndex = 0;
                    // After the last frame, a non looping animation stops on index 0 without
                    // showing it.
                    mPlaying = loop;
                }

                if (mPlaying)
                {
                    mSprite.spriteName = mSpriteNames[mIndex];
                    mSprite.MakePixelPerfect();
                }
            }
        }

        // onFinished runs once, on the frame the animation stops.
        if (wasPlaying && !isPlaying)
        {
            if (onFinished != null)
            {
                onFinished();
            }

            if (mDestoryAfterFinish)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Rebuild the sprite list first thing.
    /// </summary>

    void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();

        if (mSprite != null && mSprite.atlas != null)
        {
            List<UIAtlas.Sprite> sprites = mSprite.atlas.spriteList;

            for (int i = 0, imax = sprites.Count; i < imax; ++i)
            {
                UIAtlas.Sprite sprite = sprites[i];

                // An empty prefix takes every sprite in the atlas.
                if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
                {
                    mSpriteNames.Add(sprite.name);
                }
            }
            // Frames play in sorted name order, so numbers need equal padding, as in 01 to 10.
            mSpriteNames.Sort();
        }
    }

    /// <summary>
    /// Reset the animation to the beginning.
    /// </summary>
    public void Reset()
    {
        // Does not clear mDelta, so leftover time carries into the next run.
        mPlaying = true;
        mIndex = 0;
    }
}
