/*
 * Lazily found or created singleton that holds the current GameState. It lives on the
 * GameManager-tagged object, which survives scene loads.
 */
using UnityEngine;

public class MngrGameState : MonoBehaviour {
	
	const string Tag = "GameManager";
	static MngrGameState _instance;
	
	public static MngrGameState Ins {
		get{
			if (_instance == null){
				GameObject go = GameObject.FindGameObjectWithTag(Tag);
				if(go==null)
				{
					QualityManager.CFDebug("Create MngrGameState");
					go = new GameObject("-GameManager");
					go.tag = Tag;
				}
				_instance = go.GetComponent<MngrGameState>();
				if (_instance == null){
					_instance = go.AddComponent<MngrGameState>();
				}
				// This resets to Lobby every time the instance is resolved anew. It also
				// overwrites a value set on an existing component.
				_instance.gameState = GameState.Lobby;
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		//执行时Awake在Start的前面(在第一帧时)
		DontDestroyOnLoad(gameObject);
	}
	
	void OnApplicationQuit()
	{
		// Clearing the static makes the next access search again.
		_instance = null;
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public GameState gameState;
}
