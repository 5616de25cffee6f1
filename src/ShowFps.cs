/*
 * Shows frames per second on a label. It counts frames until more than _updateInterval seconds of
 * real time have passed, then divides the count by the elapsed time and resets the count. For
 * example, 62 frames over 1.03 s shows 60.19.
 */
using UnityEngine;

public class ShowFps : MonoBehaviour
{
    private float _time = 0;
    private int _count = 0;
    private float _updateInterval = 1;
    public UILabel lable;

    void Start()
    {
        _count = 0;
        _time = Time.realtimeSinceStartup;
    }
    void Update()
    {
        _count++;

        float timeNow = Time.realtimeSinceStartup; 
        if (timeNow > _updateInterval + _time)
        {
            float fps = (float)_count / (timeNow - _time);
            _time = timeNow;

            lable.text = "FPS : " + fps.ToString("f2");
            _count = 0;

        }


    }

}
