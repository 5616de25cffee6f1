/*
 * Drives the hero weapon screen, with the tab controller's index choosing the hero. InitContent
 * fills in the gun, cannon and skill images and names, and hands each weapon item of the hero to
 * one LevelUpItemManager. OnEnable sets the tab to the selected hero, and Start, which Unity runs
 * after the first OnEnable, subscribes to tab changes and fills the screen once. Tutorial steps 5
 * and 6 are also handled here.
 */
using UnityEngine;
using DataCentral;

public class WeaponManager : MonoBehaviour {
	
	#region public
	public GameObject tutorial;
	public GameObject box;
	public TabController tabController;
	public int heroId;
	#endregion

	#region member
	public UISprite gunImage;
	public UILabel gunName;
	public UISprite CannonImage;
	public UILabel CannonName;	
	public UISprite skillImage;
	public LevelUpItemManager[] ItemManagers;
	IWeaponItem[] wItems;
	#endregion
	
	#region MNO_function
	void Start () 
	{
		setTutorial(5);
		tabController.onTabSlected += TabHandler;
		TabHandler(tabController.tabIndex);
	}

	void OnEnable()
	{
		// Opens on the tab matching the selected hero.
		tabController.tabIndex = Visitor.Items.SelectedHeroID;
	}

	void OnDisable()
	{

	}

	#endregion
	
	#region function
	public void TabHandler(int num)
	{
		InitContent(num);
	}
	
	public void InitContent(int heroId)
	{
		this.heroId = heroId;
		
		// With _checkIsOpenBox set, a LevelUp object must be in the scene; its unlock cover is
		// shown for a locked hero and hidden otherwise.
		if(PublicStaticManage._checkIsOpenBox)
		{
			GameObject	_go 		=  GameObject.Find("LevelUp");
			QualityManager.CFDebug("_go = " + _go);
			bool isSealed = Visitor.Items.Heroes[heroId].IsLocked;
			QualityManager.CFDebug(heroId +"__isSealed = " + isSealed);
			if (isSealed)
			{
				_go.GetComponent<LevelUpManager>().showUnlockCover();
			}
			else
			{
				_go.GetComponent<LevelUpManager>().closeUnlockCover();
			}
		}
		gunName.text = Visitor.Items.Heroes[heroId].MainWeapon.Name;
		gunImage.spriteName = GetWeaponName (Visitor.Items.Heroes[heroId].MainWeapon.wp);
		CannonName.text = Visitor.Items.Heroes[heroId].SubWeapon.Name;
		CannonImage.spriteName = GetWeaponName (Visitor.Items.Heroes[heroId].SubWeapon.wp);
		skillImage.spriteName = GetSkillSpriteName (heroId);
		wItems = Visitor.Items.HeroWeaponItems(heroId);
		// ItemManagers needs at least as many entries as the hero has weapon items; any extra
		// managers keep their old content.
		for(int i = 0 , length = wItems.Length ; i < length ; i++)
		{
			ItemManagers[i].InitContent(heroId , wItems[i]);
		}
	}

	/// <summary>
	/// The listed wp values map to sprite names; any other value logs a warning and leaves the
	/// sprite name null.
	/// </summary>
	string GetWeaponName(int index)
	{
		switch (index)
		{
		case 0:
			return "Weapon01";
		case 1:
			return "Weapon02";
		case 2: 
			return "Weapon03";  
		case 3:
			return "Weapon04";
		case 5:
			return "Weapon05";
		default:
			QualityManager.CFDebugWarnning("unknow gun image" + index);
			break;
		}
		return null;
	}

	string GetSkillSpriteName(int index)
	{
		switch (index)
		{
		case 0:
			return "Skill01";
		case 1:
			return "Skill02";
		case 2: 
			return "Skill03";
		default:
			QualityManager.CFDebugWarnning("unknow skill image" + index);
			break;
		}
		return null;
	}

	void Update () 
	{
	
	}
	private void setTutorial(int tutorialID){

		if(Visitor.Items.TutorialStep !=tutorialID)
		{
			return;			
		}
		switch (tutorialID){
		case 5:
			box.SetActive(true);
			// The handler acts only while the box is visible, so only the first upgrade hides it
			// and tries step 6. Step 6 goes ahead only if the saved step has become 6 by then.
			Visitor.on(VisitEvent.UpgradeWeaponItem,(js)=>{
				if(box.activeInHierarchy){
					box.SetActive(false);
					setTutorial(6);

				}

			});
		 	break;
		case 6:


			break;
		default:
			break;

		}
		// Unity adds a (Clone) suffix to instantiated objects, so this removes a copy placed
		// earlier before adding a new one under tutorial at local z -130.
		GameObject tutorialPub = GameObject.Find("Tutorial_Pub(Clone)");
		
		if (tutorialPub != null)
		{
			GameObject.Destroy(tutorialPub);
		}
		GameObject tutorialPubPerfab = Resources.Load("Game/Tutorial_Pub", typeof(GameObject)) as GameObject;
		GameObject TutorialGO = GameObject.Instantiate(tutorialPubPerfab, Vector3.zero, Quaternion.identity) as GameObject;
		TutorialGO.transform.parent = tutorial.transform;
		TutorialGO.transform.localPosition = new Vector3(0 ,0 , -130);
		TutorialGO.transform.localScale = Vector3.one;
		TutorialGO.transform.localRotation = Quaternion.identity;
		
	}
	#endregion
}
