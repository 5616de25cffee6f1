using UnityEngine;
using LitJson;
using SimpleJson;

/// <summary>
/// Only carries the isAchievement flag; Start and Update do nothing.
/// </summary>
public class SetQuestPostion : MonoBehaviour {

  public bool isAchievement;
  // Use this for initialization
  void Start () {
  
  }
  
  // Update is called once per frame
  void Update () {
  
  }
}
