/*
 * Plays the assigned particle system, passing restart != 0 as Play's bool argument, and logs a
 * warning when no system is assigned.
 */
using UnityEngine;
using DataCentral;

public class ParticlePlayer : MonoBehaviour
{

    public ParticleSystem particle;
    void Start ()
    {
		
	}

    public void PlayParticle(int restart)
    {
        if (particle != null)
        {
            particle.Play((restart != 0) ? true : false);
        }
        else
        {
            QualityManager.CFDebugWarnning("Dont Have Particle");
        }
    }

    
    void Update () {
		
	}
}
