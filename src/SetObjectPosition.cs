using UnityEngine;
using LitJson;
using SimpleJson;

/// <summary>
/// Only holds inspector values; Start and Update do nothing.
/// </summary>
public class SetObjectPosition : MonoBehaviour {

  public float x;
  public float y;
  public float z;
  public bool CloseShow;
  
  void Start () {
    
  }
  
  // Update is called once per frame
  void Update () {
  
  }
}
