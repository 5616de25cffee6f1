/*
 * Flies a rocket along a Bezier curve over 2 seconds, turning it to face each step of travel. At
 * the end it raises ShipAmmoOver, may drop mBoomPrefab at m_From, and destroys itself.
 * mIsRocketEnemy picks a nearer target row and limits the explosion to rockets flagged IsHitEnemy.
 */
using UnityEngine;

public class EnemyRocket : MonoBehaviour {

    public event EventHandler ShipAmmoOver;
    public delegate void EventHandler();

    Vector3 m_From;
    Vector3 m_To;
    public float Speed;

    Bezier bezier;


    float m_Time;
    private float m_FinishedTime;
    public float m_Anchor;
    public GameObject mBoomPrefab;

    public bool mIsRocketEnemy;
    public bool IsHitEnemy;

    void Start()
    {
        m_Time = 2;

        m_From = new Vector3(Random.Range(-3f, 3f), 0.55f, -125 + Random.Range(-1f, 1f));
        if (mIsRocketEnemy)
        {
            m_From = new Vector3(Random.Range(-3f, 3f), 0.55f, -113.0f + Random.Range(-1f, 1f));
        }
        bezier = new Bezier(transform.position, new Vector3(0, m_Anchor, 0), Vector3.zero, m_From);
    }

    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        m_FinishedTime += Time.deltaTime;
        // The flight stops 0.2 s early: with m_Time = 2 the last sampled t is just under 0.9, and
        // the finish branch runs on the first frame at or past 1.8 s.
        if (m_FinishedTime < m_Time - 0.2f)
        {
            Vector3 pos = bezier.GetPointAtTime(m_FinishedTime / m_Time);
            transform.rotation = Quaternion.LookRotation(pos - transform.position);
            transform.position = pos;
        }
        else
        {
            if (ShipAmmoOver != null)
            {
                ShipAmmoOver();
            }
            if (!mIsRocketEnemy)
            {
                // Rockets that are not rocket-enemy shots always explode, at z -116 in place of
                // the random row.
                m_From.z = -116.0f;
            }

            if (IsHitEnemy || !mIsRocketEnemy)
            {
                Instantiate(mBoomPrefab, m_From, Quaternion.identity);
            }
            // Destroy takes effect after this frame, so the event and the explosion happen only
            // once.
            Destroy(gameObject);

        }
    }
}
