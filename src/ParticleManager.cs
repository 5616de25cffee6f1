/*
 * Plays hit effects. Each method moves a shared emitter transform to the hit point, turns it so
 * its up axis follows the surface normal, and emits a burst from each particle system kept for
 * that surface. Other scripts reach this component through the static Instance set in Awake.
 * Player-hit effects are placed at a fixed z of -115.6 and cleared before emitting. The dirt
 * colour follows the current map index.
 */
using UnityEngine;
using DataCentral;

public class ParticleManager : MonoBehaviour {


    public Transform        m_BloodTransform;
    public ParticleSystem[] m_BloodSystem;
    /// <summary>
    /// Each count array pairs with the system array of the same name by index: EmitPartical emits
    /// emitNum[i] particles from p[i], so every count array needs at least as many entries as its
    /// systems.
    /// </summary>
    public int[] m_BloodSystemNum;

    public Transform        m_DirtTransform;
    public ParticleSystem[] m_DirtSystem;
    public int[]  m_DirtSystemNum;

    public Transform        m_WaterTransform;
    public ParticleSystem[] m_WaterSystem;
    public int[] m_WaterSystemNum;

    public Transform        m_MetalTransform;
    public ParticleSystem[] m_MetalSystem;
    public int[]  m_MetalSystemNum;

    public ParticleSystem[] m_GrapShot;

    public ParticleSystem[] m_PlayerHitSystem;
    public int[]            m_PlayerHitSystemNum;
    public GameObject m_PlayerHitFx;

    /// <summary>
    /// Set by Awake, so it stays null until Awake has run. When there are several instances, the
    /// last one to wake wins.
    /// </summary>
    public static ParticleManager Instance;

    public Color[]  m_DirtColors;

	void Awake ()
    {
        Instance = this;
	}
	
	void Start ()
    {

	}
    public void AddBlood(RaycastHit hit)
    {
        AddBlood(hit.point, hit);
    }

    public void AddBlood(Vector3 pos ,RaycastHit hit)
    {
        SetPosAndDir(m_BloodTransform, pos, hit);
        EmitPartical(m_BloodSystem, m_BloodSystemNum);
    }

    public void AddMetal(RaycastHit hit)
    {
        AddMetal(hit.point, hit);
    }

    public void AddMetal(Vector3 pos ,RaycastHit hit)
    {
        SetPosAndDir(m_MetalTransform, pos, hit);
        EmitPartical(m_MetalSystem, m_MetalSystemNum);
    }


    public void AddWater(RaycastHit hit)
    {
        SetPosAndDir(m_WaterTransform, hit.point, hit);
        EmitPartical(m_WaterSystem, m_WaterSystemNum);
    }


    public void AddDirt(RaycastHit hit)
    {
        SetPosAndDir(m_DirtTransform, hit.point, hit);
        EmitPartical(m_DirtSystem, m_DirtSystemNum);
    }

    public void AddGrapShot(int grapId, RaycastHit hit)
    {
        m_GrapShot[grapId].transform.position   = hit.point;
        // The grape shot sets localRotation, unlike SetPosAndDir, which sets world rotation.
        // grapId indexes m_GrapShot directly.
        m_GrapShot[grapId].transform.localRotation   = Quaternion.FromToRotation(Vector3.up,hit.normal);
        m_GrapShot[grapId].Emit(5);
    }

    public void AddPlayerHitPartical()
    {
        // Chooses a random x between -1 and 1 at height 3 and moves the parent of the first
        // player-hit system there.
        Vector3 pos = new Vector3(Random.Range(-1f, 1f), 3f, -115.6f);
        m_PlayerHitSystem[0].transform.parent.transform.position = pos;
        EmitParticalWithClean(m_PlayerHitSystem, m_PlayerHitSystemNum);
    }

    public void AddPlayerHitPartical(float xPos)
    {
        // m_PlayerHitFx goes to the given x. The call below still moves the first system's parent
        // to a random x.
        m_PlayerHitFx.transform.position = new Vector3(xPos,3f, -115.6f);
        AddPlayerHitPartical();
    }

    void SetPosAndDir(Transform t, Vector3 pos, RaycastHit hit)
    {
        t.position = pos;
        t.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
    }

    public void EmitPartical(ParticleSystem[] p, int[] emitNum)
    {
        for (int i = 0; i < p.Length; i++)
        {
            p[i].Emit(emitNum[i]);
        }
    }

    void EmitParticalWithClean(ParticleSystem[] p, int[] emitNum)
    {
        for (int i = 0; i < p.Length; i++)
        {
            // Clear removes particles still alive from the last hit, so only the new burst shows.
            p[i].Clear();
            p[i].Emit(emitNum[i]);
        }
    }

    /// <summary>
    /// mapIndex indexes m_DirtColors, so there must be one colour for each map.
    /// </summary>
    public void ChangeMaterial()
    {
        m_GrapShot[0].renderer.material.SetColor("_TintColor", m_DirtColors[GameManager.Instance.mapIndex]);
    }

    public  Color  GetDirtColor()
    {
        return m_DirtColors[GameManager.Instance.mapIndex]; ;
    }
}
