/*
 * Runs the rounds of enemy spawning for a stage. RoundDatas picks a spawn table by StageSegment.
 * For each round, a HatchModel2 built from that round's StageData entries calls CreateEnemy, which
 * takes an Idle slot from a fixed pool sized by MaxQty. OnUpdate advances active enemies and the
 * hatch. Once the hatch is finished and activeCount reaches zero, OnUpdate moves to the next round
 * or reports a win. OnHitEnemy, OnReachTarget and OnRemove read "enemyindex" from a request, add
 * result keys to the same JsonObject and send it back as a Response. Set MaxQty, then call Reset,
 * before calling OnUpdate.
 */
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
			// enemies stays null until MaxQty is set. Reset, GetEnemy and CreateEnemy all need MaxQty to be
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
				// Segment 0 selects the tutorial table. Any segment outside 0 to 60, negative ones
				// included, falls through to Stage60's table.
				switch (Stage.StageSegment)
				{
					case 0: return LocalData.TutorialStage;
					case 1: return LocalData.Stage1;
					case 2: return LocalData.Stage2;
					case 3: return LocalData.Stage3;
					case 4: return LocalData.Stage4;
					case 5: return LocalData.Stage5;
					case 6: return LocalData.Stage6;
					case 7: return LocalData.Stage7;
					case 8: return LocalData.Stage8;
					case 9: return LocalData.Stage9;
					case 10: return LocalData.Stage10;
					case 11: return LocalData.Stage11;
					case 12: return LocalData.Stage12;
					case 13: return LocalData.Stage13;
					case 14: return LocalData.Stage14;
					case 15: return LocalData.Stage15;
					case 16: return LocalData.Stage16;
					case 17: return LocalData.Stage17;
					case 18: return LocalData.Stage18;
					case 19: return LocalData.Stage19;
					case 20: return LocalData.Stage20;
					case 21: return LocalData.Stage21;
					case 22: return LocalData.Stage22;
					case 23: return LocalData.Stage23;
					case 24: return LocalData.Stage24;
					case 25: return LocalData.Stage25;
					case 26: return LocalData.Stage26;
					case 27: return LocalData.Stage27;
					case 28: return LocalData.Stage28;
					case 29: return LocalData.Stage29;
					case 30: return LocalData.Stage30;
					case 31: return LocalData.Stage31;
					case 32: return LocalData.Stage32;
					case 33: return LocalData.Stage33;
					case 34: return LocalData.Stage34;
					case 35: return LocalData.Stage35;
					case 36: return LocalData.Stage36;
					case 37: return LocalData.Stage37;
					case 38: return LocalData.Stage38;
					case 39: return LocalData.Stage39;
					case 40: return LocalData.Stage40;
					case 41: return LocalData.Stage41;
					case 42: return LocalData.Stage42;
					case 43: return LocalData.Stage43;
					case 44: return LocalData.Stage44;
					case 45: return LocalData.Stage45;
					case 46: return LocalData.Stage46;
					case 47: return LocalData.Stage47;
					case 48: return LocalData.Stage48;
					case 49: return LocalData.Stage49;
					case 50: return LocalData.Stage50;
					case 51: return LocalData.Stage51;
					case 52: return LocalData.Stage52;
					case 53: return LocalData.Stage53;
					case 54: return LocalData.Stage54;
					case 55: return LocalData.Stage55;
					case 56: return LocalData.Stage56;
					case 57: return LocalData.Stage57;
					case 58: return LocalData.Stage58;
					case 59: return LocalData.Stage59;
					case 60: return LocalData.Stage60;

					default: return LocalData.Stage60;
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
		public int MaxRound
		{
			get
			{
				// Each row of the table is one round, listing the StageData entries spawned in
				// that round.
				return RoundDatas.Length;
			}
		}

		/// <summary>
		/// 敵人總數
		/// </summary>
		public int TotalEnemy
		{
			get
			{
				int total = 0;
				// This sums Count over every entry of every round. For example, rows with counts
				// {3, 2} and {4} give 9.
				foreach (LocalData.StageData[] roundData in RoundDatas)
				{
					foreach (LocalData.StageData data in roundData)
					{
						total += data.Count;
					}
				}
				return total;
			}
		}

		/// <summary>
		/// 獲取當前回合數
		/// </summary>
		public int CurrentRush
		{
			get { return round; }
			private set { round = value; }
		}

		/// <summary>
		/// 最大敵人數
		/// </summary>
		public int MaxQty
		{
			get
			{
				return enemies.Length;
			}
			set
			{
				// Setting the same size keeps the existing pool and its enemies' states. A
				// different size discards the pool and builds fresh EnemyModel objects whose Index
				// equals their slot.
				if (enemies != null && enemies.Length != value)
				{
					enemies = null;
				}

				if (enemies == null)
				{
					enemies = new EnemyModel[value];

					for (int i = 0; i < enemies.Length; i++)
					{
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
			CurrentRush = 1;
			// Round 1 uses row 0. The hatch has no host, so enemies it spawns report hostIndex -1.
			hatch = new HatchModel2(null, RoundDatas[0]);
			activeCount = 0;
			// Every slot goes back to Idle, which GetEnemy treats as empty.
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
			// Idle slots come back as null. index must lie within 0..MaxQty-1.
			if(enemies[index].Status == EnemyModel.EnemyStatus.Idle)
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
			// This takes the first Idle slot in index order. When no slot is free it returns
			// false, and the hatch keeps its remaining count.
			foreach (EnemyModel item in enemies)
			{
				if (item.Status == EnemyModel.EnemyStatus.Idle)
				{
					item.OnCreate(type, level, hatchIndex);

					// activeCount goes down only on a successful OnRemove. Because of that, a Died
					// enemy holds up the end of the round until it is removed.
					activeCount++;

					JsonObject context = new JsonObject();
					context.Add("hostIndex", host != null ? host.Index : -1);
					context.Add("enemyindex", item.Index);
					// Push messages carry id 0, since they do not answer a request.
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
				if (item.Status != EnemyModel.EnemyStatus.Idle)
				{
					item.OnUpdate(delta);
				}
			}

			// While the hatch still has entries left to spawn, the round continues even when no
			// enemy is on the field.
			if (!hatch.Finished)
			{
				hatch.Update(delta);
			}
			else if (activeCount == 0)
			{
				CurrentRush++;

				// After the last round the game is won. CurrentRush is then left at MaxRound + 1.
				if (CurrentRush <= MaxRound)
				{
					// Round n uses row n - 1. The new hatch sets up its timers on its first
					// Update.
					hatch = new HatchModel2(null, RoundDatas[CurrentRush - 1]);
					JsonObject context = new JsonObject();
					context.Add("round", CurrentRush);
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
            // All three keys are required. The values are unboxed directly to int, int and float,
            // so they must already be boxed as exactly those types.
            if (!context.TryGetValue("enemyindex", out enemyValue) || !context.TryGetValue("weaponindex", out weaponValue) || !context.TryGetValue("distance", out distanceValue))
            {
                // On failure, the context gets resultid plus a message looked up in
                // EventResult.MSGS by that id. On success it gets only success = true.
                context.Add("resultid", EventResultID.InvalidParam);
                context.Add("failed", EventResult.MSGS[(int)EventResultID.InvalidParam]);
            }
            else
            {
				int enemyIndex = (int)enemyValue;
				int weaponIndex = (int)weaponValue;
				float distance = (float)distanceValue;

				EnemyModel enemy = GetEnemy(enemyIndex);

				if (enemy == null)
				{
					context.Add("resultid", EventResultID.IndexOutOfRange);
					context.Add("failed", EventResult.MSGS[(int)EventResultID.IndexOutOfRange]);
				}
				else
				{
					// weaponIndex is passed to GetWeapon without a range check here.
					// EnemyModel.BeHit checks it before sending this request.
					IWeapon weapon = Stage.HeroModel.GetWeapon(weaponIndex);
					EventResultID result = enemy.OnBeHit(weapon, distance);

					if (result != EventResultID.Success)
					{
						context.Add("resultid", result);
						context.Add("failed", EventResult.MSGS[(int)result]);
					}
					else
					{
						context.Add("success", true);
					}
                }
			}
            // Every branch ends here, replying on the same context with the caller's id.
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
                context.Add("failed", EventResult.MSGS[(int)EventResultID.InvalidParam]);
            }
            else
            {
				int enemyIndex = (int)enemyValue;

				EnemyModel enemy = GetEnemy(enemyIndex);

				if (enemy == null)
				{
					context.Add("resultid", EventResultID.IndexOutOfRange);
					context.Add("failed", EventResult.MSGS[(int)EventResultID.IndexOutOfRange]);
				}
				else
				{
					// Only Running or Landing enemies change state. Any other status gets Failed.
					EventResultID result = enemy.OnReachTarget();

					if (result != EventResultID.Success)
					{
						context.Add("resultid", result);
						context.Add("failed", EventResult.MSGS[(int)result]);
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
                context.Add("failed", EventResult.MSGS[(int)EventResultID.InvalidParam]);
            }
            else
            {
				int enemyIndex = (int)enemyValue;
				// force lets a live enemy be removed. Without force, only Died enemies succeed.
				bool force = (bool)forceValue;

				EnemyModel enemy = GetEnemy(enemyIndex);

				if (enemy == null)
				{
					context.Add("resultid", EventResultID.IndexOutOfRange);
					context.Add("failed", EventResult.MSGS[(int)EventResultID.IndexOutOfRange]);
				}
				else
				{
					EventResultID result = enemy.OnRemove(force);

					if (result != EventResultID.Success)
					{
						context.Add("resultid", result);
						context.Add("failed", EventResult.MSGS[(int)result]);
					}
					else
					{
						// This matches the increment in CreateEnemy, and it is the step that lets
						// OnUpdate end a round.
						activeCount--;
						context.Add("success", true);
					}
                }
			}
            Visitor.processMessage(MessageType.Response, id, VisitEvent.EnemyRemoved, context);
		}
	}
}
