/*
 * Models the player hero and its three weapon slots during a stage. HeroModel holds HP and the
 * slots, and WeaponModel2 runs each weapon's timer-driven fire and reload state machine. Public
 * calls such as UseItem, SelectWeapon, Fire and BeHit pack their arguments into a JsonObject for
 * Visitor.request. The On* handlers read those same keys, apply the change, add either "success"
 * or "resultid"/"failed", and answer through Visitor.processMessage. OnEnterStage must run before
 * MaxHP, HeroID or weapon are read, because these depend on heroItem and the filled slot array;
 * OnUpdate then advances every weapon by the elapsed seconds.
 */
using System;
using SimpleJson;

/// <summary>
/// 形容游戏数据的各种模型
/// </summary>
namespace DataCentral
{
	//
	// 模型
	//

	// 英雄数据
	// 生命值 = lifeUnit + lifeOffset * (GameData.stageID / 10 - 1)
	internal class HeroModel : IHeroVisitor, IStageObject
	{
		/// <summary>
		/// Three slots indexed 0 to 2. They stay null until OnEnterStage fills them, so weapon,
		/// GetWeapon and OnUpdate depend on that call having happened.
		/// </summary>
		private WeaponModel2[] weaponModels;
		private IHeroItem _heroItem;
		private int _weaponIndex;
		/// <summary>
		/// Backing store for HP. Writing hp.value directly, as OnEnterStage, OnExitStage and
		/// OnRelive do, skips the clamping and the HPChanged push done by the HP setter.
		/// </summary>
		private ValueModel hp = new ValueModel();

		public HeroModel()
		{
			heroItem = null;
			weaponModels = new WeaponModel2[3];
			for (int i = 0; i < weaponModels.Length; i++)
			{
				weaponModels[i] = null;
			}
		}

		public IHeroItem heroItem
		{
			get { return _heroItem; }
			private set { _heroItem = value; }
		}

		/// <summary>
		/// 当前持有武器
		/// </summary>
		public WeaponModel2 weapon
		{
			// Returns the slot chosen by CurrentWeapon, or null before OnEnterStage.
			get { return weaponModels[CurrentWeapon]; }
		}

		/// <summary>
		/// 受到伤害
		/// 只看血
		/// </summary>
		/// <param name="hurt">伤害</param>
		public void Damage(int hurt)
		{
			// 如果不在游戏关卡中，就不应该受伤
			if (Visitor.StageInfo.Stage == 0)
			{
				return;
			}
			// 已经死了
			bool isDie = (HP == 0 ? true : false);
			// HP 0 counts as dead, so further hits are ignored and BeforeHeroDead cannot fire
			// again until HP is raised.
			if (isDie)
			{
				return;
			}
			// 减低伤害
			hurt = Visitor.stageData.BuffManager.GetBuffValue(BuffType.DamageOff, hurt);
			HP -= hurt;

			JsonObject ext = new JsonObject();
			// Runs after the setter, so handlers see the reduced HP and the HPChanged push has
			// already gone out.
			Visitor.triggerManager.Trigge(TriggeEvent.AfterHeroDamaged);

			// 是否死亡
			if (HP == 0)
			{
				// 死亡前触发事件
				double addhp = 0;
				// Handlers can raise addhp to revive, with MaxHP passed as a reference value. If
				// it stays 0, HP is set to 0 again and a second HPChanged is pushed.
				Visitor.triggerManager.Trigge(TriggeEvent.BeforeHeroDead, ref addhp, MaxHP);
				// The cast drops any fraction of addhp, and the setter caps a value above MaxHP.
				HP = (int)addhp;
			}
		}

		// IHeroModel----------------------

		public void OnUseItem(uint reqID, JsonObject reqParam)
		{
			// 解析参数
			object tag;
			if (!reqParam.TryGetValue("itemtype", out tag))
			{
				reqParam.Add("resultid", EventResultID.InvalidParam);
				reqParam.Add("failed", EventResult.MSGS[2]);
			}
			else
			{
				// UseItem rejects other types before sending, so normally only MedKits and Bomb
				// arrive here; any other type is answered with neither "success" nor "resultid".
				ItemType itemtype = (ItemType)(int)tag;
				// 特殊的道具类型
				if (itemtype == ItemType.MedKits)
				{
					// 检查数量
					if (HP == MaxHP)
					{
						// The full-HP check runs before ConsumeItem, so no kit is spent when
						// healing would do nothing.
						reqParam.Add("resultid", EventResultID.HPFull);
						reqParam.Add("failed", EventResult.MSGS[24]);
					}
					else
					{
						// 扣除物品
						EventResultID consumeResult = Visitor.itemManager.ConsumeItem(itemtype, 1, "use");
						if (consumeResult == EventResultID.Success)
						{
							// The heal is a fraction of MaxHP. For example, MaxHP 140 and value
							// 0.3 heal 42. The HP setter clamps the result at MaxHP.
							this.HP += (int)(MaxHP * LocalData.Items[(int)itemtype].Value);
							reqParam.Add("success", true);
						}
						else
						{
							reqParam.Add("resultid", consumeResult);
							// The failure id from ConsumeItem also serves as the index of its
							// message in EventResult.MSGS.
							reqParam.Add("failed", EventResult.MSGS[(int)consumeResult]);
						}
					}
				}
				else if (itemtype == ItemType.Bomb)
				{
					EventResultID consumeResult = Visitor.itemManager.ConsumeItem(itemtype, 1, "use");
					if (consumeResult == EventResultID.Success)
					{
						reqParam.Add("success", true);
					}
					else
					{
						reqParam.Add("resultid", consumeResult);
						reqParam.Add("failed", EventResult.MSGS[(int)consumeResult]);
					}
				}
			}
			// A response goes out on every path, with reqParam carrying the outcome keys added
			// above.
			Visitor.processMessage(MessageType.Response, reqID, VisitEvent.UseItem, reqParam);
		}

		public void OnSelectWeapon(uint reqID, JsonObject reqParam)
		{
			// 解析参数
			object tag; int weaponIndex;
			if (!reqParam.TryGetValue("weapon", out tag))
			{
				reqParam.Add("resultid", EventResultID.InvalidParam);
				reqParam.Add("failed", EventResult.MSGS[2]);
			}
			else
			{
				weaponIndex = (int)tag;
				// 检查武器范围
				if (weaponIndex != 0 && weaponIndex != 1)
				{
					reqParam.Add("resultid", EventResultID.IndexOutOfRange);
					reqParam.Add("failed", EventResult.MSGS[11]);
				}
				else
				{
					// 选择指定的武器（不管是否已解锁）
					this.CurrentWeapon = weaponIndex;
					reqParam.Add("success", true);
				}
			}
			Visitor.processMessage(MessageType.Response, reqID, VisitEvent.SelectWeapon, reqParam);
		}
		
		public void OnFire(uint reqid, JsonObject reqParam)
		{
			// 解析参数
			object flag;
			if (!reqParam.TryGetValue("fire", out flag))
			{
				reqParam.Add("resultid", EventResultID.InvalidParam);
				reqParam.Add("failed", EventResult.MSGS[2]);
			}
			else
			{
				bool fire = (bool)flag;
				// Every SetFire failure (Reloading, NoAmmo, Failed) is reported as InvalidParam
				// with message 2, so the specific id is not passed on.
				EventResultID setResult = weapon.SetFire(fire);
				if (setResult != EventResultID.Success)
				{
					reqParam.Add("resultid", EventResultID.InvalidParam);
					reqParam.Add("failed", EventResult.MSGS[2]);
				}
				else
				{
					reqParam.Add("success", true);
				}
			}
			Visitor.processMessage(MessageType.Response, reqid, VisitEvent.Fire, reqParam);
		}

		public void OnReload(uint reqid, JsonObject reqParam)
		{
			// As in OnFire, any Reload failure is reported as InvalidParam.
			EventResultID result = weapon.Reload();
			if (result != EventResultID.Success)
			{
				reqParam.Add("resultid", EventResultID.InvalidParam);
				reqParam.Add("failed", EventResult.MSGS[2]);
			}
			else
			{
				reqParam.Add("success", true);
			}
			Visitor.processMessage(MessageType.Response, reqid, VisitEvent.Reload, reqParam);
		}

		public void OnBeHit(uint reqID, JsonObject reqParam)
		{
			// 解析参数
			int enemyIndex; object tag;
			if (!reqParam.TryGetValue("enemyindex", out tag))
			{
				reqParam.Add("resultid", EventResultID.InvalidParam);
				reqParam.Add("failed", EventResult.MSGS[2]);
			}
			else
			{
				enemyIndex = (int)tag;
				// An unknown index yields null and is answered as IndexOutOfRange. Otherwise the
				// enemy's Damage is truncated and applied through Damage, including its stage and
				// dead checks.
				EnemyModel enemy = Visitor.stageData.EnemyManager.GetEnemy(enemyIndex);
				if (enemy == null)
				{
					reqParam.Add("resultid", EventResultID.IndexOutOfRange);
					reqParam.Add("failed", EventResult.MSGS[11]);
				}
				else
				{
					this.Damage((int)enemy.Damage);
					reqParam.Add("success", true);
				}
			}
			Visitor.processMessage(MessageType.Response, reqID, VisitEvent.HitHero, reqParam);
		}

		public void OnBeBomb(uint reqID, JsonObject reqParam)
		{
			// 解析参数
			float percent; object tag;
			if (!reqParam.TryGetValue("percent", out tag))
			{
				reqParam.Add("resultid", EventResultID.InvalidParam);
				reqParam.Add("failed", EventResult.MSGS[2]);
			}
			else
			{
				percent = Convert.ToSingle(tag);
				// The damage is a share of MaxHP before the DamageOff buff: MaxHP 200 and percent
				// 0.25 give Damage(50).
				this.Damage((int)(MaxHP * percent));
				reqParam.Add("success", true);
			}
			Visitor.processMessage(MessageType.Response, reqID, VisitEvent.BombHero, reqParam);
		}

		public void OnRelive(uint reqid, JsonObject reqParam)
		{
			EventResultID tonecoinResult = Visitor.itemManager.ConsumeItem(ItemType.ToneCoin, 0, "relive");
			tonecoinResult = EventResultID.Success;
			if (tonecoinResult == EventResultID.Success)
			{
				// Restores HP directly, so no HPChanged push is sent here.
				hp.value = MaxHP;
				reqParam.Add("success", true);
			}
			else
			{
				reqParam.Add("resultid", tonecoinResult);
				reqParam.Add("failed", EventResult.MSGS[(int)tonecoinResult]);
			}
			Visitor.processMessage(MessageType.Response, reqid, VisitEvent.Relive, reqParam);
		}

		/// <summary>
		/// 英雄道具编号
		/// </summary>
		public int HeroID
		{
			// Throws NullReferenceException until OnEnterStage has set heroItem.
			get { return heroItem.ID; }
		}

		/// <summary>
		/// 当前生命值
		/// </summary>
		public int HP
		{
			get { return hp.value; }
			set
			{
				// Clamps to the range 0 to MaxHP, stores the value, then always pushes HPChanged
				// with the old and new values, even when they are equal. HP 90 plus 42 with MaxHP
				// 100 stores 100 and pushes value 100, oldvalue 90.
				int oldvalue = hp.value;
				if (value > MaxHP)
				{
					value = MaxHP;
				}
				if (value < 0)
				{
					value = 0;
				}
				hp.value = value;

				JsonObject ext = new JsonObject();
				ext.Add("value", value);
				ext.Add("oldvalue", oldvalue);
				Visitor.processMessage(MessageType.Push, 0, VisitEvent.HPChanged, ext);
			}
		}

		/// <summary>
		/// 总生命值
		/// </summary>
		public int MaxHP
		{
			get
			{
				// This is recomputed on every read with integer division. MaxHp 100, Defense 20
				// and Stage 35 give 35/10 = 3, then 3 - 1 = 2, so 100 + 40 = 140. For stages below
				// 10 the multiplier is -1: Stage 5 gives 80.
				return LocalData.Heroes[heroItem.ID].MaxHp +
					LocalData.Heroes[heroItem.ID].Defense * (Visitor.StageInfo.Stage / 10 - 1);
			}
		}

		/// <summary>
		/// 当前武器序号
		/// </summary>
		public int CurrentWeapon
		{
			get { return _weaponIndex; }
			private set { _weaponIndex = value; }
		}

		// IHeroVisitor--------------

		/// <summary>
		/// 得到武器模型
		/// </summary>
		public IWeapon GetWeapon(int weaponIndex)
		{
			// There is no bounds check, so an index outside 0 to 2 throws
			// IndexOutOfRangeException.
			return weaponModels[weaponIndex];
		}

		/// <summary>
		/// 使用道具
		/// </summary>
		public void UseItem(ItemType itemtype, Action<JsonObject> onFaile)
		{
			JsonObject reqParam = new JsonObject();
			reqParam.Add("itemtype", itemtype);
			// Only these two types go to a request. Any other type calls onFaile at once with
			// ItemForbidden and sends nothing.
			if (itemtype == ItemType.MedKits || itemtype == ItemType.Bomb)
			{
				Visitor.request(VisitEvent.UseItem, reqParam, onFaile);
			}
			else
			{
				reqParam.Add("resultid", EventResultID.ItemForbidden);
				reqParam.Add("failed", EventResult.MSGS[26]);
				if (onFaile != null)
				{
					onFaile(reqParam);
				}
			}
		}

		/// <summary>
		/// 选择武器
		/// </summary>
		public void SelectWeapon(int weaponIndex, Action<JsonObject> onFaile)
		{
			JsonObject reqParam = new JsonObject();
			reqParam.Add("weapon", weaponIndex);
			// 检查武器范围
			if (weaponIndex < 0 || weaponIndex >= 2)
			{
				reqParam.Add("resultid", EventResultID.IndexOutOfRange);
				reqParam.Add("failed", EventResult.MSGS[11]);
			}
			else
			{
				// 发送请求
				Visitor.request(VisitEvent.SelectWeapon, reqParam, onFaile);
				// On this path the callback is passed to the request, and the return keeps onFaile
				// from being called here as well.
				return;
			}
			// 请求失败
			if (onFaile != null)
			{
				onFaile(reqParam);
			}
		}

		/// <summary>
		/// 开火
		/// </summary>
		public void Fire(bool fire, Action<JsonObject> onResult)
		{
			JsonObject reqParam = new JsonObject();
			reqParam.Add("fire", fire);
			Visitor.request(VisitEvent.Fire, reqParam, onResult);
		}

		/// <summary>
		/// 装弹
		/// </summary>
		public void Reload(Action<JsonObject> onResult)
		{
			// No parameters are sent; OnReload only adds result keys to the object it receives.
			Visitor.request(VisitEvent.Reload, onResult);
		}

		//IHeroManager-------------

		/// <summary>
		/// 掉物品时英雄的行为
		/// </summary>
		public EventResultID GainDropItem(ItemType itemtype, int itemID)
		{
			// Pickups either take effect at once or go to the inventory. SmallMK heals a share of
			// MaxHP through the clamping setter. Clip adds to slot 0, capped by the bulletQty
			// setter. The three buff items add timed buffs that extend by time when stacked. Every
			// other type is handed to the item manager. The result is Success in every case.
			switch (itemtype)
			{
			case ItemType.SmallMK:
				this.HP += (int)(MaxHP * LocalData.Items[(int)itemtype].Value);
				break;
			case ItemType.Clip:
				// Needs slot 0 to exist, which only OnEnterStage guarantees.
				weaponModels[0].bulletQty += (int)LocalData.Items[(int)itemtype].Value;
				break;
			case ItemType.PowerUp:
				Visitor.stageData.BuffManager.AddBuff(BuffType.PowerUp, new BuffData(1), BuffManager.BuffOverlay.AddTime);
				break;
			case ItemType.SpeedUp:
				Visitor.stageData.BuffManager.AddBuff(BuffType.SpeedUp, new BuffData(2), BuffManager.BuffOverlay.AddTime);
				break;
			case ItemType.DamageOff:
				Visitor.stageData.BuffManager.AddBuff(BuffType.DamageOff, new BuffData(0), BuffManager.BuffOverlay.AddTime);
				break;
			default:
				Visitor.itemManager.GainItemByType(itemtype, itemID, "drop", null);
				break;
			}
			return EventResultID.Success;
		}

		/// <summary>
		/// 被敌人击中
		/// 只看血
		/// </summary>
		public void BeHit(int enemyIndex, float distance, Action<JsonObject> onDie)
		{
			JsonObject reqParam = new JsonObject();
			reqParam.Add("enemyindex", enemyIndex);
			// "distance" is sent, but OnBeHit reads only "enemyindex".
			reqParam.Add("distance", distance);
			Visitor.request(VisitEvent.HitHero, reqParam, onDie);
		}

		/// <summary>
		/// 被炸弹炸到
		/// </summary>
		public void BeBomb(float percent, Action<JsonObject> onDie)
		{
			JsonObject reqParam = new JsonObject();
			reqParam.Add("percent", percent);
			Visitor.request(VisitEvent.BombHero, reqParam, onDie);
		}

		/// <summary>
		/// 当前角色复活
		/// </summary>
		public void Relive(Action<JsonObject> onOK)
		{
			Visitor.request(VisitEvent.Relive, onOK);
		}

		/// <summary>
		/// 结算前取消复活
		/// </summary>
		public void CancelRelive(Action<JsonObject> onDenied)
		{
			Visitor.request(VisitEvent.CancelRelive, onDenied);
		}

		/// <summary>
		/// 解锁导弹
		/// </summary>
		/// <param name="result"></param>
		public void UnlockMissile(Action<JsonObject> result)
		{
			if (weaponModels != null)
			{
				// Replaces slot 1 with a freshly built weapon and enters it at once, so its stats
				// load and its clip fills from the current shell count.
				weaponModels[1] = new WeaponModel2(this, 5, 1);
				weaponModels[1].OnEnterStage();
			}
		}

		// IStageObject--------------

		/// <summary>
		/// 进入关卡
		/// </summary>
		public void OnEnterStage()
		{
			// heroItem must be set first, because MaxHP reads heroItem.ID.
			this.heroItem = Visitor.itemManager.SelectedHero;
			// Each slot gets its gun item id and its index; the index becomes weaponType and
			// decides which stat rules apply.
			weaponModels[0] = new WeaponModel2(this, this.heroItem.MainWeapon.wp, 0);				// 机枪
			weaponModels[1] = new WeaponModel2(this, this.heroItem.SubWeapon.wp, 1);			// 炮弹（可能没解锁）
			weaponModels[2] = new WeaponModel2(this, ConstValue.LaserWeapon, 2);							// 激光
			// Fills HP directly, with no HPChanged push.
			hp.value = MaxHP;
			CurrentWeapon = 0;
			// Weapons enter last, because their OnUpgrade reads hero.HeroID and needs heroItem to
			// be set.
			foreach (var i in weaponModels)
			{
				i.OnEnterStage();
			}
		}

		/// <summary>
		/// 时间前进
		/// </summary>
		/// <param name="seconds">前进多少秒</param>
		public void OnUpdate(float seconds)
		{
			// Every slot advances, not just the selected one. Each weapon keeps its own status and
			// countdown, so a reload continues while another slot is selected.
			foreach (var i in weaponModels)
			{
				i.OnUpdate(seconds);
			}
		}

		/// <summary>
		/// 退出关卡
		/// </summary>
		public void OnExitStage()
		{
			// Restores HP without a push. Each weapon's OnExitStage has an empty body.
			hp.value = MaxHP;
			foreach (var i in weaponModels)
			{
				i.OnExitStage();
			}
		}
	}


	/// <summary>
	/// One weapon slot: it holds base stats loaded from weapon items or grenade levels, applies
	/// buffs to them on each read, and steps its status on a countdown in OnUpdate.
	/// </summary>
	internal class WeaponModel2 : IWeapon, IStageObject
	{
		/// <summary>
		/// A countdown of seconds left until the next step of OnUpdate acts; OnUpdate subtracts
		/// elapsed time from it and acts when it runs out.
		/// </summary>
		private float timeSincePlay;
		private HeroModel _hero;
		private int _gunItemId;
		private int _weaponType;
		private WeaponStatus _weaponStatus;
		private int _capacityUnit;
		private float _attackUnit;
		private float _speedUnit;
		private float _reloadTimeUnit;
		private float _attackIntervalUnit;
		private float _multiAttackValue;
		/// <summary>
		/// OnEnterStage writes this directly to reset the count without going through the setter's
		/// cap or push.
		/// </summary>
		private ValueModel _bulletQty = new ValueModel();

		public WeaponModel2(HeroModel hero, int bulletgunItemId, int weaponIndex)
		{
			this.hero = hero;
			this.gunItemId = bulletgunItemId;
			this.weaponType = weaponIndex;
			// 枪械属性
			if (this.weaponType == 2)
			{
				// Slot 2 takes all its stats from GrenadeLevels at level Visitor.Items.Grenade,
				// with Radius stored as attackIntervalUnit and Count as multiAttackValue.
				// OnUpgrade leaves these unchanged.
				int upLvl = Visitor.Items.Grenade;
				attackUnit = LocalData.GrenadeLevels[upLvl].Damage;
				speedUnit = LocalData.GrenadeLevels[upLvl].FireInterval;
				capacityUnit = LocalData.GrenadeLevels[upLvl].ClipSize;
				reloadTimeUnit = LocalData.GrenadeLevels[upLvl].ReloadTime;
				attackIntervalUnit = LocalData.GrenadeLevels[upLvl].Radius;
				multiAttackValue = LocalData.GrenadeLevels[upLvl].Count;
				// Starting in Firing means OnUpdate shoots this weapon without any SetFire call.
				// The countdown set next is reset to 0 by OnEnterStage.
				weaponStatus = WeaponModel2.WeaponStatus.Firing;
				// 装弹时间
				timeSincePlay = reloadTime;
			}
			else
			{
				// 其他武器，状态设为等待
				weaponStatus = WeaponModel2.WeaponStatus.Waiting;
			}
		}

		//帧驱动---------------------

		/// <summary>
		/// 枪械状态
		/// </summary>
		public enum WeaponStatus
		{
			Waiting,			// 等待开火
			Reloading,			// 重新装弹，需要时间
			Firing,				// 射击当中
			NoAmmo				// 没有子弹
		}

		/// <summary>
		/// 对拥有这支武器的英雄的引用
		/// </summary>
		public HeroModel hero
		{
			get { return _hero; }
			private set { _hero = value; }
		}

		/// <summary>
		/// 枪械种类（武器序号）
		/// 0	机枪
		/// 1	炮弹
		/// 2	激光
		/// </summary>
		public int weaponType
		{
			get { return _weaponType; }
			private set { _weaponType = value; }
		}

		/// <summary>
		/// 枪械道具编号（内部存储）
		/// </summary>
		public int gunItemId
		{
			get { return _gunItemId; }
			private set { _gunItemId = value; }
		}

		/// <summary>
		/// 枪械道具编号
		/// </summary>
		public int bulletgunItemId
		{
			get { return gunItemId; }
		}

		/// <summary>
		/// 武器编号
		/// 等于bulletgunItemId
		/// </summary>
		public int weaponID
		{
			get { return gunItemId; }
		}

		/// <summary>
		/// 枪械范围
		/// 
		/// </summary>
		public WeaponType weaponRange
		{
			get { return (WeaponType)gunItemId; }
		}

		/// <summary>
		/// 枪械名称
		/// </summary>
		public string weaponName
		{
			get { return LocalData.Weapons[gunItemId].Name; }
		}

		/// <summary>
		/// 枪械价格（RocketEmitter 交给炮弹）
		/// </summary>
		public float RocketPrice
		{
			get { return LocalData.Weapons[gunItemId].Cost; }
		}

		/// <summary>
		/// 枪械的使用状态
		/// </summary>
		public WeaponStatus weaponStatus
		{
			get { return _weaponStatus; }
			private set { _weaponStatus = value; }
		}

		/// <summary>
		/// 剩余子弹
		/// 机枪的默认值认为是9999999
		/// </summary>
		public int bulletQty
		{
			get { return _bulletQty.value; }
			// An increase is capped at oldValue + capacityMax, while a decrease is stored as
			// given. For example, with 3 shells held, a cannon holding 1 that is set to 10 stores
			// 4. The value that is pushed is the capped one.
			set
			{
				int oldValue = _bulletQty.value;

				if (oldValue.CompareTo(value) < 0)
				{
					if (value > oldValue + capacityMax)
					{
						value = oldValue + capacityMax;
					}
					_bulletQty.value = value;
				}
				else
				{
					_bulletQty.value = value;
				}

				// Only slot 0 pushes count changes.
				if (weaponType == 0)
				{
					JsonObject ext = new JsonObject();
					ext.Add("weaponindex", 0);
					ext.Add("oldvalue", oldValue);
					ext.Add("value", value);
					Visitor.processMessage(MessageType.Push, 0, VisitEvent.BulletQtyChanged, ext);
				}
				else
				{
					// The cannon spends one Shell item only when its loaded round goes from 1 to
					// 0, that is, when it fires.
					if (weaponType == 1 && value == 0 && oldValue == 1)
					{
						// 物品扣除
						Visitor.itemManager.ConsumeItem(ItemType.Shell, 1, "use");
					}
				}
			}
		}

		/// <summary>
		/// 弹夹（容量）上限
		/// 机枪的默认值认为是9999999
		/// </summary>
		public int capacityMax
		{
			get
			{
				// For the cannon this is the shell inventory count, so 0 shells makes Reload
				// return WeaponNoAmmo. Any weaponType outside 0 to 2 throws, as in the other stat
				// getters.
				switch (weaponType)
				{
				case 0:
					return 99999999;
				case 1:
					return Visitor.Items.Shell;
				case 2:
					return 99999999;
				default:
					throw new IndexOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// 基础-攻击力
		/// </summary>
		protected float attackUnit
		{
			get { return _attackUnit; }
			private set { _attackUnit = value; }
		}

		/// <summary>
		/// 基础-容量
		/// </summary>
		protected int capacityUnit
		{
			get { return _capacityUnit; }
			private set { _capacityUnit = value; }
		}

		/// <summary>
		/// 基础-速度
		/// </summary>
		protected float speedUnit
		{
			get { return _speedUnit; }
			private set { _speedUnit = value; }
		}

		/// <summary>
		/// 基础-装弹时间
		/// </summary>
		protected float reloadTimeUnit
		{
			get { return _reloadTimeUnit; }
			private set { _reloadTimeUnit = value; }
		}

		/// <summary>
		/// 弹夹容量
		/// </summary>
		public int capacity
		{
			get
			{
				// The machine gun's clip grows with the CapacityUp buff, the cannon uses
				// capacityUnit (set to 1 by OnUpgrade), and slot 2 is effectively unlimited.
				switch (weaponType)
				{
				case 0:
					return Visitor.stageData.BuffManager.GetBuffValue(BuffType.CapacityUp, capacityUnit);
				case 1:
					return capacityUnit;
				case 2:
					return 99999999;
				default:
					throw new IndexOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// 伤害
		/// </summary>
		public float attack
		{
			get
			{
				switch (weaponType)
				{
				case 0:
					return Visitor.stageData.BuffManager.GetBuffValue(BuffType.PowerUp, attackUnit);
				case 1:
					return Visitor.stageData.BuffManager.GetBuffValue(BuffType.CannonPowerUp, attackUnit);
				case 2:
					return attackUnit;
				default:
					throw new IndexOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// 速度
		/// </summary>
		public float speed
		{
			get
			{
				// Only slot 0 is affected by SpeedUp. OnUpdate uses this value as the seconds
				// between shots.
				switch (weaponType)
				{
				case 0:
					return Visitor.stageData.BuffManager.GetBuffValue(BuffType.SpeedUp, speedUnit);
				case 1:
					return speedUnit;
				case 2:
					return speedUnit;
				default:
					throw new IndexOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// 装弹时间
		/// </summary>
		public float reloadTime
		{
			get
			{
				// Only slot 0 is affected by ReloadUp. It sets the Reloading countdown that
				// OnUpdate starts when the clip empties.
				switch (weaponType)
				{
				case 0:
					return Visitor.stageData.BuffManager.GetBuffValue(BuffType.ReloadUp, reloadTimeUnit);
				case 1:
					return reloadTimeUnit;
				case 2:
					return reloadTimeUnit;
				default:
					throw new IndexOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// 基础-射击间隔时间
		/// </summary>
		public float attackIntervalUnit
		{
			get { return _attackIntervalUnit; }
			private set { _attackIntervalUnit = value; }
		}

		/// <summary>
		/// 基础-多重射击
		/// </summary>
		public float multiAttackValue
		{
			get { return _multiAttackValue; }
			private set { _multiAttackValue = value; }
		}

		/// <summary>
		/// 当前可用于射击的子弹数量
		/// </summary>
		public int currBullets
		{
			get
			{
				// A value of exactly 1 always gives one round. Otherwise the whole part is fired,
				// plus one more with a chance equal to the fraction, capped at the rounds left.
				// For example, 2.3 gives 2 rounds, or 3 with 30% chance, and only 2 if bulletQty
				// is 2. The result is random on each read.
				if (multiAttackValue == 1f)
				{
					return 1;
				}
				int multiAttackIntValue = (int)multiAttackValue;
				float multiAttackFloatPcnt = multiAttackValue - multiAttackIntValue;
				if (Visitor.random.NextDouble() < multiAttackFloatPcnt)
				{
					multiAttackIntValue++;
				}
				int ret;
				if (multiAttackIntValue <= bulletQty)
				{
					// 弹药充足
					ret = multiAttackIntValue;
				}
				else
				{
					// 弹药不足
					ret = bulletQty;
				}
				return ret;
			}
		}

		// IWeapon----------------------

		/// <summary>
		/// 根据英雄当前的武器道具刷新属性
		/// </summary>
		public void OnUpgrade()
		{
			// Reloads base stats from the hero's weapon items: indices 0 to 3 feed the machine gun
			// and 4 to 6 the cannon. The machine gun's shot count comes from the MultiLevel buff
			// applied to 1. The cannon gets a one-round clip and speed 0.
			IWeaponItem[] wi = Visitor.itemManager.HeroWeaponItems(hero.HeroID);
			switch (weaponType)
			{
			case 0:
				attackUnit = wi[0].Value;
				speedUnit = wi[1].Value;
				capacityUnit = (int)wi[2].Value;
				reloadTimeUnit = wi[3].Value;
				attackIntervalUnit = LocalData.Weapons[gunItemId].FireInterval;
				multiAttackValue = Visitor.stageData.BuffManager.GetBuffValue(BuffType.MultiLevel, 1f);
				break;
			case 1:
				attackUnit = wi[4].Value;
				speedUnit = 0;
				capacityUnit = 1;
				reloadTimeUnit = wi[5].Value;
				attackIntervalUnit = wi[6].Value;
				multiAttackValue = 1;
				break;
			case 2:
				// 激光一直是升级状态
				break;
			default:
				throw new IndexOutOfRangeException();
			}
		}

		/// <summary>
		/// 点击开火或停止开火
		/// 由总指令控制
		/// </summary>
		/// <param name="fire">true – 开火；false – 不开火</param>
		/// <returns>返回值指示操作是否成功</returns>
		public EventResultID SetFire(bool fire)
		{
			// A fire request succeeds from Waiting, by switching to Firing, or while already
			// Firing. During Reloading or NoAmmo it returns their specific ids. A stop request
			// only succeeds from Firing; stopping in any other status, or an unmatched status,
			// gives Failed.
			if (fire)
			{
				// 开火请求
				switch (weaponStatus)
				{
				case WeaponModel2.WeaponStatus.Waiting:
					weaponStatus = WeaponModel2.WeaponStatus.Firing;
					return EventResultID.Success;
				case WeaponModel2.WeaponStatus.Reloading:
					return EventResultID.WeaponReloading;
				case WeaponModel2.WeaponStatus.Firing:
					return EventResultID.Success;
				case WeaponModel2.WeaponStatus.NoAmmo:
					return EventResultID.WeaponNoAmmo;
				}
			}
			else
			{
				// 停火请求
				if (weaponStatus == WeaponModel2.WeaponStatus.Firing)
				{
					weaponStatus = WeaponModel2.WeaponStatus.Waiting;
					return EventResultID.Success;
				}
			}
			return EventResultID.Failed;
		}

		/// <summary>
		/// 装弹
		/// 当子弹装满的时候失败，没有子弹的时候失败
		/// </summary>
		public EventResultID Reload()
		{
			// This is an instant refill, with no timed wait. From Waiting it fails on a full clip
			// or when capacityMax is 0 (a cannon with no shells). From Reloading it ends the
			// countdown early. It is refused while Firing or NoAmmo.
			switch (weaponStatus)
			{
			case WeaponModel2.WeaponStatus.Waiting:
				if (bulletQty == capacity)
				{
					return EventResultID.WeaponFullClip;
				}
				if (capacityMax == 0)
				{
					return EventResultID.WeaponNoAmmo;
				}
				timeSincePlay = 0f;
				// 使用剩余全部子弹装弹
				bulletQty = capacity;
				weaponStatus = WeaponModel2.WeaponStatus.Waiting;
				return EventResultID.Success;
			case WeaponModel2.WeaponStatus.Reloading:
				if (capacityMax == 0)
				{
					return EventResultID.WeaponNoAmmo;
				}
				timeSincePlay = 0f;
				// 使用剩余全部子弹装弹
				bulletQty = capacity;
				weaponStatus = WeaponModel2.WeaponStatus.Waiting;
				return EventResultID.Success;
			case WeaponModel2.WeaponStatus.Firing:
				return EventResultID.WeaponFiring;
			case WeaponModel2.WeaponStatus.NoAmmo:
				return EventResultID.WeaponNoAmmo;
			}
			return EventResultID.Failed;
		}

		// IStageObject--------------

		/// <summary>
		/// 进入关卡
		/// </summary>
		public void OnEnterStage()
		{
			timeSincePlay = 0f;

			// 英雄状态
			_bulletQty.value = 0;
			// This must run before the capacity read below, because capacity depends on
			// capacityUnit.
			OnUpgrade();
			bulletQty = capacity;

			// buff刷新
			Visitor.triggerManager.Add(
				TriggeEvent.AfterUpgraded,
				new BaseTrigger(-1),
				new FunctionAction(
					((System.Action<JsonObject>)(ext =>
					{
						OnUpgrade();
					}
					))
				),
				TriggerTag.StageLayer
			);
		}

		/// <summary>
		/// 时间前进
		/// </summary>
		/// <param name="seconds">前进多少秒</param>
		public void OnUpdate(float seconds)
		{
			// Spends the elapsed time in steps, acting each time the countdown fits into what
			// remains. Example: speed 0.1, countdown 0.05 and 0.25 seconds fire at 0.05, 0.15 and
			// 0.25, which is three shots, leaving a countdown of 0.1.
			while (seconds > 0)
			{
				if (timeSincePlay <= seconds)
				{
					seconds -= timeSincePlay;
					timeSincePlay = 0f;
					switch (weaponStatus)
					{
					case WeaponModel2.WeaponStatus.Reloading:
						// 重新装弹
						bulletQty = this.capacity;
						weaponStatus = WeaponModel2.WeaponStatus.Waiting;
						break;
					case WeaponModel2.WeaponStatus.Firing:
						// A firing weapon with an empty clip refills at once before shooting.
						if (bulletQty == 0)
						{
							// 进行换弹
							this.bulletQty = this.capacity;
						}
						if (bulletQty > 0)
						{
							// Read once per shot, because currBullets is random on each read.
							int playBullets = this.currBullets;
							bulletQty -= playBullets;
							// 发射
							JsonObject hs = new JsonObject();
							hs.Add("bullets", playBullets);
							hs.Add("weaponindex", weaponType);
							Visitor.processMessage(MessageType.Push, 0, VisitEvent.HeroShoot, hs);
							// An emptied clip starts a timed reload and pushes ReloadStart with
							// its length.
							if (bulletQty == 0)
							{
								// 进入装弹阶段
								weaponStatus = WeaponModel2.WeaponStatus.Reloading;
								timeSincePlay = reloadTime;
								JsonObject hr = new JsonObject();
								hr.Add("weaponindex", weaponType);
								hr.Add("seconds", reloadTime);
								Visitor.processMessage(MessageType.Push, 0, VisitEvent.ReloadStart, hr);
							}
							else
							{
								timeSincePlay = speed;
							}
						}
						else
						{
							// Reached only if the refill still left no rounds, such as a cannon
							// with no shells; firing then stops.
							weaponStatus = WeaponModel2.WeaponStatus.Waiting;
						}
						break;
					default:
						// In Waiting or NoAmmo the remaining time is dropped and the countdown
						// stays at 0, so a later fire acts on the next update.
						seconds = 0f;
						break;
					}
				}
				else
				{
					// Not yet due: only the countdown shrinks.
					timeSincePlay -= seconds;
					break;
				}
			}
		}

		/// <summary>
		/// 退出关卡
		/// </summary>
		public void OnExitStage()
		{
		}

	}

}
