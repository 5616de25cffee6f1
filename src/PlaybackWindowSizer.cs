/*
 * In the editor only, marks where common screen sizes would end in the game view, and shows the
 * current size at the top left.
 */
using System.Collections.Generic;
using UnityEngine;


public class PlaybackWindowSizer : MonoBehaviour
{

    /// <summary>
    /// Each pair is width and height in pixels, and each one gets one marker.
    /// </summary>
    static KeyValuePair<int, int>[] Resolutions = new KeyValuePair<int, int>[]{
		new KeyValuePair<int, int>(320,   240),
		new KeyValuePair<int, int>(400,   240),
		new KeyValuePair<int, int>(800,   480),
		new KeyValuePair<int, int>(854,   480),
		new KeyValuePair<int, int>(960,   540),
		new KeyValuePair<int, int>(1024,  600),
		new KeyValuePair<int, int>(800,   600),
		new KeyValuePair<int, int>(1200,  800),
		new KeyValuePair<int, int>(1200,  800),
		new KeyValuePair<int, int>(1024,  768),
		new KeyValuePair<int, int>(960,  640),
	};

    void OnGUI()
    {
        // On any player build, nothing is drawn.
        if (Application.platform != RuntimePlatform.WindowsEditor &&
           Application.platform != RuntimePlatform.OSXEditor)
        {
            return;
        }

        GUIStyle style = new GUIStyle();
        style.alignment = TextAnchor.LowerRight;

        foreach (KeyValuePair<int, int> resolution in Resolutions)
        {
            // The label sits just left of and above the point (width, height); for 800x480 its
            // area is Rect(745, 465, 50, 15).
            GUILayout.BeginArea(new Rect(resolution.Key - 50 - 5, resolution.Value - 15, 50, 15));
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label(resolution.Key + "x" + resolution.Value, style, GUILayout.ExpandHeight(true));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            // A 5x5 box near the corner point; for 800x480 it is Rect(793, 473, 5, 5).
            GUI.Box(new Rect(resolution.Key - 5 - 2, resolution.Value - 5 - 2, 5, 5), string.Empty);
        }
        GUI.Label(new Rect(0, 0, 50, 20), Screen.width + "x" + Screen.height);
    }
}
