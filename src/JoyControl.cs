/*
 * A drag-driven virtual joystick knob. Start records the knob's start position as the stick's
 * center and works out a mouse offset from the knob and background sizes. OnDrag moves the knob
 * under the pointer, measures its distance from the center, clamps it onto a circle of radius
 * joy_move_max when it is far enough out, and publishes the result in ControlPositionX and
 * ControlPositionY. Releasing the press snaps the knob to local origin.
 */
using UnityEngine;

public class JoyControl : MonoBehaviour
{
    //横
    public float ControlPositionX;
    //纵
    public float ControlPositionY;
    private float _init_position_x;
    private float _init_position_y;//记下初始化的时候的坐标，假想中心点
    private float joy_move_max;//拨杆可以移动的最大距离
    private float joy_drag_max;//开始有力矩的拨动半径
    private float mouse_drag_x;//鼠标拖拽重心
    private float mouse_drag_y;
    public float currentDistance;//当前半径
    private float max_angle_x1;
    private float max_angle_x2;
    private float max_angle_y1;
    private float max_angle_y2;
    private bool joy_move = false;
    private float NGWidth = 0.5f;
    private float NGHeight = 0.5f;

    public GameObject joystick;
    public GameObject joystickBackground;
    private float mouse_x;//鼠标在屏幕上x的偏离
    private float mouse_y;

    // Use this for initialization
    void Start()
    {
        // The knob's local position at Start is taken as the stick center for all distance and
        // clamping math.
        _init_position_x = this.transform.localPosition.x;
        _init_position_y = this.transform.localPosition.y;
        joy_move_max = 40.5f;
        joy_drag_max = 50.0f;
        mouse_drag_x = this.transform.localPosition.x;
        mouse_drag_y = this.transform.localPosition.y;
        max_angle_x1 = this.transform.localPosition.x - 5;
        max_angle_x2 = this.transform.localPosition.x + 5;
        max_angle_y1 = this.transform.localPosition.y + 5;
        max_angle_y2 = this.transform.localPosition.y - 5;
        // The pointer offset is the absolute knob x plus half the background's scale, and the same
        // for y.
        mouse_x = Mathf.Abs(joystick.transform.localPosition.x + joystickBackground.transform.localScale.x / 2);
        mouse_y = Mathf.Abs(joystick.transform.localPosition.y + joystickBackground.transform.localScale.y / 2);
    }

    void Update()
    {
        if (currentDistance > 0)
        {
        }
    }
    void OnDrag(Vector2 delta)
    {
        // Converts the screen mouse position into local units using the Start offset and a fixed
        // 20-unit shift.
        mouse_drag_x = Input.mousePosition.x - mouse_x + 20;
        mouse_drag_y = Input.mousePosition.y - mouse_y + 20;

        transform.localPosition = new Vector3(mouse_drag_x, mouse_drag_y, 0f);
        // Distance from the start point per axis, as the absolute coordinate difference (see
        // getAbs).
        this.currentDistance = Mathf.Sqrt(getAbs(transform.localPosition.x, _init_position_x) * getAbs(transform.localPosition.x, _init_position_x) + getAbs(transform.localPosition.y, _init_position_y) * getAbs(transform.localPosition.y, _init_position_y));
        // joy_drag_max (50) is larger than joy_move_max (40.5), so any distance of 50 or more is
        // clamped to 40.5. A distance between 40.5 and 50 is left where it is and marked as not
        // moving.
        if (this.currentDistance < joy_drag_max)
        {
            this.joy_move = false;
        }
        else
        {
            if (this.currentDistance > joy_move_max)
            {
                this.setJoyMoveMaxPosition();
                this.joy_move = true;
            }
            else
            {
                this.joy_move = true;
            }
        }
        // The knob position is read after clamping, so these values stay within the clamp radius
        // when joy_move is set.
        this.ControlPositionX = transform.localPosition.x;//通过在NGUI层限制拖动的范围
        this.ControlPositionY = transform.localPosition.y;//通过在NGUI层限制拖动的范围
    }
    void OnPress(bool isPress)
    {
        QualityManager.CFDebug("===========================" + isPress);
        if (!isPress)
        {
            // Resets to local origin rather than to the stored start position.
            transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }
    //取绝对误差
    private float getAbs(float x, float y)
    {
        // Example: getAbs(-3, 5) is 8.
        return Mathf.Abs(x - y);
    }
    //重置
    private void resetJoyPosition()
    {

    }
    //过直线上的点过 x 直线方程中交 y 的最大坐标
    private void setJoyMoveMaxPosition()
    {
        //k*(x-x0)=y-y0
        //xk-kx0-y+y0=0
        float k = (transform.localPosition.y - _init_position_y) / (transform.localPosition.x - _init_position_x);
        // Writes the drag line through the center as y = kx + b and substitutes it into the circle
        // of radius joy_move_max around the center, which gives a·x² + c·x + d = 0.
        float b = -k * _init_position_x + _init_position_y;
        float a = 1 + k * k;
        float c = 2 * (k * b - k * _init_position_y - _init_position_x);
        float d = _init_position_x * _init_position_x + b * b + _init_position_y * _init_position_y
        - 2 * b * _init_position_y - joy_move_max * joy_move_max;
        // With center (0, 0) and knob (60, 80): k = 1.333, b = 0, a = 2.778, c = 0, d = -1640.25.
        // That gives x = ±24.3, and the root on the knob's side yields (24.3, 32.4), which is 40.5
        // from the center.
        float x = (float)(-c + Mathf.Sqrt(c * c - 4 * a * d)) / (2 * a);
        float x2 = (-c - Mathf.Sqrt(c * c - 4 * a * d)) / (2 * a);
        //根据点与初始化点的左右位置判断对应的点，保证相应的点
        if (this.transform.localPosition.x > _init_position_x)
        {
            // Keeps the root on the same side of the center as the dragged knob, so the clamp
            // never flips the knob to the opposite side.
            if (x > _init_position_x)
            {
                this.transform.localPosition = new Vector3(x, x * k + b, 0f);
            }
            else
            {
                this.transform.localPosition = new Vector3(x2, x2 * k + b, 0f);
            }
        }
        else
        {
            if (x < _init_position_x)
            {
                this.transform.localPosition = new Vector3(x, x * k + b, 0f);
            }
            else
            {
                this.transform.localPosition = new Vector3(x2, x2 * k + b, 0f);
            }
        }
    }
}
