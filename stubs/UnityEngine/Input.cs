// Stand-in for Unity's Input: no device; the host sets what the player does. A key pressed or released
// through PressKey/ReleaseKey reads as down/up during the next frame stepped, and as held from its down
// frame until its up frame; axes, the mouse position, the acceleration and the device orientation keep
// what the host set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, A = 97, F = 102, S = 115, KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Break = 318, Menu = 319
    }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> upFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 acceleration { get; set; }
        public static Vector3 mousePosition { get; set; }
        public static DeviceOrientation deviceOrientation { get; set; }

        /// <summary>Host: the key goes down in the next frame stepped.</summary>
        public static void PressKey(KeyCode key) => downFrame[key] = Time.frameCount + 1;
        /// <summary>Host: the key comes up in the next frame stepped.</summary>
        public static void ReleaseKey(KeyCode key) => upFrame[key] = Time.frameCount + 1;
        /// <summary>Host: sets a named axis ("Horizontal", "Mouse X", ...) until set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void Reset()
        {
            downFrame.Clear(); upFrame.Clear(); axes.Clear();
            acceleration = mousePosition = Vector3.zero;
            deviceOrientation = DeviceOrientation.Unknown;
        }

        public static bool GetKeyDown(KeyCode key) => downFrame.TryGetValue(key, out int f) && f == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => upFrame.TryGetValue(key, out int f) && f == Time.frameCount;
        public static bool GetKey(KeyCode key) => downFrame.TryGetValue(key, out int d) && d <= Time.frameCount
            && !(upFrame.TryGetValue(key, out int u) && u > d && u <= Time.frameCount);
        public static bool anyKeyDown => downFrame.Values.Contains(Time.frameCount);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
    }
}
