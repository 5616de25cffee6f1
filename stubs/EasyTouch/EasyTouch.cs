// Stand-in for EasyTouch and its EasyJoystick (Gesture, MovingJoystick). Nothing reads the screen:
// the host raises the touch and joystick events itself by invoking the static handlers
// (e.g. EasyTouch.On_TouchStart?.Invoke(gesture)) with the event objects it fills in.
using UnityEngine;

/// <summary>One touch, with its screen position in pixels (origin bottom-left).</summary>
public class Gesture
{
    public Vector2 position;

    /// <summary>Whether the touch is inside the rect; a GUI rect counts y from the top of the screen.</summary>
    public bool IsInRect(Rect rect, bool guiRect)
    {
        if (guiRect) rect = new Rect(rect.x, Screen.height - rect.y - rect.height, rect.width, rect.height);
        return rect.Contains(position);
    }
}

public class EasyTouch : MonoBehaviour
{
    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);

    public static TouchStartHandler On_TouchStart;
    public static TouchUpHandler On_TouchUp;
}

/// <summary>The state of a joystick as it moves: its name and its axis values (-1..1 each).</summary>
public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public delegate void JoystickMoveEndHandler(MovingJoystick move);

    public static JoystickMoveHandler On_JoystickMove;
    public static JoystickMoveEndHandler On_JoystickMoveEnd;

    /// <summary>Where the joystick sits on the screen, offset from its anchor.</summary>
    public Vector2 JoystickPositionOffset;

    /// <summary>The game's addition to EasyJoystick: places every joystick in the scene at (x, y).</summary>
    public static void setJoystickPositon(float x, float y)
    {
        foreach (EasyJoystick joystick in FindObjectsOfType(typeof(EasyJoystick)))
            joystick.JoystickPositionOffset = new Vector2(x, y);
    }
}
