/*
 * Tints this object's renderer material on Start with ParticleManager's dirt color, through the
 * "_TintColor" shader property.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {

	
	void Start () {
		ChangeParticleColor (gameObject, ParticleManager.Instance.GetDirtColor (), "_TintColor");
	}
	
	public static void ChangeParticleColor(GameObject target,Color toColor,string isTintColor){
		target.renderer.material.SetColor(isTintColor,toColor);
	}

}
