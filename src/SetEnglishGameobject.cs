using UnityEngine;
using LitJson;
using SimpleJson;

public class SetEnglishGameobject : MonoBehaviour {

  public bool IsFree;
  public float x;
  public float y;
  public float z;
  public bool CloseShow;
  public bool BoxEnabled;
    // Use this for initialization
  void Start () {
    // A free object hides itself if it starts while time is stopped (timeScale 0 or below).
    if (IsFree && Time.timeScale <= 0)
      this.gameObject.SetActive(false);
  }
  
  // Update is called once per frame
  void Update () {
    
  }
}
