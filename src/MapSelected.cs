/*
 * Highlights the object while the mouse is over it, restores its first material on exit, and loads
 * a scene when clicked.
 */
using UnityEngine;

public class MapSelected : MonoBehaviour {
	
	public Material m_Selected;  
	private Material m_Normal; 
	
	void Start () 
	{
		  m_Normal = renderer.material; 
	}

	
	
	void Update () {
		
	}
	
	void OnMouseOver()
	{
		 renderer.material = m_Selected; 
	}
	
	void OnMouseExit()
	{
		renderer.material = m_Normal; 
	}
	
	void OnMouseDown()
	{
		renderer.material = m_Normal;   
		Application.LoadLevel("CF3New"); 
	}
}
