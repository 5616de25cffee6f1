/*
 * Fills a shop row for one upgradable weapon stat: names, level, upgrade cost, and current and
 * next values formatted by stat type. UpdateContent rewrites the labels, and a coroutine one frame
 * later applies either the MAX look or the normal look. After an upgrade it also plays a sound and
 * a level-up effect.
 */
using UnityEngine;
using System.Collections;
using DataCentral;
public class WeaponItemManager : LevelUpItemManager
{
	#region member
	IWeaponItem[] wItems;
	public UILabel max;
	public GameObject show;
	public GameObject arrow;

	public UILabel name;
	public UILabel level;
	public UILabel gold;
	public UILabel name2;
	public UILabel level2;
	public UILabel currentValue;
	public UILabel NextValue;
	#endregion
	
	#region funtion
	public override void InitContent(int heroId , IWeaponItem wItem)
	{
		base.InitContent(heroId , wItem);
		name.text = weaponItem.Name;
		name2.text = weaponItem.Name;
		UpdateContent(false);
	}

	public override void UpdateContent(bool playSound)
	{
		level.text = 		"lv. " + weaponItem.Level.ToString();
		level2.text = 		"lv. " + weaponItem.Level.ToString();
		gold.text = weaponItem.NextLvCost.ToString();
		currentValue.text = Reformat(weaponItem.Value , weaponItem.Type);
		NextValue.text =    Reformat(weaponItem.NextLvValue    , weaponItem.Type);
		// Swap runs a frame later, after these labels are set, so its MAX text replaces the next
		// value written just above.
		StartCoroutine("Swap");

		if(playSound)
		{
			PlayAudio();
			PlayEffect(this.NextValue.transform.parent , 0.5f);
		}
	}

	IEnumerator Swap()
	{
		yield return null;
		if(weaponItem.IsMax)
		{
			currentValue.color = Color.yellow;
			NextValue.text = "MAX";
			NextValue.color = Color.yellow;
			max.color = Color.yellow;
			max.gameObject.SetActive(true);
			arrow.SetActive(false);
			show.SetActive(false);
		}
		else
		{
			// 175/255 ≈ 0.69 gives grey for the current value, and 150/202/220 gives a pale blue
			// for the next value.
			currentValue.color = new Color(175/255.0f ,175/255.0f , 175/255.0f , 1.0f);
			NextValue.color = new Color(150/255.0f ,202/255.0f , 220/255.0f , 1.0f);
			max.gameObject.SetActive(false);
			arrow.SetActive(true);
			show.SetActive(true);
		}		
	}

	void PlayEffect(Transform parent , float life)
	{
		var go = NGUITools.AddChild(parent.gameObject , Resources.Load("UI/Shop/FxLevelUp") as GameObject );
		go.transform.localScale = new Vector3(2.0f , 0.5f , 1.0f);
		// The scale stretches the effect to twice the width and half the height, and this moves it
		// 50 units left in the parent's space.
		go.transform.localPosition = new Vector3(go.transform.localPosition.x - 50.0f , go.transform.localPosition.y , go.transform.localPosition.z);
	}

	void PlayAudio()
	{
		if(! MngrPref.Instance.soundOn)
			return;
		NGUITools.PlaySound(AudioIndexer.Instance.levelUp);
	}

	string Reformat(float value ,WeaponItemType type)
	{
		switch (type)
		{
		case WeaponItemType.GunSpeed:
			// For example, 0.2 gives 60 / 0.2 = 300, power 2.5 gives 25, and reload 4 gives 100 /
			// 4 = 25, each rounded with n0 grouping.
			return (60.0f / value).ToString("n0");
		case WeaponItemType.GunPower: 
		case WeaponItemType.CannonPower: 
			return (value * 10.0f).ToString("n0");
				case WeaponItemType.GunReload: 
		case WeaponItemType.CannonReload: 
			return (100 / value).ToString("n0");
		case WeaponItemType.GunAmmo:
			return value.ToString("n0");
		default: 
			// Below 999.99 it shows two decimals (1.5 becomes 1.50); from there it shows whole
			// numbers (1234.4 becomes 1,234 in an English culture).
			if (value >= 999.99f)
				return value.ToString("n0");
			return value.ToString("n2");
		}
	}
	#endregion
}
