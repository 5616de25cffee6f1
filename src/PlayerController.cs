/*
 * Owns the player's two weapon slots and turns HUD button messages into weapon actions. InitWeapon
 * builds one weapon object per slot from the player model. Swap then shows the slot at
 * generalIndex and hides the other. Pressing a slot's button either switches to that slot and
 * fires after a short delay, or fires at once if it is already selected. The cannon slot first
 * checks the shell count and may start a purchase, which alvozoUpdate completes after a payment
 * succeeds. A full-screen bomb is also handled here, killing every enemy that has the "enemy" tag.
 */
using UnityEngine;
using DataCentral;
using SimpleJson;

/// <summary>
/// Game Controller for Wild Attack.
/// </summary>
public class PlayerController : MonoBehaviour
{
   
    /// <summary>
    /// There are two slots: index 0 is driven by the gun button and index 1 by the cannon button.
    /// </summary>
    private const int COUNT = 2;
    private int generalIndex = 0;

    public GameObject[] m_WeaponPrefabs;
    public GameObject m_BoomPrefab;
    GameObject[] generals = new GameObject[COUNT];

    /// <summary>
    /// Set when a switch schedules a delayed shot. The button release clears it, so releasing
    /// before the delay ends cancels that shot.
    /// </summary>
    private bool isCannonWaitToShoot = false;
	

    /// <summary>
    /// Subscriptions are paired with removal in OnDisable, so a disabled controller receives no HUD
    /// or payment messages.
    /// </summary>
    void OnEnable(){
        Messenger<HUDBTNNAME>.AddListener("HUD button click", OnHUDBtnClick);
        Messenger.AddListener("HUD button release", OnHUDBtnRelease);
        Messenger.AddListener("ALVOZOUpdate", alvozoUpdate);		
    }

    void OnDisable(){
        Messenger<HUDBTNNAME>.RemoveListener("HUD button click", OnHUDBtnClick);
        Messenger.RemoveListener("HUD button release", OnHUDBtnRelease);
        Messenger.RemoveListener("ALVOZOUpdate", alvozoUpdate);
    }

    public void Start()
    {
        InitWeapon();
    }

    public void InitWeapon(){
        UnityEngine.Camera.main.transform.rotation = Quaternion.identity;
        for(int i =0; i<COUNT; i++)
        {
            CheckGeneral(i);
        }
        generalIndex = 0;
        Swap();
    }

    public GameObject m_AirBoomPrefab;
    private bool isShoppingToPayCannonShell = false;
    public void BoomClicked()
    {
        SoundManager.instance.PlaySound(SoundType.ScreenBoom);
        GameObject boom = Instantiate(m_AirBoomPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        AirAttack a = boom.GetComponentInChildren<AirAttack>();

        // OnAllScreenBoom runs when the spawned AirAttack raises BeginBoom, not when the button is
        // clicked.
        a.BeginBoom += OnAllScreenBoom;
    }

    private void OnAllScreenBoom()
    {
        GameObject[] all = GameObject.FindGameObjectsWithTag("enemy");
        foreach (GameObject go in all)
        {
            BaseEnemy be = go.GetComponent<BaseEnemy>();
            if (be != null)
            {
                be.ScreenBoomDead();
            }
        }
    }

    private void OnLoseAgainClick()
    {
        DestroyAll();
    }

    public void DestroyAll()
    {
        GameObject[] all = GameObject.FindGameObjectsWithTag("enemy");
        foreach (GameObject go in all)
        {
            BaseEnemy be = go.GetComponent<BaseEnemy>();
            if (be != null)
            {
                be.DestroyWithLose();
            }
        }
    }

    public void ResetGeneral()
    {
        for (int index = 0; index < COUNT; index++)
        {
            // Every slot is activated first, then Swap deactivates all but the current one.
            generals[index].SetActive(true);
        }
        Swap();
    }

    public WeaponController GetCurrentWeaponController(){
        return generals[generalIndex].GetComponentInChildren<WeaponController>();
    }

    private void CheckGeneral(int pos)
    {
        IWeapon weaponItem = Visitor.PlayerModel.GetWeapon(pos);
        if (weaponItem != null )
        {
            // An existing object in the slot is destroyed immediately before it is replaced, so
            // re-initialising does not leave a duplicate weapon under this transform.
            if (generals[pos])DestroyImmediate(generals[pos]);
            generals[pos] = null;

            generals[pos] = InstantiateWeapon(weaponItem.weaponID);
            WeaponController wc = generals[pos].GetComponentInChildren<WeaponController>();
            // The weapon's damage field receives the slot index, which is 0 or 1.
            wc.damage = pos;
            wc.WeaponInfo = weaponItem;

            // New weapons start inactive, and Swap decides which one is shown.
            generals[pos].SetActive(false);
        }
    }

    private GameObject InstantiateWeapon(int _index)
    {
        // weaponID is used as an index into m_WeaponPrefabs. The instance is parented to this
        // object.
        GameObject _general = Instantiate(m_WeaponPrefabs[_index], Vector3.zero, Quaternion.identity) as GameObject;
        _general.transform.parent = transform;
        _general.transform.rotation = Quaternion.identity;

        return _general;
    }

    void Update()
    {
    }

    private void OnFirePressed()
    {
        generals[generalIndex].GetComponentInChildren<WeaponController>().FirePressed();
    }

    private void OnFireRelease()
    {
        generals[generalIndex].GetComponentInChildren<WeaponController>().FireRelease();
    }
  
	private void OnSwapGeneral(int _pos) {
		// The swap happens only when the target slot is inactive, which means it is not the
		// current one.
		if (!generals[_pos].activeInHierarchy) {
			generalIndex = _pos;
			Swap ();
		}
	}

	private void Swap(){
        for (int i = 0; i < generals.Length; i++) 
		{
            if(i == generalIndex)
            {
                generals[i].SetActive(true);
                WeaponController wc = generals[i].GetComponentInChildren<WeaponController>();
                // Records the selection in the player model, then updates the HUD crosshair with
                // the slot and the weapon's isRoation flag.
                Visitor.PlayerModel.SelectWeapon(generalIndex, null);
                HUDController.Instance.ChangeCross(i, wc.isRoation);
            }
            else if (generals[i] != null)
            {
                generals[i].SetActive(false);
            }
		}
	}

	/// <summary>
	/// Searches only direct children and returns the first one whose name matches, or null if none
	/// does.
	/// </summary>
	public static Transform FindChild(GameObject goParent,string n){
		var root=goParent.transform;
		foreach(Transform tran in root)
		{
			if( tran.gameObject.name ==n)
			{
				return tran;
			}
		}
        
		return null;
	}

    public int currentWeapon
    {
        get {
            return this.generalIndex;
        }
    }

    //  响应 HudBtn 消息
    private void ClickGunFire()
	{
        ChangeOrFire(0);

	}

    private void ClickCannonFire()
	{
        ChangeOrFire(1);

        
	}

    private void ChangeOrFire(int param)
    {
        // Selecting a different slot switches to it and schedules FirePressedLater after 0.1 s for
        // the gun or 0.5 s for the cannon, giving the swapped-in weapon time before firing.
        // Selecting the same slot fires now through FirePressed.
        if (generalIndex != param)
        {	
            generalIndex = param;
            Swap ();
            if (generalIndex == 0)
            {
                // Invoke looks the method up by its name string, so renaming FirePressedLater
                // breaks this call silently.
                Invoke("FirePressedLater", 0.1f);
            }
            else
            {
                Invoke("FirePressedLater", 0.5f);
            }
            isCannonWaitToShoot = true;
        }else{
            FirePressed();
        }
    }

    void FirePressedLater()
    {
        if(isCannonWaitToShoot)
        {
            isCannonWaitToShoot = false;
            generals[generalIndex].GetComponentInChildren<WeaponController>().FirePressed();
        }
    }
    public void OnHUDBtnRelease()
    {
        // Cancels any pending delayed shot, then releases the current weapon.
        isCannonWaitToShoot = false;
        generals[generalIndex].GetComponentInChildren<WeaponController>().FireRelease();
    }

    public void FirePressed()
    {
        if (!CheckHaveShell())
        {
            return;
        }

        if (TutorialManager.GetNeedTurorial())
        {
            if (generalIndex == 1)
            {
                TutorialManager.Instance.HideLightTip();
            }
        }

        generals[generalIndex].GetComponentInChildren<WeaponController>().FirePressed();
    }

    private bool CheckHaveShell()
    {
        //判断炮弹有几个
        if (generalIndex == 1 && Visitor.Items.Shell <= 0 )
        {
            if (!PublicStaticManage.openShop)
            {
                HUDController.Instance.AddShop(FrameIndexer.Instance.ShopFrame);
            }
            else
            {
                Visitor.Items.Upgrade(PublicStaticManage.selectedIndex, WeaponItemType.CannonShell, PaymentMethod.ByMoney,
			(data) =>
			{
				// If the money purchase does not report success, it falls back to a cash payment
				// and marks it so alvozoUpdate can finish it.
				if(!data.ContainsKey("success"))
                {
                    // This flag tells alvozoUpdate that the next successful payment belongs to
                    // this shell purchase.
                    isShoppingToPayCannonShell = true;

                    PublicStaticManage.payItemId = PayItemID.Speacial;
                    PublicStaticManage.specialItemId = SpeacialItemID.Shell;

                    PublicStaticManage.AndroidBuyItem();
                }
                else
                {
                    PublicStaticManage.showToast("成功购买6枚炮弹");
                }
				
			});
            }
			
            return false;
        }
        return true;
    }

    private void Fire()
    {
        FirePressed();
    }


    /*------------------------------- Messenger BroadCast Response section -------------------------------------- */

    private void OnHUDBtnClick(HUDBTNNAME btnName)
    {
        // KEYCODE_F fires the current slot without switching.
        switch (btnName)
        {
            case HUDBTNNAME.GUNFIRE:
                ClickGunFire();
                break;

            case HUDBTNNAME.CANNONFIRE:
                ClickCannonFire();
                break;

            case HUDBTNNAME.BOOM:
                BoomClicked();
                break;

            case HUDBTNNAME.KEYCODE_F:
                Fire();
                break;


        };
    }
    private void alvozoUpdate()
    {
        // Acts only after a successful payment that this controller started for shells. The flag
        // is cleared before the item check, so one payment completes at most one cash upgrade.
        if (!PublicStaticManage.isPaySucceeded)
        {
            return;
        }

        QualityManager.CFDebug("alvozo Update!!!" + PublicStaticManage.payItemIndex);

        if (isShoppingToPayCannonShell)
        {
            isShoppingToPayCannonShell = false;
        }
        else
        {
            return;
        }

        if (PublicStaticManage.payItemId == PayItemID.Speacial && PublicStaticManage.specialItemId == SpeacialItemID.Shell)
        {
            Visitor.Items.Upgrade(PublicStaticManage.selectedIndex, WeaponItemType.CannonShell, PaymentMethod.ByCash,
            (data) =>
            {
                if (data.ContainsKey("success"))
                {
                    // The payment data is saved only when the cash upgrade reports success.
                    PublicStaticManage.savePayData();
                }
            });
        }
    }
}
