using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimationBugFixer : MonoBehaviour
{

    public Animation anim;

    IEnumerator PlayAnimation()
    {
        // Waits one second after each enable before the animation starts again.
        yield return new WaitForSeconds(1f);

        anim.enabled = true;
        anim.Play();

    }
	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnEnable()
    {
        StartCoroutine(PlayAnimation());
    }
}
