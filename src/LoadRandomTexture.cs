/*
 * Assigns the "UI/Loading/loading_1" texture to this object's UITexture each time the object is
 * enabled.
 */
using UnityEngine;

public class LoadRandomTexture : MonoBehaviour {

	UITexture LoadTexture ;
	
	void Start () {
	}	
	
	void OnEnable() {
		LoadTexture = GetComponent<UITexture>();
		LoadTexture.mainTexture = Resources.Load( "UI/Loading/loading_1" ) as Texture;
	}
	void Update () {	
	}
}
