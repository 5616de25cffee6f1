/*
 * Coordinates one weapon. Init builds its barrel views and parents them under the m_Curve object.
 * Start subscribes to HeroShoot, so while the object is active, each shot message makes every view
 * Shoot with the message's bullet count, then plays the clip and notifies the HUD. Fire input goes
 * to the player model, and views read damage and WeaponInfo from here.
 */
using UnityEngine;
using SimpleJson;
using DataCentral;

/// <summary>
/// Weapon controller.
/// </summary>
public class WeaponController : MonoBehaviour
{
    private IWeapon myWeaponInfo;
    private WeaponView[] m_WeaponView;

    public int damage
    {
        get { return m_Damage; }
        set { m_Damage = value; }
    }

    public bool isDouble;
    public float offset = 0.3f;
    public bool isRoation;

    public AudioClip m_ShootClip;
    public Curve m_Curve;
    private int m_Damage = 0;

    // Use this for initialization
    void Start()
    {
        Init();
        //监听射击的消息队列，并且注册消息响应回调
        Visitor.on(VisitEvent.HeroShoot, delegate(JsonObject r)
		{
						//attempt子弹数，weaponindex武器编号

			object attempt, weaponIndex;
			//武器游戏对象处于激活状态 且武器编号不等于Rocket
			if (r.TryGetValue("bullets", out attempt) && r.TryGetValue("weaponindex",out weaponIndex) && gameObject.activeInHierarchy && (int)weaponIndex != 2)
				{
							OnShoot((int)attempt);
				}
		});	
    }

    protected virtual void Init()
    {
        Transform transView = m_Curve.gameObject.transform;

        // The curve object's renderer is shown only for double weapons.
        transView.gameObject.renderer.enabled = isDouble;//渲染处喷口
        if (isDouble)
        {//喷口?hero下的引擎所对应的那个"view"称为transView，拥有屏幕中的瞄准点，是武器射击的方向
            Transform view = PlayerController.FindChild(gameObject, "View");
            // The mirrored copy gets index 1, and the original keeps whatever index it already
            // has.
            DoubleWeapon.AddDouble(view, offset, 1);
        }

        if (isRoation)
        {
            transView.gameObject.AddComponent<GunRoation>();
        }

        // Views are gathered after cloning, so the doubled copy, which shares the original's
        // parent, is included.
        m_WeaponView = gameObject.GetComponentsInChildren<WeaponView>();

        //为components添加parent，并为controller赋值
        foreach (WeaponView view2 in m_WeaponView)
        {
            view2.transform.parent = transView;
            view2.m_WeaponController = this;
        }
    }

    protected WeaponView[] WeaponViews
    {
        get { return m_WeaponView; }
        set { m_WeaponView = value; }
    }

    public virtual void FirePressed()
    {
		Visitor.PlayerModel.Fire(true, null);
    }

    public virtual void FireRelease()
    {
		Visitor.PlayerModel.Fire(false, null);
    }

    public virtual void OnShoot(int attempt)
    {
        //在武器中心加火花特效  喷口、子弹的初始化（发射方式等）
        foreach (WeaponView view in m_WeaponView)
        {
            view.Shoot(attempt);
        }
        //播放射击音效
        PlaySound();
        HUDController.Instance.OnShoot();
    }

    protected void PlaySound()
    {
        if (m_ShootClip != null)
        {
            SoundManager.instance.PlaySound(m_ShootClip);
        }
    }

    public IWeapon WeaponInfo
    {
        get { return myWeaponInfo; }
        set { myWeaponInfo = value; }
    }

    public void StartShake()
    {
        if (!PublicStaticManage.IsStart)
            m_Curve.PlayCurve();
    }
}
