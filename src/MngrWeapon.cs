using UnityEngine;
using SimpleJson;

/// <summary>
/// Weapon panel holding the character and gun sprites only.
/// </summary>
public class MngrWeapon : MonoBehaviour {
	public UISprite charImg;
	public UISprite gunImg;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
