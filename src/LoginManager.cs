/*
 * Runs the login lottery panel. The first button press or key event hides the icons and starts a
 * self-rescheduling roll that cycles reward icons with a growing delay. After 31 steps it draws a
 * reward, shows it, reports it through LoginRewardCode and plays fireworks. The next press closes
 * the panel.
 */
using UnityEngine;

public class LoginManager : MonoBehaviour {

	public GameObject Receive;				//恭喜获得
	public GameObject ReceiveButton;		//领奖按钮
	public GameObject Icons;				//道具
	public UILabel label;					//领取信息
	public UISprite icon;					//道具图标
	public GameObject Diamond;				

	int i;
	int randkey = 0;
	DataCentral.ItemType itemtype;
	bool isFirst;
	/// <summary>
	/// 0 waits to start the roll, -1 ignores key events while rolling, and 1 means the reward is
	/// shown and the next key event closes the panel.
	/// </summary>
	int iKeyKode = 0;	//按键类型
	float cycleTime = 0.0001f;		//滚动快慢
		
	// Use this for initialization
	void Start () {
		iKeyKode = 0;
		UIEventListener.Get(ReceiveButton).onClick = ClosePanel;
		isFirst = true;
		ReceiveButton.GetComponentInChildren<UILabel>().text = Localization.instance.Get("lblLoginLottery");
		Receive.SetActive(false);
		Diamond.SetActive(false);
	}
	void OnEnable() {
		Messenger.AddListener("ALVOZOKeyEvent", ALVOZOKeyEvent);
	}
	void OnDisable() {
		Messenger.RemoveListener("ALVOZOKeyEvent", ALVOZOKeyEvent);
	}
	// Update is called once per frame
	void Update () {
	}
	void random() {
		getValue(i);
		randkey ++;
		// randkey/2 is integer division, so the delay grows in steps: at randkey 5 it adds 0.0005
		// + 2 * 0.001 = 0.0025 s. From step 29 on the delay is pinned at 0.5 s.
		cycleTime += 0.0005f + randkey/2*0.001f ;
		if( randkey > 28 ) {
			cycleTime = 0.5f ;
		}
		i++;
		// After its first pass from 0, i cycles 1 through 4, matching the icon cases in getValue.
		if(i > 4) {
			i = 1;
		}
		if(randkey > 30)  {
			label.gameObject.SetActive(true);
			int key = DataCentral.Visitor.random.Next(10);
			// For a key of 0 to 9, 9 gives Money, 6 to 8 Shell, 3 to 5 Bomb, and 0 to 2 MedKits.
			if(key > 8)	{
				itemtype = DataCentral.ItemType.Money;
			} else if(key > 5) {
				itemtype = DataCentral.ItemType.Shell;
			} else if(key > 2) {
				itemtype = DataCentral.ItemType.Bomb;
			} else {
				itemtype = DataCentral.ItemType.MedKits;
			}
			label.text = "+" + getValue((int)itemtype);
            DataCentral.Visitor.Items.LoginRewardCode(itemtype, getValue((int)itemtype));
			iKeyKode = 1;
			ReceiveButton.SetActive(true);
			ReceiveButton.GetComponentInChildren<UILabel>().text = Localization.instance.Get("lblButtonReceive");

			//烟花特效
			GameObject panelShare = NGUITools.AddChild(Receive, Resources.Load("UI/Share/fxComplete") as GameObject);
			panelShare.GetComponent<SpriteAnimationController>().destroyAfterPlay = true;
		} else {
			Invoke("random", cycleTime);
		}
	}
	int getValue(int i) {
		int value = 0;
		// Cases 0 and 1 both show gold; a value outside 0 to 4 keeps the current sprite and
		// returns 0.
		switch(i) {
		case 0:
		case 1:
			icon.spriteName = "IconGold";
            // Gold rises with the stage progress in steps of ten; stage 25 gives 10000 * (2 + 1) = 30000.
            value = 10000 * (DataCentral.Visitor.Items.Stage / 10 + 1 ) ;
			break;
		case 2:
			icon.spriteName= "Iconbomb"; 
			value = 10;
			break;
		case 3:
			icon.spriteName = "Iconboming"; 
			value =2;
			break;
		case 4:
			icon.spriteName = "IconBlood Box"; 
			value = 1;
			break;
		}
		icon.MakePixelPerfect();
		return value;
	}
	void ClosePanel(GameObject go) {
		// The button stays hidden while rolling, so the second press can only come after the
		// reward is shown.
		if(isFirst) {
			isFirst = false;
			iKeyKode = -1;
			ReceiveButton.SetActive(false);
			Icons.SetActive(false);
			Receive.SetActive(true);
			Invoke("random", cycleTime);
		} else {
			Destroy(gameObject);
		}
	}
	
	void keyEvents() {
		if(Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return)) {
			if(iKeyKode == 0) {
				iKeyKode = -1;	
				isFirst = false;
				ReceiveButton.SetActive(false);
				Icons.SetActive(false);
				Receive.SetActive(true);
				Invoke("random", cycleTime);
			} else if(iKeyKode == 1) {
				Destroy(gameObject);
			}
		} else if(Input.GetKeyUp(KeyCode.Break)) {
		}
	}
	
	void ALVOZOKeyEvent() {
		if(iKeyKode == 0) {
			iKeyKode = -1;	
			isFirst = false;
			ReceiveButton.SetActive(false);
			Icons.SetActive(false);
			Receive.SetActive(true);
			Invoke("random", cycleTime);
		} else if(iKeyKode == 1) {
			Destroy(gameObject);
		}		
		QualityManager.CFDebug("------------LoginManager------------");
	}
}
