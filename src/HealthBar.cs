/*
 * Wraps an NGUI UISlider. Start caches it and applies the inspector percent and posBar; the public
 * methods later change the value, scale, position and visibility.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    UISlider barSlider;

    public float percent = 1.0f;

    public float scale = 1.0f;

    public bool visibility = true;

    public Vector2 posBar;

    // Use this for initialization
    void Start()
    {
        barSlider = gameObject.GetComponent<UISlider>();
        UpdateValue(percent);
        UpdatePosition(posBar);
    }

    // Update is called once per frame
    void Update()
    {

    }

    //调整sprite 的位置
    public void UpdatePosition(Vector2 pos)
    {
        // Shifts left by half the scaled full width so the bar centres on pos: fullSize.x 100 at
        // scale 0.5 with pos.x 0 gives x = -25. Current scale is used, so rescale before
        // repositioning.
        gameObject.transform.localPosition = new Vector3(pos.x - barSlider.fullSize.x* gameObject.transform.localScale.x*0.5f, pos.y, 0);
    }

    public void UpdateScale(float pos)
    {
        gameObject.transform.localScale = new Vector3(pos, pos, 0);
    }
    //调整sprite的值
    public void UpdateValue(float pos)
    {
        barSlider.sliderValue = pos;
    }

    public void SetVisible(bool param)
    {
        // Only toggles the slider component; ShutDown is what deactivates the whole object.
        barSlider.enabled = param;
    }

    //删除对象
    public void ShutDown()
    {
        QualityManager.CFDebug("HealthBar: deactive self");
        GameObject gobj = gameObject;
        NGUITools.SetActiveSelf(gobj, false);
    }
}
