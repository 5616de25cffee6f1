/*
 * Shot timers: reading ReachTime is true once m_Begin seconds after Start or Reset, then at most
 * every 5 s, and each success zeroes the counter behind ReachTime1. ReachTime1 adds the frame time
 * on each read while IsCanShot holds and turns true after 2 s of it.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    private const float m_Duration = 2f;
    public enum AttackType
    {
        DEST_ATTACK,//一直死亡
        ANY_ATTACK	//攻击之后回复
    }

    private float m_Duaration = 5f;
    private float m_Elapse;
    private AttackType m_Attacktype;
    public float m_Begin;
    private float m_ElapseA;
    private bool m_bCanShot = false;

    public bool IsCanShot
    {
        get { return m_bCanShot; }
        set { m_bCanShot = value; }
    }




    // Use this for initialization
    void Start()
    {
        m_Elapse = Time.time + m_Begin;
        IsCanShot = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Reset()
    {
        m_Elapse = Time.time + m_Begin;
        IsCanShot = true;
    }


    /// <summary>
    /// Reading this property changes state: with m_Begin 1 and Start at t=10, it is first true
    /// after t=11, then after about t=16.
    /// </summary>
    public bool ReachTime
    {
        get
        {
            if (Time.time > m_Elapse)
            {
                m_Elapse = Time.time + m_Duaration;
                m_ElapseA = 0;
                return true;
            }
            return false;
        }
    }

    public bool ReachTime1
    {
        get
        {
            if (!m_bCanShot)
                return false;
            // Every read adds one deltaTime, so reading it twice in a frame counts that frame
            // twice.
            m_ElapseA += Time.deltaTime;
            if (m_ElapseA >= m_Duration)
            {
                return true;
            }
            return false;
        }
    }
}
