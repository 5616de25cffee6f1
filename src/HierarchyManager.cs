/*
 * Holds a scene-wide reference to the GUI root, found lazily through the object named
 * "-HierarchyManager"; other managers parent new panels under GUIroot.
 */
using UnityEngine;
public class HierarchyManager : MonoBehaviour {
	static HierarchyManager _Instance ;
	public static HierarchyManager Instance { 	
		get {
			if (_Instance == null) {
				_Instance = GameObject.Find ("-HierarchyManager").GetComponent<HierarchyManager> ();
			}
			return _Instance;
		}
	}
	
	public void OnApplicationQuit() {
		// release reference on exit
		_Instance = null;
	}
	public GameObject GUIroot;
	// Use this for initialization
	void Start () {
	}
	
	void Update () {
	
	}
}
