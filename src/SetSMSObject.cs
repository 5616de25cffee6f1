/*
 * On start, this moves the object to the inspector x, y and z, but any coordinate left at 0 keeps
 * its current local value. It then optionally hides the object and disables its BoxCollider.
 */
using UnityEngine;
using LitJson;
using SimpleJson;

public class SetSMSObject : MonoBehaviour {

  public float x;
  public float y;
  public float z;
  public bool CloseShow;
  public bool boxColloder;
    // Use this for initialization
  void Start () {
	    // Example: with x=0 and y=50 on an object at (10,20,0), the result is (10,50,0); a
	    // deliberate 0 target cannot be set this way.
	    if(x == 0)
	      x = this.gameObject.transform.localPosition.x;
	    if(y == 0)
	      y = this.gameObject.transform.localPosition.y;
	    if(z == 0)
	      z = this.gameObject.transform.localPosition.z;
	    this.gameObject.transform.localPosition = new Vector3(x,y,z);
	    if(CloseShow)
	      this.gameObject.SetActive(false);
	    if(boxColloder)
      	this.gameObject.GetComponent<BoxCollider>().enabled = false;
}
  
  // Update is called once per frame
  void Update () {
    
  }
  
}
