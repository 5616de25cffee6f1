/*
 * Explosion effects for a dying enemy. Boom spawns one explosion plus an optional ground hole;
 * ShipBoom and BossBoom are coroutines that spawn four rounds half a second apart. Each variant
 * with an m_Target set re-enables the component and restarts an m_ExpTime countdown. When the
 * countdown ends, Update disables the component and sends FunctionName to m_Target. The volume
 * value goes to the DestroyObj inside the spawned effect.
 */
using UnityEngine;
using System.Collections;

public class EnemyBoom : MonoBehaviour
{
    public GameObject m_ExpPrefab;
    public GameObject m_Target;
    public float m_ExpTime;
    public GameObject m_HolePrefab;

    private float time;
    public string FunctionName = "OnBoomOver";
    void Start()
    {
        time = m_ExpTime;
    }

    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0f)
        {
            // Disabling before sending means each countdown sends its message exactly once.
            enabled = false;
            m_Target.SendMessage(FunctionName, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Boom(float offset)
    {
        //第一个位置添加爆炸效果
        GameObject o = Instantiate(m_ExpPrefab,
                                   transform.position, Quaternion.Euler(0f, 180f, 0f)) as GameObject;
        DestroyObj deso = o.GetComponentInChildren<DestroyObj>();
        if (deso == null)
        {
            QualityManager.CFDebugError("object have no DestroyObj compent");
        }
        // Volume offset for the DestroyObj found among the explosion's children.
        deso.offsetVolume = offset;

        if (m_Target != null)
        {
            enabled = true;
            time = m_ExpTime;
        }

        AddHole();
    }

    public IEnumerator ShipBoom(float volume)
    {
        if (m_Target != null)
        {
            enabled = true;
            time = m_ExpTime;
        }
        // Explosions spread ±5 on x and sit 2 units toward -z; the countdown starts before the
        // first of the four, which cover about 2 s.
        float offset = 5f;
        for (var i = 0; i < 4; i++)
        {
            GameObject o = Instantiate(m_ExpPrefab,
                                       transform.position + new Vector3(Random.Range(-offset, offset), 0f, -2.0f), Quaternion.Euler(0f, 180f, 0f)) as GameObject;
            DestroyObj deso = o.GetComponentInChildren<DestroyObj>();
            if (deso == null)
            {
                QualityManager.CFDebugError("object have no DestroyObj compent");
            }
            deso.offsetVolume = volume;
            yield return new WaitForSeconds(0.5f);
        }


    }

    public IEnumerator BossBoom(float volume)
    {
        if (m_Target != null)
        {
            enabled = true;
            time = m_ExpTime;
        }
        float offset = 3f;
        for (var i = 0; i < 4; i++)
        {
            GameObject o = Instantiate(m_ExpPrefab,
                                       transform.position + new Vector3(Random.Range(-offset, offset), Random.Range(1.0f, 3.0f), Random.Range(-4f, 4f)), Quaternion.Euler(0f, 180f, 0f)) as GameObject;
            // Bosses get two explosions per round, eight in all, scattered ±3 on x, 1–3 up and ±4
            // on z. Only the first of each pair gets the volume.
            Instantiate(m_ExpPrefab,
                        transform.position + new Vector3(Random.Range(-offset, offset), Random.Range(1.0f, 3.0f), Random.Range(-4f, 4f)), Quaternion.Euler(0f, 180f, 0f));
            DestroyObj deso = o.GetComponentInChildren<DestroyObj>();
            if (deso == null)
            {
                QualityManager.CFDebugError("object have no DestroyObj compent");
            }
            deso.offsetVolume = volume;
            yield return new WaitForSeconds(0.5f);
        }


    }

    void AddHole()
    {
        if (m_Target != null && m_HolePrefab != null)
        {
            // Hole is dropped to y = 0 under the enemy, and only when both a target and a hole
            // prefab are set.
            Vector3 position = new Vector3(transform.position.x, 0.0f, transform.position.z);
            Instantiate(m_HolePrefab, position, Quaternion.identity);
        }
    }

}
