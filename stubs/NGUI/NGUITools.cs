// Stand-in for NGUI 2.x's helpers: NGUITools, NGUIMath, BetterList<T> and Localization. No language
// file is shipped, so Localization has no dictionary loaded and Get returns the key itself; setting
// currentLanguage keeps the name and tells the UI (OnLocalize) as NGUI does after loading one.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    static float mGlobalVolume = 1f;
    static bool mLoaded;

    /// <summary>Volume of every UI sound, kept in PlayerPrefs "Sound" as NGUI does.</summary>
    public static float soundVolume
    {
        get
        {
            if (!mLoaded) { mLoaded = true; mGlobalVolume = PlayerPrefs.GetFloat("Sound", 1f); }
            return mGlobalVolume;
        }
        set
        {
            if (mLoaded && mGlobalVolume == value) return;
            mLoaded = true;
            mGlobalVolume = value;
            PlayerPrefs.SetFloat("Sound", value);
        }
    }

    public static AudioSource PlaySound(AudioClip clip) => PlaySound(clip, 1f);

    /// <summary>Plays the clip once, scaled by soundVolume, from an AudioSource on the main camera
    /// (where the listener is); nothing plays when the volume is (nearly) zero.</summary>
    public static AudioSource PlaySound(AudioClip clip, float volume)
    {
        volume *= soundVolume;
        if (clip == null || volume <= 0.01f) return null;
        Camera cam = Camera.main ?? Object.FindObjectOfType(typeof(Camera)) as Camera;
        if (cam == null) return null;
        AudioSource source = cam.GetComponent<AudioSource>() ?? cam.gameObject.AddComponent<AudioSource>();
        source.PlayOneShot(clip, volume);
        return source;
    }

    /// <summary>Instantiates the prefab under the parent, at its origin with no rotation and unit scale, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.gameObject.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>The first active camera whose culling mask draws the layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera)))
            if ((cam.cullingMask & (1 << layer)) != 0) return cam;
        return null;
    }

    public static void SetActiveSelf(GameObject go, bool state) => go.SetActive(state);

    /// <summary>Activates the object, and its children too if none of them is active (the nested scheme
    /// of Unity 4); deactivating only turns the object itself off.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (state) Activate(go.transform); else go.SetActive(false);
    }

    public static void SetActiveChildren(GameObject go, bool state)
    {
        foreach (Transform child in go.transform)
            if (state) Activate(child); else child.gameObject.SetActive(false);
    }

    static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) return;
        foreach (Transform child in t) Activate(child);
    }
}

public static class NGUIMath
{
    /// <summary>World bounds of the widgets on the object and its active children (a point at the
    /// object when it has none). Each widget spans its local size around its pivot.</summary>
    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {
        UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(trans.position, Vector3.zero);
        Bounds b = default;
        bool first = true;
        foreach (UIWidget w in widgets)
        {
            Vector2 size = w.localSize, offset = w.pivotOffset;
            float x = (offset.x + 0.5f) * size.x, y = (offset.y - 0.5f) * size.y;
            size *= 0.5f;
            Transform wt = w.cachedTransform;
            foreach (Vector3 corner in new[] { new Vector3(x - size.x, y - size.y), new Vector3(x - size.x, y + size.y),
                                               new Vector3(x + size.x, y + size.y), new Vector3(x + size.x, y - size.y) })
            {
                Vector3 v = wt.TransformPoint(corner);
                if (first) { b = new Bounds(v, Vector3.zero); first = false; } else b.Encapsulate(v);
            }
        }
        return b;
    }
}

public class BetterList<T>
{
    readonly List<T> items = new List<T>();
    public void Add(T item) => items.Add(item);
    public T[] ToArray() => items.ToArray();
}

public class Localization : MonoBehaviour
{
    static Localization mInst;
    string mLanguage;

    /// <summary>The one Localization: the scene's, else a new one that lives across levels.</summary>
    public static Localization instance
    {
        get
        {
            if (mInst == null)
            {
                mInst = FindObjectOfType(typeof(Localization)) as Localization;
                if (mInst == null)
                {
                    var go = new GameObject("_Localization");
                    DontDestroyOnLoad(go);
                    mInst = go.AddComponent<Localization>();
                }
            }
            return mInst;
        }
    }

    public string currentLanguage
    {
        get => mLanguage;
        set
        {
            if (mLanguage == value) return;
            mLanguage = value;
            foreach (UIRoot root in FindObjectsOfType(typeof(UIRoot)))
                root.BroadcastMessage("OnLocalize", this, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>The text for the key in the current language; with no dictionary loaded, the key itself.</summary>
    public string Get(string key) => key;
}
