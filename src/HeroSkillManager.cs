/*
 * Shows one hero skill upgrade row. The base class stores the skill's ID and data and handles
 * purchase clicks. This subclass fills the level, description and cost labels, and swaps the max
 * label in for the purchase controls once the skill is maxed. An animated refresh also spawns a
 * level-up effect and plays a sound.
 */
using UnityEngine;
using System.Collections;

public class HeroSkillManager : LevelUpItemManager {
	
	public UILabel max;
	public GameObject show;
	public UILabel level;
	public UILabel description;
	public UILabel money;
	public UISprite image;
	
	
	
	public override void InitContent(int itemID, DataCentral.IWeaponItem itemData) {
		base.InitContent(itemID, itemData);
		
		description.text = itemData.Info;
		
		// The sprite object is named from the one-based skill number, so ID 0 gives "Skill01".
		image.name = "Skill0" + (ID + 1);
		
		UpdateContent(false);
	}
	
	public override void UpdateContent(bool needAnim) {
		level.text = "lv. " + weaponItem.Level;
		description.text = weaponItem.Info;
		money.text = weaponItem.NextLvCost.ToString();
		
		StartCoroutine("Swap");

		if( needAnim ) {
			StartCoroutine( PlayEffect( description.transform.parent, 1.0f ) );
			PlayAudio();				
		}
	}	
	// Swap the label and button.	
	IEnumerator Swap()
	{
		// Waits one frame before reading IsMax and toggling the max label against the purchase
		// controls.
		yield return null;
		
		if (weaponItem.IsMax) {
			max.color = Color.yellow;
			max.gameObject.SetActive(true);
			show.SetActive(false);
		} else {
			max.gameObject.SetActive(false);
			show.SetActive(true);			
		}
	}
	
	IEnumerator PlayEffect( Transform parent, float fTimeToDestory )
	{
		// The effect is added under the description's parent, stretched to 2 by 0.5, and moved 120
		// left and 30 up from where AddChild put it. It is destroyed after fTimeToDestory seconds.
		GameObject goRightEffect = NGUITools.AddChild(parent.gameObject, Resources.Load("UI/Shop/FxLevelUp") as GameObject);
		goRightEffect.transform.localScale = new Vector3(2.0f, 0.5f, 1.0f);
		goRightEffect.transform.localPosition = new Vector3(goRightEffect.transform.localPosition.x - 120,
			goRightEffect.transform.localPosition.y + 30,
			goRightEffect.transform.localPosition.z);
		
		yield return new WaitForSeconds( fTimeToDestory );
		
		Destroy(goRightEffect);
	}
	
	private void PlayAudio()
	{
		if ( MngrPref.Instance.soundOn )
			NGUITools.PlaySound(AudioIndexer.Instance.levelUp);
	}
}
