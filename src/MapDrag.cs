/*
 * Lets the player drag this object across the ground plane. A press records where the mouse ray
 * hits a collider, and each drag frame moves the object by the flattened change since the last
 * hit.
 */
using UnityEngine;

/// <summary>
/// Map 拖拽脚本
/// </summary>
public class MapDrag : MonoBehaviour {
	
	private Vector3 oldPos = Vector3.zero; 
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	/// <summary>
	/// 记录鼠标按下时的点
	/// </summary>
	void OnMouseDown()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);  
        RaycastHit hit;  
        if (Physics.Raycast(ray, out hit))
		{ 
			oldPos = hit.point;  
			oldPos.y = 0; 
		}
	}
	
	void OnMouseDrag()
	{
			
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);  
        RaycastHit hit;  
        if (Physics.Raycast(ray, out hit))
		{  
			Vector3 newPos = hit.point; 
			newPos.y = 0; 
			// Moving by the change between hits, not to the hit point, keeps the grab offset.
			// Zeroing y keeps the object at its height.
			this.transform.position += (newPos - oldPos); 
			oldPos = newPos;    
		} 
	}
}
