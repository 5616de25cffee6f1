using UnityEngine;
///<summary>
/// 空中支援
///</summary>
public class AirAttack : MonoBehaviour
{

    public float Speed;//飞行速度

    private Transform _transform;//缓存trabsform

    public delegate void EventHandler();//自定义代理

    public event EventHandler BoomOver;//爆炸结束后调用
    public float BoomTimer;//爆炸计时
    public float BeginTimer;//开始爆炸计时
    public event EventHandler BeginBoom;//开始爆炸调用

    // Use this for initialization
    void Start()
    {
        _transform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        //向前移动
        _transform.position += (_transform.forward * Time.deltaTime * Speed);
        //爆炸计时
        BoomTimer -= Time.deltaTime;
        // Removes the whole parent prefab. Destroy takes effect at frame end, so BoomOver still
        // runs this frame.
        if (BoomTimer <= 0)
        {
            //删除所在预设
            Destroy(transform.parent.gameObject);
            if (BoomOver != null)
            {
                BoomOver();
            }
        }
        if (BeginBoom != null)
        {
            BeginTimer -= Time.deltaTime;
            if (BeginTimer <= 0)
            {
                BeginBoom();
                // Clearing the handler makes BeginBoom fire only once and stops BeginTimer
                // counting.
                BeginBoom = null;
            }
        }
    }
}
