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
	
	private int m_CurrentHeroID = 0;
	
	private bool flag;
	private int CurrentHeroID;
	
	void Start ()
	{
		charTabController.OnTabChanged += new TabController.OnTabSelected(SetCurrentHeroByID);
		UIEventListener.Get(intoGameButton).onClick = IntoGame;
		UnsealedMoney.text = (Visitor.Instance.Items.Wallets[(int)DataCentral.ItemType.Diamond].amount).ToString();
		
		UIEventListener.Get(UnSealAllButton).onClick = OnUnsealAllButtonClicked;
		
		UnlockHero.SetActive(true);
		UnlockLadiniaoHero.SetActive(true);
		if(UnSealButton.activeSelf)
			UIEventListener.Get(UnSealButton).onClick = OnUnsealButtonClicked;
		
		if(UnsealLadiniaoButton.activeSelf)
			UIEventListener.Get(UnsealLadiniaoButton).onClick = OnUnsealLadiniaoButtonClicked;
		
		PublicStaticManage.LevelEvent(0, "-1");
		PublicStaticManage.LevelEvent(1, "-2");
		
	}
	
#region Character Tab
	void Update()
	{
		if(!Visitor.Instance.Items.Hero.Candy.isowned)
		{
			if(UnsealLadiniaoButton.activeSelf)
				UnsealLadiniaoButton.SetActive(false);
			
			if(UnlockLadiniaoHero.activeSelf)
				UnlockLadiniaoHero.SetActive(false);
		}
		
		if(!Visitor.Instance.Items.Hero.Tutlam.isowned)
		{
			if(UnSealButton.activeSelf)
				UnSealButton.SetActive(false);
			
			if(UnlockHero.activeSelf)
				UnlockHero.SetActive(false);

		}
		
		if(!Visitor.Instance.Items.Hero.Candy.isowned || !Visitor.Instance.Items.Hero.Tutlam.isowned)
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
		intoGameButton.GetComponent<BoxCollider>().enabled = false;
		GoGame(m_CurrentHeroID);
		
		PublicStaticManage.sendUMeng("login", 0);
	}
	void GoGame(int hero)
	{
		int heroIndex = hero;
		
		Visitor.Instance.Session.StartGame(heroIndex, (response)=>{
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
				PublicStaticManage.BuyHeroID = heroIndex;
				
				if(heroIndex == 1)
					PublicStaticManage.BuyItemID = PayItemID.UnlockHero_Boy;
				else
					PublicStaticManage.BuyItemID = PayItemID.UnlockHero_Girl;
					
				PublicStaticManage.AndroidBuyItem();
			}
		});
	}
	
	void UnsealHero(GameObject go)
	{
		Visitor.Instance.Items.Hero.Tutlam.Unlock(PaymentMethod.ByToneCoin, (response)=>{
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
		PublicStaticManage.BuyHeroID = 10;
		PublicStaticManage.BuyItemID = PayItemID.UnlockHero_All;
		PublicStaticManage.AndroidBuyItem();
	}
	
	void unsealHero(int id)
	{
		flag = true;
		PublicStaticManage.BuyHeroID = id;
		
		if(id == 1)
			PublicStaticManage.BuyItemID = PayItemID.UnlockHero_Boy;
		else
			PublicStaticManage.BuyItemID = PayItemID.UnlockHero_Girl;

		PublicStaticManage.AndroidBuyItem();	
	}
	
	void OnEnable()
	{
		Messenger.AddListener("ALVOZOKeyEvent", new Callback(ALVOZOKeyEvent));
		
		//是否显示解封按钮
		if(!Visitor.Instance.Items.Hero.Tutlam.isowned)
		{
			UnSealButton.SetActive(false);
			UnlockHero.SetActive(false);
		}
		
		if(!Visitor.Instance.Items.Hero.Candy.isowned)
		{
			UnsealLadiniaoButton.SetActive(false);
			UnlockLadiniaoHero.SetActive(false);
		}
		
		Debug.Log("DataCentral.Visitor.Items.CurrentHeroID = " + DataCentral.Visitor.Instance.Items.Hero.currentHero);
		charTabController.CheckTab(DataCentral.Visitor.Instance.Items.Hero.currentHero);
		
		Messenger.AddListener("ALVOZOUpdate", new Callback(alvozoUpdate));
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("ALVOZOKeyEvent", new Callback(ALVOZOKeyEvent));
		Messenger.RemoveListener("ALVOZOUpdate", new Callback(alvozoUpdate));
	}
	
	void alvozoUpdate()
	{
		if(!PublicStaticManage.nativeProcess)
			return;
		QualityManager.CFDebug("CharacterManager -> alvozoUpdate!!!");
		
		if(flag)
			flag = false;
		else
			return;
		
		if(PublicStaticManage.BuyItemID != PayItemID.UnlockHero_All && PublicStaticManage.BuyItemID != PayItemID.UnlockHero_Girl && PublicStaticManage.BuyItemID != PayItemID.UnlockHero_Boy)
			return;
		if(PublicStaticManage.BuyHeroID == 10)
		{
			//解锁两个
			Visitor.Instance.Items.Hero.Candy.Unlock(PaymentMethod.ByCash, (response)=>{
				if(response.ContainsKey("success"))
				{
				PublicStaticManage.nativeProcess = false;
				}
				else
				{
					AlertManager.Instance.NeedDiamond();
				}
			});
			Visitor.Instance.Items.Hero.Tutlam.Unlock(PaymentMethod.ByCash, (response)=>{
				if(response.ContainsKey("success"))
				{
				PublicStaticManage.nativeProcess = false;
				}
				else
				{
					AlertManager.Instance.NeedDiamond();
				}
			});
		}
		else
		{//解锁英雄
			Visitor.Instance.Items.Hero[PublicStaticManage.BuyHeroID].Unlock(DataCentral.PaymentMethod.ByCash,(response)=>{
				if(response.ContainsKey("success"))
				{
				PublicStaticManage.nativeProcess = false;
				}
				else
				{
					AlertManager.Instance.NeedDiamond();
				}
			});
		}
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
