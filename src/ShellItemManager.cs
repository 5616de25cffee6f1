/*
 * This is the level-up row for the shell weapon. InitContent lets the base class store the weapon
 * item, sets the title label, then draws the values. UpdateContent shows the current value and the
 * gain to the next level. On a win it also sends StartPlay upward with the Shell type, adds a
 * self-destroying purchase effect and plays the buy sound if sound is on.
 */
using UnityEngine;
using SimpleJson;

public class ShellItemManager : LevelUpItemManager {
  public UILabel hpGrow;
  public UILabel hpLabel;
  public UILabel hpOld;



  public override void InitContent (int id, DataCentral.IWeaponItem item)
	{
	 	 
		// UpdateContent reads weaponItem, so the base call must run before it.
		base.InitContent(id, item);
    hpLabel.text = Localization.instance.Get ("lblShell");
    UpdateContent(false);
        
  }

  public override void UpdateContent(bool isWin) {
    // Example: a Value of 100 and a NextLvValue of 120 show "+20" next to "100".
    hpGrow.text = "+" + (weaponItem.NextLvValue - weaponItem.Value).ToString();
    hpOld.text = weaponItem.Value.ToString();
    StatusItemMessage itemMsg;
    itemMsg = new StatusItemMessage();
    itemMsg.Items = new DataCentral.ItemType[] { DataCentral.ItemType.Shell };
    itemMsg.Target = this.transform;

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
