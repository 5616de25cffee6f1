using UnityEngine;
///<summary>
/// 空中攻击机
///</summary>
public class AttackPlane : MonoBehaviour
{
    public float Begin;//开始倒计时（时间后开始丢炮弹）
    public float putTime;//丢炸弹间隔时间
    public GameObject boomShell;//炸弹皮肤
    public bool isAirHelp = false;//是否为呼叫空袭


    private float _time;//记时
    private int _count = 4;//丢炸弹次数
    // Use this for initialization
    void Start()
    {
        // The first drop comes after Begin + putTime, then every putTime, for 4 drops. With Begin
        // 1 and putTime 0.5, drops happen at 1.5, 2, 2.5 and 3 s.
        _time = Begin + putTime;
    }

    // Update is called once per frame
    void Update()
    {
        _time -= Time.deltaTime;
        if (_time <= 0 && _count > 0) //如果等于或小于0，并且丢炸弹数大于0，
        {
            //丢炸弹
            _count--;
            _time = putTime;
            PutBoomShell();
        }
    }
    /// <summary>
    /// 丢炸弹
    /// </summary>
    void PutBoomShell()
    {
        if (!isAirHelp) //不是就执行以下方法
        {
            //生成炸弹，方向随机
            GameObject pObj = Instantiate(boomShell, transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            // The boomShell prefab needs a Rigidbody, or this line throws.
            pObj.rigidbody.velocity = new Vector3(Random.Range(-3f, 3f), 0, 0);//炸弹方向随机
        }
        else //是执行以下方法
        {
            Vector3 psoVec = transform.position;
            // Air-help bombs start 10 back on z, are thrown forward at 10 on z, and spread wider
            // sideways (±5 versus ±3).
            psoVec.z = psoVec.z - 10;

            //生成炸弹，方向随机
            var pObj = Instantiate(boomShell, psoVec, Quaternion.identity) as GameObject;
            pObj.rigidbody.velocity = new Vector3(Random.Range(-5f, 5f), 0, 10);//炸弹方向
        }

    }
}
