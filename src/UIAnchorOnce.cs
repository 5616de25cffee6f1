using UnityEngine;
using System.Collections;

/// <summary>
/// Copies the anchor's world position each time the object is enabled, without following it
/// afterwards.
/// </summary>
public class UIAnchorOnce : MonoBehaviour
{
    /// <summary>
    /// Target widget or panel to base the anchor on.
    /// </summary>
    public Transform anchor;

    void Start()
    {
    }

    void OnEnable()
    {
        StartCoroutine(DoAnchor());
    }

    IEnumerator DoAnchor()
    {
        // The short wait lets the anchor settle its layout first; anchor must not be null when it
        // fires.
        yield return new WaitForSeconds(0.1f);
        gameObject.transform.position = anchor.position;
        QualityManager.CFDebug("anchor position" + anchor.position);
    }
}
