/*
 * Drives the hero selection screen: the player picks a hero through the tab controller, starts a
 * stage through the server, and buys locked heroes. Unlocking runs in two steps. First a handler
 * records the wanted hero and pay item in PublicStaticManage, sets this object's flag and calls
 * AndroidBuyItem. Later an "ALVOZOUpdate" message reaches alvozoUpdate, which unlocks the hero on
 * the server only if the payment succeeded and the flag is set. Update and OnEnable hide the
 * unseal controls for heroes 1 and 2 once those heroes are unlocked.
 */
using UnityEngine;
using DataCentral;
using SimpleJson;

public class CharacterManager : MonoBehaviour
{
	public TabController charTabController;	
	public GameObject intoGameButton;
	public UILabel UnsealedMoney;
	public GameObject UnSealButton;
	public GameObject UnsealLadiniaoButton;
	public GameObject UnSealAllButton;
	public GameObject UnlockHero;
	public GameObject UnlockLadiniaoHero;
	
	/// <summary>
	/// Hero index that IntoGame starts with; it is set by tab selection and by the arrow-key
	/// handling.
	/// </summary>
	private int m_CurrentHeroID = 0;
	
	/// <summary>
	/// Set when this screen starts a purchase, so alvozoUpdate acts only on purchases begun here.
	/// </summary>
	private bool flag;
	/// <summary>
	/// Cursor for arrow-key selection, kept in 0..2 and copied into m_CurrentHeroID on each move.
	/// </summary>
	private int CurrentHeroID;
	
	void Start ()
	{
		charTabController.onTabSlected += new TabController.OnTabSelected(SetCurrentHeroByID);
		UIEventListener.Get(intoGameButton).onClick = IntoGame;
		// Shows the diamond balance once; nothing in this class refreshes it later.
		UnsealedMoney.text = (Visitor.Items.Diamond).ToString();
		
		UIEventListener.Get(UnSealAllButton).onClick = OnUnsealAllButtonClicked;
		
		UnlockHero.SetActive(true);
		UnlockLadiniaoHero.SetActive(true);
		UIEventListener.Get(UnlockHero).onClick = UnsealHero;
		// OnEnable runs before Start and may already have hidden the button of an unlocked hero;
		// such a button gets no click handler here.
		if(UnSealButton.activeSelf)
			UIEventListener.Get(UnSealButton).onClick = OnUnsealButtonClicked;
		
		if(UnsealLadiniaoButton.activeSelf)
			UIEventListener.Get(UnsealLadiniaoButton).onClick = OnUnsealLadiniaoButtonClicked;
		
		PublicStaticManage.LevelEvent(0, "-1");
		PublicStaticManage.LevelEvent(1, "-2");
		
	}
	
#region Character Tab
	/// <summary>
	/// Checks the lock state every frame, so the buttons disappear as soon as an unlock completes,
	/// whichever path performed it.
	/// </summary>
	void Update()
	{
		if(!Visitor.Items.Heroes[1].IsLocked)
		{
			if(UnsealLadiniaoButton.activeSelf)
				UnsealLadiniaoButton.SetActive(false);
			
			if(UnlockLadiniaoHero.activeSelf)
				UnlockLadiniaoHero.SetActive(false);
		}
		
		if(!Visitor.Items.Heroes[2].IsLocked)
		{
			if(UnSealButton.activeSelf)
				UnSealButton.SetActive(false);
			
			if(UnlockHero.activeSelf)
				UnlockHero.SetActive(false);

		}
		
		// Once either hero is unlocked, the unseal-all button is hidden and the into-game button
		// moves to (-326, -95) in the same step, so the move happens only once.
		if(!Visitor.Items.Heroes[1].IsLocked || !Visitor.Items.Heroes[2].IsLocked)
		{
			if(UnSealAllButton.activeSelf)
			{
				intoGameButton.transform.localPosition = new Vector3(-326, -95, 0);
				UnSealAllButton.SetActive(false);
			}
		}
	}
	void SetCurrentHeroByID(int index)
	{
		m_CurrentHeroID = index;
	}
	
	
#endregion
	
	
	void IntoGame(GameObject go)
	{
		QualityManager.CFDebug("CharacterManager: into Game " + m_CurrentHeroID);
		// Blocks repeated clicks while the server request is pending; the failure branch of GoGame
		// enables the button again, and the success branch leaves the scene.
		intoGameButton.GetComponent<BoxCollider>().enabled = false;
		GoGame(m_CurrentHeroID);
		
		PublicStaticManage.sendUMeng("login", 0);
	}
	void GoGame(int hero)
	{
		int heroIndex = hero;
		
		// A response without "success" is treated as a locked hero and opens the purchase for it.
		Visitor.StageInfo.StartGame(heroIndex, (response)=>{
            if (response.ContainsKey("success"))
            {
                Application.LoadLevelAsync("Loading");
				
				PublicStaticManage.LevelEvent(2, "-1");
				
            }
			else
			{
				intoGameButton.GetComponent<BoxCollider>().enabled = true;
				
				//弹出购买界面
				flag = true;
				PublicStaticManage.selectedHeroId = heroIndex;
				
				// Hero 1 maps to the boy unlock item and any other index to the girl item;
				// unsealHero uses the same mapping.
				if(heroIndex == 1)
					PublicStaticManage.payItemId = PayItemID.UnlockHero_Boy;
				else
					PublicStaticManage.payItemId = PayItemID.UnlockHero_Girl;
					
				PublicStaticManage.AndroidBuyItem();
			}
		});
	}
	
	void UnsealHero(GameObject go)
	{
		// Pays with tone coins directly, without the cash purchase flow, and always targets hero
		// 2.
		Visitor.Items.Heroes[2].Unlock(PaymentMethod.ByToneCoin, (response)=>{
			if(response.ContainsKey("success"))
            {
				AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"), Localization.instance.Get("lblSuccessUnseal"), AlertManager.Instance.CancelAlert);
            }
			else
			{
				AlertManager.Instance.NeedDiamond();
			}
		});
	}
	
	void OnUnsealButtonClicked(GameObject button)
	{
		unsealHero(2);
	}
	void OnUnsealLadiniaoButtonClicked(GameObject button)
	{
		unsealHero(1);
	}
	
	void OnUnsealAllButtonClicked(GameObject button)
	{
		flag = true;
		// 10 is the marker that alvozoUpdate reads as "unlock heroes 1 and 2".
		PublicStaticManage.selectedHeroId = 10;
		PublicStaticManage.payItemId = PayItemID.UnlockHero_All;
		PublicStaticManage.AndroidBuyItem();
	}
	
	void unsealHero(int id)
	{
		flag = true;
		PublicStaticManage.selectedHeroId = id;
		
		if(id == 1)
			PublicStaticManage.payItemId = PayItemID.UnlockHero_Boy;
		else
			PublicStaticManage.payItemId = PayItemID.UnlockHero_Girl;

		PublicStaticManage.AndroidBuyItem();	
	}
	
	void OnEnable()
	{
		Messenger.AddListener("ALVOZOKeyEvent", new Callback(ALVOZOKeyEvent));
		
		//是否显示解封按钮
		if(!Visitor.Items.Heroes[2].IsLocked)
		{
			UnSealButton.SetActive(false);
			UnlockHero.SetActive(false);
		}
		
		if(!Visitor.Items.Heroes[1].IsLocked)
		{
			UnsealLadiniaoButton.SetActive(false);
			UnlockLadiniaoHero.SetActive(false);
		}
		
		Debug.Log("DataCentral.Visitor.Items.CurrentHeroID = " + DataCentral.Visitor.Items.SelectedHeroID);
		// Opens on the hero last selected in the stored data.
		charTabController.CheckTab(DataCentral.Visitor.Items.SelectedHeroID);
		
		Messenger.AddListener("ALVOZOUpdate", new Callback(alvozoUpdate));
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("ALVOZOKeyEvent", new Callback(ALVOZOKeyEvent));
		Messenger.RemoveListener("ALVOZOUpdate", new Callback(alvozoUpdate));
	}
	
	void alvozoUpdate()
	{
		// Every listener receives this message, so a screen reacts only if the payment succeeded
		// and its own flag shows it started the purchase.
		if(!PublicStaticManage.isPaySucceeded)
			return;
		QualityManager.CFDebug("CharacterManager -> alvozoUpdate!!!");
		
		// The flag is cleared before the pay item check, so a non-hero item also consumes it.
		if(flag)
			flag = false;
		else
			return;
		
		if(PublicStaticManage.payItemId != PayItemID.UnlockHero_All && PublicStaticManage.payItemId != PayItemID.UnlockHero_Girl && PublicStaticManage.payItemId != PayItemID.UnlockHero_Boy)
			return;
		if(PublicStaticManage.selectedHeroId == 10)
		{
			//解锁两个
			Visitor.Items.Heroes[1].Unlock(PaymentMethod.ByCash, (response)=>{
				if(response.ContainsKey("success"))
				{
				// Clearing the success flag stops later ALVOZOUpdate messages from unlocking
				// again.
				PublicStaticManage.isPaySucceeded = false;
				}
				else
				{
					AlertManager.Instance.NeedDiamond();
				}
			});
			Visitor.Items.Heroes[2].Unlock(PaymentMethod.ByCash, (response)=>{
				if(response.ContainsKey("success"))
				{
				PublicStaticManage.isPaySucceeded = false;
				}
				else
				{
					AlertManager.Instance.NeedDiamond();
				}
			});
		}
		else
		{//解锁英雄
			Visitor.Items.Heroes[PublicStaticManage.selectedHeroId].Unlock(DataCentral.PaymentMethod.ByCash,(response)=>{
				if(response.ContainsKey("success"))
				{
				PublicStaticManage.isPaySucceeded = false;
				}
				else
				{
					AlertManager.Instance.NeedDiamond();
				}
			});
		}
		// Runs once the unlock requests are issued, whatever they later return.
		PublicStaticManage.savePayData();

	}
	
	void keyEvents()
	{
		if(Input.GetKeyUp(KeyCode.KeypadEnter))
		{
			GoGame(CurrentHeroID);
		}
		else if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			// Wraps around: Left at 0 goes to 2, and Right at 2 goes to 0.
			if(CurrentHeroID > 0)
				CurrentHeroID--;
			else
				CurrentHeroID = 2;
			
				charTabController.CheckTab(CurrentHeroID);
			SetCurrentHeroByID(CurrentHeroID);
		}
		else if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			if(CurrentHeroID < 2)
				CurrentHeroID++;
			else
				CurrentHeroID = 0;
			
			charTabController.CheckTab(CurrentHeroID);
			SetCurrentHeroByID(CurrentHeroID);
		}
	}
	
	void ALVOZOKeyEvent()
	{
	}
}
