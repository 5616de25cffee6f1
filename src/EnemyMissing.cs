/*
 * Fades every child MeshRenderer from its alpha to zero over d_Time seconds, then sends "MissOver"
 * to Target and removes itself; MissingObject attaches it at runtime with the object as its own
 * target. OnDisable restores full alpha.
 */
using UnityEngine;

/// <summary>
///  飞机爆炸消失
/// </summary>
public class EnemyMissing : MonoBehaviour
{

    public MeshRenderer[] meshRenders;

    private float tempTime;
    private float time;



    private string m_FunctionName = "MissOver";
    public GameObject Target;


    public float d_Time
    {
        get { return time; }
        set { time = value; }
    }

    void OnDisable()
    {
        SetMeshRendersAlpha(1.0f);
    }

    // Use this for initialization
    void Start()
    {
        // Start copies d_Time, so it must be set right after AddComponent, as MissingObject does.
        tempTime = d_Time;
        meshRenders = GetComponentsInChildren<MeshRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        MissingObj();
    }

    private void MissingObj()
    {
        //判断第一个物体的alpha是否为0
        if (meshRenders[0].material.color.a > 0.0f)
        {
            tempTime -= Time.deltaTime;
            SetMeshRendersAlpha(tempTime / time);
        }
        else
        {
            if (Target != null)
            {
                Target.SendMessage(m_FunctionName, SendMessageOptions.DontRequireReceiver);
            }
            Destroy(this);
        }


    }

    private void SetMeshRendersAlpha(float time)
    {
        foreach (MeshRenderer mr in meshRenders)
        {
            Color color = mr.material.color;
            mr.material.color = new Color(color.r, color.g, color.b, time);
        }
    }



    public static void MissingObject(GameObject gameObject, float time)
    {
        EnemyMissing enemyMissing = gameObject.AddComponent<EnemyMissing>();
        enemyMissing.Target = gameObject;
        enemyMissing.d_Time = time;
    }

}
