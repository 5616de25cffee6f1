using UnityEngine;
using SimpleJson;

public class ShellItemManager : LevelUpItemManager {
  public UILabel hpGrow;
  public UILabel hpLabel;
  public UILabel hpOld;



  public override void InitContent (int id, DataCentral.IWeaponItem item)
	{
	 	 
		base.InitContent(id, item);
    hpLabel.text = Localization.Instance.Get ("lblShell");
    UpdateContent(false);
        
  }

  public override void UpdateContent(bool isWin) {
    hpGrow.text = "+" + (CurrentItem._gHp - CurrentItem._oHp).ToString();
    hpOld.text = CurrentItem._hp.ToString();
    StatusItemMessage itemMsg;
    itemMsg = new StatusItemMessage();
    itemMsg.statusTypes = new DataCentral.ItemType[] { DataCentral.ItemType.Shell };
    itemMsg.startPoint = this.transform;

    if (isWin)
    {
      this.SendMessageUpwards("StartPlay", itemMsg);
      GameObject firework = NGUITools.AddChild(this.gameObject, Resources.Load("UI/Shop/fxBuySuccess") as GameObject);
      firework.GetComponent<SpriteAnimationController>().destroyAfterPlay = true;
      PlayAudio();

    }
  }
    
    private void PlayAudio() {
      if (MngrPref.Instance.soundOn) {
        NGUITools.PlaySound(AudioIndexer.Instance.buySuccess);
      }
    }
    
}
