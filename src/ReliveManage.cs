/*
 * Each frame, this spawns one-off UI overlays from player state. While the stage counter is zero
 * and no active tutorial clone is found, it instantiates the tutorial prefab under this object and
 * pauses the game. In the joystick build, a level-gift panel is added under the GUI root when hero
 * level is 3 and heroes 1 and 2 are both locked. Otherwise the unlock-level panel appears once the
 * hero level reaches the configured limit, unless a gift flag or the already-unlocked flag is set.
 * isShowUnlockLevel stops either prompt from spawning more than once per component lifetime.
 */
using UnityEngine;

public class ReliveManage : MonoBehaviour {

  bool isShowUnlockLevel;

  // Use this for initialization
  void Start () {
    isShowUnlockLevel = false;
  }
  
  // Update is called once per frame
  void Update () {
    if (DataCentral.Visitor.Items.Stage == 0) {						//第一次开始游戏
      GameObject tutorialObj = GameObject.Find("Tutorial_Pub(Clone)");
      // The name includes the "(Clone)" suffix Unity gives instantiated copies, so a tutorial
      // spawned below blocks the next frame's spawn; GameObject.Find only returns active objects.
      if(tutorialObj == null || (tutorialObj != null && !tutorialObj.activeSelf)) {
        DataCentral.Visitor.Items.TutorialFinished = true;
        GameObject guideObj = Resources.Load("Game/Tutorial_Pub", typeof(GameObject)) as GameObject;
        GameObject go = (GameObject)GameObject.Instantiate(guideObj, Vector3.zero, Quaternion.identity);
        go.transform.parent = gameObject.transform;
        go.transform.localPosition = new Vector3(0, 0, -100);
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        // The pause is issued after the tutorial is parented and placed, so play halts with the
        // tutorial already shown.
        GameManager.GamePause();
      }
    }
    if (PublicStaticManage.useJoystickAndroid) {
      if(!isShowUnlockLevel) {
        if (DataCentral.Visitor.StageInfo.HeroLevel == 3 && DataCentral.Visitor.Items.Heroes[1].IsLocked && DataCentral.Visitor.Items.Heroes[2].IsLocked) {
          isShowUnlockLevel = true;
          GameObject cover = NGUITools.AddChild(HierarchyManager.Instance.GUIroot, Resources.Load("Frame/Panel-LevelGift-Joy") as GameObject);
          cover.SetActive(true);
        }
      }
    } else {
      // Example: with LevelUnlockLimit at 5, the first frame the hero level is 5 or more with
      // nothing unlocked opens the panel, and the flag blocks later frames.
      if(!PublicStaticManage.IsGift && !isShowUnlockLevel && !DataCentral.Visitor.itemManager.IsUnlockLevel && DataCentral.Visitor.StageInfo.HeroLevel>= DataCentral.ConstValue.LevelUnlockLimit){
        isShowUnlockLevel = true;
        showUnlockLevel(gameObject);
      }
    }
  }

	void showUnlockLevel(GameObject go){
		GameObject cover = Resources.Load ("UI/Panel-UnlockLevel", typeof(GameObject)) as GameObject;
		GameObject cover1 = (GameObject)Object.Instantiate(cover, Vector3.zero, Quaternion.identity);
		cover1.transform.parent = go.transform;
		cover1.transform.localPosition = new Vector3 (0,0,-200);
		cover1.transform.localScale=Vector3.one;
		cover1.transform.localRotation = Quaternion.identity;
	}

}
