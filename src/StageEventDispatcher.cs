using UnityEngine;

/// <summary>
/// Only holds the player and stage references; it has no behaviour of its own.
/// </summary>
public class StageEventDispatcher : MonoBehaviour {
	public PlayerController m_Player;
	public GameStage m_GameStage;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
