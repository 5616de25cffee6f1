using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Constant;
using SimpleJson;

namespace DataCentral
{
	/// <summary>
	/// 敵人模型
	/// </summary>
	[Serializable]
	class EnemyModel : IEnemyVisitor
	{
		/// <summary>
		/// 敵人狀態
		/// </summary>
		public enum EnemyStatus
		{
			/// <summary>
			/// 閒置
			/// </summary>
			Idle,
			
			/// <summary>
			/// 登陸
			/// </summary>
			Landing,

			/// <summary>
			/// 逃跑
			/// </summary>
			Running,

			/// <summary>
			/// 攻擊
			/// </summary>
			Firing,

			/// <summary>
			/// 死亡
			/// </summary>
			Died
		}

		/// <summary>
		/// 敵人狀態
		/// </summary>
		private EnemyStatus status;
		
		/// <summary>
		/// 下一次射擊秒數
		/// </summary>
		private float fireCountdown;
		
		/// <summary>
		/// 敵人種類索引
		/// </summary>
		private int typeIndex;
		
		/// <summary>
		/// 血量
		/// </summary>
		private int health;

		/// <summary>
		/// 等級
		/// </summary>
		private int level;

		/// <summary>
		/// 索引
		/// </summary>
		private int index;

		/// <summary>
		/// 梯型
		/// </summary>
		private HatchModel2 hatch;


		/// <summary>
		/// 最大血量
		/// </summary>
		private int maxHealth;

		/// <summary>
		/// 建構子
		/// </summary>
		public EnemyModel(int enemyIndex)
		{
			// A new slot starts Idle and is free for CreateEnemy.
			Index = enemyIndex;
			Reset();
		}

		#region 屬性

		/// <summary>
		/// 狀態
		/// </summary>
		public EnemyModel.EnemyStatus Status
		{
			get { return status; }
			private set { status = value; }
		}

		/// <summary>
		/// 等級
		/// </summary>
		public int Level
		{
			get { return level; }
			private set { level = value; }
		}
		#endregion
		
		/// <summary>
		/// 重設
		/// </summary>
		public void Reset()
		{
			// Health, level and type are not cleared here, because OnCreate overwrites them.
			fireCountdown = 0;
			hatch = null;
			Status = EnemyModel.EnemyStatus.Idle;
		}
		
		/// <summary>
		/// 掉落道具
		/// </summary>
		/// <param name="item">道具</param>
		/// <param name="qty">數量</param>
		public bool DropItem(out ItemType item, out int qty)
		{
			//若是登陸狀態
			if (Type == EnemyType.Paraboy && Status == EnemyModel.EnemyStatus.Landing)
			{
				//查詢掉落道具
				for(int i = 0; i < LocalData.Items.Length; i++)
				{
					//判定成功
					if(LocalData.Items[i].DropRate > 0 && LocalData.Items[i].DropRate > Visitor.random.NextDouble())
					{
						//特例道具
						if(LocalData.Items[i].PackageId != -1)
						{
							// A special item stops the search and falls through to the money drop.
							break;
						}

						//掉落道具
						item = (ItemType)i;
						qty = (int)LocalData.Items[i].Value;
						
						return true;
					}
				}
			}

			//金錢
			item = ItemType.Money;
			// The money drop is the buffed reward times 0.6. The trigger may then change it, with
			// 99999 passed as the cap, and the result is rounded half up.
			qty = (int)(Visitor.stageData.BuffManager.GetBuffValue(BuffType.MoneyAdd, Gold) * 0.6f);
			//掉金錢
			double money = qty;
			Visitor.triggerManager.Trigge(TriggeEvent.BeforeDropMoney, ref money, 99999);
			//計算
			qty = (int)(money + 0.5);
			
			// This always returns true, so every kill carries a drop.
			return true;
		}

		/// <summary>
		/// 創建
		/// </summary>
		/// <param name="type">種類</param>
		/// <param name="enemyLevel">等級(-1為預設)</param>
		/// <param name="hatchIndex">梯型索引(-1為無)</param>
		public void OnCreate(EnemyType type, int enemyLevel, int hatchIndex)
		{
			// The countdown starts at the full interval, so a new enemy does not fire at once.
			fireCountdown = AttackInterval;
			hatch = hatchIndex < 0 ? null : new HatchModel2(this, LocalData.RandomWaves[hatchIndex]);
			ID = (int)type;
			Level = enemyLevel == -1 ? Visitor.StageInfo.Stage : enemyLevel;
			// Health = base + step*(L-1) + growth*((L-1)L/2 - 1). For example, base 100, step 10,
			// growth 2 at L=3 gives 100+20+2*2 = 124. At L=1 the growth term is -growth, so the
			// same numbers give 98.
			MaxHP = LocalData.Enemies[ID].Hp + LocalData.Enemies[ID].HpGrowth * (Level - 1) + (int)LocalData.Enemies[ID].Armor * ((Level - 1) * Level / 2 - 1);
			HP = MaxHP;

			// The initial state depends on the type. Landing types must call ReachTarget before
			// they fire.
			switch (Type)
			{
				case EnemyType.Paraboy:
				case EnemyType.LandingBoat:
					Status = EnemyModel.EnemyStatus.Landing;
					break;
				case EnemyType.Captain:
				case EnemyType.Cruiser:
				case EnemyType.Tank:
				case EnemyType.Transport:
				case EnemyType.LightTank:
				case EnemyType.MediumTank:
				case EnemyType.HeavyTank:
				case EnemyType.BazookaSoldier:
					Status = EnemyModel.EnemyStatus.Firing;
					break;
				default:
					Status = EnemyModel.EnemyStatus.Running;
					break;
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		public void OnUpdate(float delta)
		{
			//戰鬥模式
			if (Status == EnemyModel.EnemyStatus.Firing)
			{
				//計數
				fireCountdown -= delta;

				//是否開火
				if (fireCountdown <= 0 && Damage > 0)
				{
					//設置間隔
					fireCountdown = AttackInterval;
					
					JsonObject context = new JsonObject();
					context.Add("enemy", this);
					context.Add("enemyindex", Index);
					// Whether the shot hits is rolled here against Accuracy and passed on in the
					// message.
					context.Add("hit", Visitor.random.NextDouble() < Accuracy);
					Visitor.processMessage(MessageType.Push, 0, VisitEvent.EnemyFire, context);
				}

				//梯型
				if (hatch != null && !hatch.Finished)
				{
					// A carrier's own hatch runs only while it is Firing. Once everything has been
					// dropped, the carrier becomes Died.
					hatch.Update(delta);

					//全部投放完畢
					if(hatch.Finished)
					{
						Status = EnemyModel.EnemyStatus.Died;

						JsonObject context = new JsonObject();
						context.Add("enemyindex", Index);
						Visitor.processMessage(MessageType.Push, 0, VisitEvent.EnemyDied, context);
					}
				}
			}
		}

		/// <summary>
		/// 接收到攻擊
		/// </summary>
		/// <param name="weapon">武器</param>
		/// <param name="distance">距離</param>
		public EventResultID OnBeHit(IWeapon weapon, float distance)
		{
			// An enemy already at 0 health takes no more damage and reports EnemyDied.
			if(HP <= 0)
			{
				return EventResultID.EnemyDied;
			}

            //受攻擊前扣血
            double value = weapon.attack;
			// Triggers may change the damage, and the current health is passed as the limit. The
			// cast then drops any fraction.
			Visitor.triggerManager.Trigge(TriggeEvent.BeforeEnemyDamaged, ref value, HP);
			HP -= (int)value;

			//死亡
			if (HP <= 0)
			{
				//由槍砲擊殺
				if(weapon.weaponType == 0)
				{
					value = ID;
					Visitor.triggerManager.Trigge(TriggeEvent.AfterEnemyKilledByGun, ref value, 9);
				}

				//敵人摧毀後
				JsonObject context = new JsonObject();
				context.Add("enemyindex", Index);
				context.Add("weaponindex", weapon.weaponType);
				
				//掉落道具
				ItemType item;
				int qty;
				if(DropItem(out item, out qty))
				{
					context.Add("dropitem", item);
					context.Add("dropqty", qty);
				}

				Visitor.triggerManager.Trigge(TriggeEvent.AfterTankKilled, ref context);

				//設置狀態
				HP = 0;
				Status = EnemyModel.EnemyStatus.Died;
				Visitor.processMessage(MessageType.Push, 0, VisitEvent.EnemyDied, context);
			}

			return EventResultID.Success;
		}

		/// <summary>
		/// 接收到攻擊
		/// </summary>
		public void OnBeBoom()
		{
			// A bomb kill only sets the state. There is no drop, no trigger and no EnemyDied
			// message.
			HP = 0;
			Status = EnemyModel.EnemyStatus.Died;
		}

		/// <summary>
		/// 到達目的地
		/// </summary>
		public EventResultID OnReachTarget()
		{
			if (Status == EnemyModel.EnemyStatus.Running)
			{
				Status = EnemyModel.EnemyStatus.Firing;
				// An enemy arriving from Running fires on its first update.
				fireCountdown = 0;
			}
			else if (Status == EnemyModel.EnemyStatus.Landing)
			{
				if (Type == EnemyType.Paraboy)
				{
					Status = EnemyModel.EnemyStatus.Running;
				}
				else
				{
					Status = EnemyModel.EnemyStatus.Firing;
				}
			}
			else
			{
				return EventResultID.Failed;
			}

			return EventResultID.Success;
		}

		/// <summary>
		/// 移除
		/// </summary>
		public EventResultID OnRemove(bool force)
		{
			// force removes an enemy in any state; otherwise only Died enemies can be removed.
			if (force || Status == EnemyModel.EnemyStatus.Died)
			{
				Status = EnemyModel.EnemyStatus.Idle;
				return EventResultID.Success;
			}
			
			return EventResultID.Failed;
		}

		#region IEnemyVisitor 成員

		/// <summary>
		/// 型態
		/// </summary>
		public EnemyType Type
		{
			get { return (EnemyType)ID; }
		}

		/// <summary>
		/// 類型
		/// </summary>
		public int ID
		{
			get { return typeIndex; }
			private set { typeIndex = value; }
		}

		/// <summary>
		/// 索引
		/// </summary>
		public int Index
		{
			get { return index; }
			private set { index = value; }
		}


		/// <summary>
		/// 血量
		/// </summary>
		public int HP
		{
			get { return health; }
			private set { health = value; }
		}

		/// <summary>
		/// 最大血量
		/// </summary>
		public int MaxHP
		{
			get { return maxHealth; }
			private set { maxHealth = value; }
		}

		/// <summary>
		/// 類別
		/// </summary>
		public EnemyKind Kind
		{
			get { return (EnemyKind)LocalData.Enemies[ID].Type; }
		}

		/// <summary>
		/// 名稱
		/// </summary>
		public string Name
		{
			get { return LocalData.Enemies[ID].Name; }
		}

		/// <summary>
		/// 船身百分比
		/// </summary>
		public float AttackRange
		{
			get { return LocalData.Enemies[ID].AttackRange; }
		}

		/// <summary>
		/// 攻擊力
		/// </summary>
		public float Damage
		{
			get { return LocalData.Enemies[ID].Attack; }
		}

		/// <summary>
		/// 攻擊間隔
		/// </summary>
		public float AttackInterval
		{
			get { return LocalData.Enemies[ID].AttackInterval; }
		}

		/// <summary>
		/// 命中率
		/// </summary>
		public float Accuracy
		{
			get { return LocalData.Enemies[ID].Accuracy; }
		}

		/// <summary>
		/// 移動速度
		/// </summary>
		public float Speed
		{
			get { return LocalData.Enemies[ID].MoveSpeed; }
		}

		/// <summary>
		/// 船型百分比
		/// </summary>
		public float Distance
		{
			get { return LocalData.Enemies[ID].AttackGrowth; }
		}

		/// <summary>
		/// 獲得金錢
		/// </summary>
		public int Gold
		{
			get { return LocalData.Enemies[ID].Gold; }
		}

		/// <summary>
		/// 有無守護者
		/// </summary>
		public IEnemyVisitor Carrier
		{
			// This always returns null.
			get { return null; }
		}

		#endregion

		/// <summary>
		/// 被攻擊
		/// </summary>
		/// <param name="weaponIndex">武器索引</param>
		/// <param name="distance">距離</param>
		/// <param name="respond">回應</param>
		public void BeHit(int weaponIndex, float distance, Action<JsonObject> respond)
		{           
            JsonObject context = new JsonObject();
			context.Add("enemyindex", Index);
			context.Add("weaponindex", weaponIndex);
			context.Add("distance", distance);
            // A bomb is resolved locally, and the reply has no "success" or "resultid" key. Other
            // valid weapons go through request, which sends the reply itself.
            if (weaponIndex == (int)IndexWeapon.Bomb)
            {
                OnBeBoom();
            }
            else if (weaponIndex < 0 || weaponIndex > (int)IndexWeapon.Machine)
			{
				context.Add("resultid", EventResultID.IndexOutOfRange);
				context.Add("failed", EventResult.MSGS[(int)EventResultID.IndexOutOfRange]);
			}
            else
            {
                Visitor.request(VisitEvent.HitEnemy, context, respond);
                return;
            }

            if (respond != null)
            {
                respond(context);
            }
        }

		/// <summary>
		/// 到達目的地
		/// </summary>
		/// <param name="respond">回應</param>
		public void ReachTarget(Action<JsonObject> respond)
		{
			JsonObject context = new JsonObject();
			context.Add("enemyindex", Index);
			Visitor.request(VisitEvent.EnemyReachTarget, context, respond);
		}

		/// <summary>
		/// 移除
		/// </summary>
		/// <param name="force">強制</param>
		/// <param name="respond">回應</param>
		public void Remove(bool force, Action<JsonObject> respond)
		{
			JsonObject context = new JsonObject();
			context.Add("enemyindex", Index);
            context.Add("force", force);
            Visitor.request(VisitEvent.EnemyRemoved, context, respond);
		}
	}
}
