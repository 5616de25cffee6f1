using SimpleJson;

namespace DataCentral
{
	/// <summary>
	/// 敵人管理
	/// </summary>
	class EnemyManager
	{
		/// <summary>
		/// 梯型
		/// </summary>
		HatchModel2 hatch;
		
		/// <summary>
		/// 敵人
		/// </summary>
		EnemyModel[] enemies;
		
		/// <summary>
		/// 場上敵人数量
		/// </summary>
		int activeCount;
		
		/// <summary>
		/// 关卡
		/// </summary>
		StageModel stage;
		
		/// <summary>
		/// 回合
		/// </summary>
		int round;

		/// <summary>
		/// 建構子
		/// </summary>
		public EnemyManager(StageModel stageModel)
		{
			// enemies stays null until ࡡ is set. Reset, GetEnemy and CreateEnemy all need ࡡ to be
			// set first.
			Stage = stageModel;

			hatch = null;
			enemies = null;
		}

		/// <summary>
		/// 資料
		/// </summary>
		private LocalData.StageData[][] RoundDatas
		{
			get
			{
				// This maps the stage index to its round table. Any index above 60 falls back to
				// the same table as 60.
				switch (Stage.ࢽ)
				{
					case 0: return LocalData.uc;
					case 1: return LocalData.ud;
					case 2: return LocalData.ue;
					case 3: return LocalData.ࢸ;
					case 4: return LocalData.ࡓ;
					case 5: return LocalData.uf;
					case 6: return LocalData.ࠀ;
					case 7: return LocalData.ࢣ;
					case 8: return LocalData.ug;
					case 9: return LocalData.uh;
					case 10: return LocalData.uj;
					case 11: return LocalData.uk;
					case 12: return LocalData.ul;
					case 13: return LocalData.um;
					case 14: return LocalData.un;
					case 15: return LocalData.uo;
					case 16: return LocalData.ࢻ;
					case 17: return LocalData.up;
					case 18: return LocalData.uq;
					case 19: return LocalData.ࡸ;
					case 20: return LocalData.ur;
					case 21: return LocalData.ࡾ;
					case 22: return LocalData.us;
					case 23: return LocalData.ࡻ;
					case 24: return LocalData.ut;
					case 25: return LocalData.uu;
					case 26: return LocalData.ࢷ;
					case 27: return LocalData.ࣅ;
					case 28: return LocalData.uw;
					case 29: return LocalData.ux;
					case 30: return LocalData.uy;
					case 31: return LocalData.ࢁ;
					case 32: return LocalData.ࡗ;
					case 33: return LocalData.ࡳ;
					case 34: return LocalData.ࡀ;
					case 35: return LocalData.ࠍ;
					case 36: return LocalData.uz;
					case 37: return LocalData.ࠁ;
					case 38: return LocalData.ࢊ;
					case 39: return LocalData.ࠉ;
					case 40: return LocalData.ࢳ;
					case 41: return LocalData.va;
					case 42: return LocalData.vb;
					case 43: return LocalData.ࡊ;
					case 44: return LocalData.vc;
					case 45: return LocalData.vd;
					case 46: return LocalData.ve;
					case 47: return LocalData.vf;
					case 48: return LocalData.ࠌ;
					case 49: return LocalData.ࡌ;
					case 50: return LocalData.ࡁ;
					case 51: return LocalData.ࣈ;
					case 52: return LocalData.vg;
					case 53: return LocalData.vh;
					case 54: return LocalData.ࢫ;
					case 55: return LocalData.ࢾ;
					case 56: return LocalData.vi;
					case 57: return LocalData.ࡕ;
					case 58: return LocalData.vj;
					case 59: return LocalData.ࡴ;
					case 60: return LocalData.ࡅ;

					default: return LocalData.ࡅ;
				}
			}
		}

		/// <summary>
		/// 關卡
		/// </summary>
		private StageModel Stage
		{
			get { return stage; }
			set { stage = value; }
		}

		/// <summary>
		/// 回合總數
		/// </summary>
		public int ࡁ
		{
			get
			{
				// The number of rounds is the outer length of the table, and each inner array is
				// one round's buckets.
				return RoundDatas.Length;
			}
		}

		/// <summary>
		/// 獲取當前回合數
		/// </summary>
		public int bed
		{
			get { return round; }
			private set { round = value; }
		}

		/// <summary>
		/// 最大敵人數
		/// </summary>
		public int ࡡ
		{
			get
			{
				return enemies.Length;
			}
			set
			{
				// The pool is rebuilt only when the size changes. Setting the same size keeps the
				// existing models and their states.
				if (enemies != null && enemies.Length != value)
				{
					enemies = null;
				}

				if (enemies == null)
				{
					enemies = new EnemyModel[value];

					for (int i = 0; i < enemies.Length; i++)
					{
						// Each model keeps its slot index for life, and it is sent as "enemyindex"
						// in every message.
						enemies[i] = new EnemyModel(i);
					}
				}
			}
		}

		/// <summary>
		/// 重設
		/// </summary>
		public void Reset()
		{
			// Rounds are 1-based, so round n uses RoundDatas[n - 1].
			bed = 1;
			// The stage-level hatch has no host, so enemies it creates report hostIndex -1.
			hatch = new HatchModel2(null, RoundDatas[0]);
			activeCount = 0;
			foreach (EnemyModel item in enemies)
			{
                item.Reset();
			}
		}

		/// <summary>
		/// 返回敵人
		/// </summary>
		public EnemyModel GetEnemy(int index)
		{
			// An Idle slot counts as absent and returns null. An index outside the pool throws
			// instead.
			if(enemies[index].ࠈ == EnemyModel.EnemyStatus.Idle)
			{
				return null;
			}

			return enemies[index];
		}

		/// <summary>
		/// 建立敵人
		/// </summary>
		/// <param name="host">宿主</param>
		/// <param name="type">種類</param>
		/// <param name="level">等級(-1為預設)</param>
		/// <param name="hatchIndex">梯型索引(-1為無)</param>
		public bool CreateEnemy(EnemyModel host, EnemyType type, int level, int hatchIndex)
		{
			// The first Idle slot is reused. When none is free this returns false, and the hatch
			// keeps its count and tries again at its next drop time.
			foreach (EnemyModel item in enemies)
			{
				if (item.ࠈ == EnemyModel.EnemyStatus.Idle)
				{
					item.OnCreate(type, level, hatchIndex);

					// activeCount falls only on a successful OnRemove, so Died enemies still count
					// until they are removed.
					activeCount++;

					JsonObject context = new JsonObject();
					context.Add("hostIndex", host != null ? host.bef : -1);
					context.Add("enemyindex", item.bef);
					Visitor.processMessage(MessageType.Push, 0, VisitEvent.EnemyCreated, context);

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="delta">間隔</param>
		public void OnUpdate(float delta)
		{
			foreach (EnemyModel item in enemies)
			{
				if (item.ࠈ != EnemyModel.EnemyStatus.Idle)
				{
					item.OnUpdate(delta);
				}
			}

			// The next round starts only after the hatch has finished and every enemy has been
			// removed.
			if (!hatch.bei)
			{
				hatch.Update(delta);
			}
			else if (activeCount == 0)
			{
				bed++;

				// After the last round the game is won. bed is then left at ࡁ + 1.
				if (bed <= ࡁ)
				{
					hatch = new HatchModel2(null, RoundDatas[bed - 1]);
					JsonObject context = new JsonObject();
					context.Add("round", bed);
					Visitor.processMessage(MessageType.Push, 0, VisitEvent.NextRound, context);
				}
				else
				{
					Stage.OnGameWin();
				}
			}
		}

		/// <summary>
		/// 被攻擊
		/// </summary>
		public void OnHitEnemy(uint id, JsonObject context)
		{
            object enemyValue;
			object weaponValue;
			object distanceValue;
            // On failure the reply carries "resultid" and "failed"; on success it carries
            // "success". A reply is always sent with the caller's id.
            if (!context.TryGetValue("enemyindex", out enemyValue) || !context.TryGetValue("weaponindex", out weaponValue) || !context.TryGetValue("distance", out distanceValue))
            {
                context.Add("resultid", EventResultID.InvalidParam);
                context.Add("failed", EventResult.ࢉ[(int)EventResultID.InvalidParam]);
            }
            else
            {
				// These are unboxing casts, so the values must be boxed exactly as int and float,
				// or InvalidCastException is thrown.
				int enemyIndex = (int)enemyValue;
				int weaponIndex = (int)weaponValue;
				float distance = (float)distanceValue;

				EnemyModel enemy = GetEnemy(enemyIndex);

				if (enemy == null)
				{
					context.Add("resultid", EventResultID.IndexOutOfRange);
					context.Add("failed", EventResult.ࢉ[(int)EventResultID.IndexOutOfRange]);
				}
				else
				{
					IWeapon weapon = Stage.bgh.GetWeapon(weaponIndex);
					EventResultID result = enemy.OnBeHit(weapon, distance);

					if (result != EventResultID.Success)
					{
						context.Add("resultid", result);
						context.Add("failed", EventResult.ࢉ[(int)result]);
					}
					else
					{
						context.Add("success", true);
					}
                }
			}
            Visitor.processMessage(MessageType.Response, id, VisitEvent.HitEnemy, context);
		}

		/// <summary>
		/// 到達目標
		/// </summary>
		public void OnReachTarget(uint id, JsonObject context)
		{
            object enemyValue;
            if (!context.TryGetValue("enemyindex", out enemyValue))
            {
                context.Add("resultid", EventResultID.InvalidParam);
                context.Add("failed", EventResult.ࢉ[(int)EventResultID.InvalidParam]);
            }
            else
            {
				int enemyIndex = (int)enemyValue;

				EnemyModel enemy = GetEnemy(enemyIndex);

				if (enemy == null)
				{
					context.Add("resultid", EventResultID.IndexOutOfRange);
					context.Add("failed", EventResult.ࢉ[(int)EventResultID.IndexOutOfRange]);
				}
				else
				{
					EventResultID result = enemy.OnReachTarget();

					if (result != EventResultID.Success)
					{
						context.Add("resultid", result);
						context.Add("failed", EventResult.ࢉ[(int)result]);
					}
					else
					{
						context.Add("success", true);
					}
                }
			}
            Visitor.processMessage(MessageType.Response, id, VisitEvent.EnemyReachTarget, context);
		}

		/// <summary>
		/// 移除
		/// </summary>
		public void OnRemove(uint id, JsonObject context)
		{
            object enemyValue;
            object forceValue;
            if (!context.TryGetValue("enemyindex", out enemyValue) || !context.TryGetValue("force", out forceValue))
            {
                context.Add("resultid", EventResultID.InvalidParam);
                context.Add("failed", EventResult.ࢉ[(int)EventResultID.InvalidParam]);
            }
            else
            {
				int enemyIndex = (int)enemyValue;
				bool force = (bool)forceValue;

				EnemyModel enemy = GetEnemy(enemyIndex);

				if (enemy == null)
				{
					context.Add("resultid", EventResultID.IndexOutOfRange);
					context.Add("failed", EventResult.ࢉ[(int)EventResultID.IndexOutOfRange]);
				}
				else
				{
					EventResultID result = enemy.OnRemove(force);

					if (result != EventResultID.Success)
					{
						context.Add("resultid", result);
						context.Add("failed", EventResult.ࢉ[(int)result]);
					}
					else
					{
						// This is the only place activeCount decreases, and only once the model
						// has accepted the removal.
						activeCount--;
						context.Add("success", true);
					}
                }
			}
            Visitor.processMessage(MessageType.Response, id, VisitEvent.EnemyRemoved, context);
		}
	}
}
