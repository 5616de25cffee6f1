/*
 * Tracks each achievement through the statuses Waiting, InProcess, Completed and Closed, and keeps
 * every AchievementItem in one of three lists that follow its status. Trigge measures in-process
 * items against the game's collected statistics through AchievementItem.CheckProgress. It then
 * moves them on through SetAchievementStatus, which also opens waiting items whose prerequisite
 * has just completed. Reward claims and shares arrive as request handlers that answer through
 * Visitor.processMessage, and a single pending share is held in sharingIndex until ShareResult
 * clears it. Save and Load pack each item into one 32-bit integer, and Reset rebuilds the lists
 * while leaving closed items untouched.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

namespace DataCentral
{
	internal class AchievementManager : IAchievementVisitor, ISavable
	{
		/// <summary>
		/// Supplies the collected statistics (collect) passed to CheckProgress, and the item
		/// manager whose Stage value feeds CurrentStage achievements.
		/// </summary>
		EventProtocol protocol;
		/// <summary>
		/// Indexed by achievement ID, with one entry per LocalData.Achievements row; the entries
		/// are created once in the constructor and reused by Load and Reset.
		/// </summary>
		AchievementItem[] items;
		List<AchievementItem> waitingItems;
		/// <summary>
		/// Holds both InProcess and Completed items, because reaching Completed leaves an item here
		/// and only closing it moves it to closedItems; this is why CompletedCount scans only this
		/// list.
		/// </summary>
		List<AchievementItem> inProcessItems;
		List<AchievementItem> closedItems;
		/// <summary>
		/// Index of the achievement being shared, or -1 when no share is pending; Share and OnShare
		/// refuse a new share while it is set.
		/// </summary>
		int sharingIndex;

		public AchievementManager(EventProtocol eventProtocol)
		{
			this.protocol=eventProtocol;
			this.waitingItems=new List<AchievementItem>();
			this.inProcessItems=new List<AchievementItem>();
			this.closedItems=new List<AchievementItem>();
			this.items=new AchievementItem[LocalData.Achievements.Length];
			for(int i=0;i<this.items.Length;i++){
				this.items[i]=new AchievementItem(i);
			}
			this.sharingIndex=-1;
		}

		/// <summary>
		/// 设置成就的状态
		/// </summary>
		/// <param name="id">成就ID</param>
		/// <param name="status">状态</param>
		/// <example>
		/// SetAchievementStatus(1,AchievementStatus::Closed);
		/// </example>
        private void SetAchievementStatus(int id, AchievementStatus status)
		{
			// The same payload of id, name and icon goes with whichever push this transition
			// sends.
			JsonObject args = new JsonObject();
            args.Add("achievement", id);
            args.Add("name", this.items[id].Name);
            args.Add("icon", this.items[id].Icon);
			switch(status){
				case AchievementStatus.InProcess:
					// Each transition only fires from the status just before it, so a repeated or
					// out-of-order request changes nothing and pushes nothing.
					if(this.items[id].Status==AchievementStatus.Waiting){
						this.waitingItems.Remove(this.items[id]);
						this.inProcessItems.Add(this.items[id]);
						this.items[id].Status=status;
						// Items driven by stage outcome events are not measured when they open;
						// their progress only moves when Trigge is called with their event.
						if (this.items[id].TriggerEvent != AchievementTriggerEvent.StageClear 
                            && this.items[id].TriggerEvent != AchievementTriggerEvent.StageFailed
                            && this.items[id].TriggerEvent != AchievementTriggerEvent.StageClearWithAPC
                            && this.items[id].TriggerEvent != AchievementTriggerEvent.StageClearWithLandingBoat
                            && this.items[id].TriggerEvent != AchievementTriggerEvent.StageClearWithoutItem
                            && this.items[id].TriggerEvent != AchievementTriggerEvent.StageClearWithPlane)
						{
							this.items[id].CheckProgress(this.protocol.collect);
						}
						// For CurrentStage items, the stage value from protocol.item overwrites
						// whatever CheckProgress produced.
						if(this.items[id].DataType==AchievementDataType.CurrentStage){
							this.items[id].Progress=this.protocol.item.Stage;
						}
						// An item that already meets its target goes straight to Completed here,
						// and in that case only AchievementOpened is pushed, not
						// AchievementCompleted.
						if(this.items[id].Progress >= this.items[id].Target)
						{
							this.items[id].Status=AchievementStatus.Completed;
						}
						Visitor.processMessage(MessageType.Push, 0, VisitEvent.AchievementOpened, args);
					}
					break;
				case AchievementStatus.Completed:
					if(this.items[id].Status==AchievementStatus.InProcess){
						this.items[id].Status=status;
						Visitor.processMessage(MessageType.Push, 0 , VisitEvent.AchievementCompleted , args);
						// args goes by ref, so the trigger manager may alter it; the push above
						// has already been sent with the payload as it was.
						Visitor.triggerManager.Trigge(TriggeEvent.AfterCompleteAchievement, ref args);

                        Iap.Instance.PostAchievement(this.items[id].ID);
					}
					break;
				case AchievementStatus.Closed:
					if(this.items[id].Status==AchievementStatus.Completed){
						// A Completed item still sits in inProcessItems, so closing it moves it
						// from there to closedItems.
						this.inProcessItems.Remove(this.items[id]);
						this.closedItems.Add(this.items[id]);
						this.items[id].Status=status;
						Visitor.processMessage(MessageType.Push, 0 , VisitEvent.AchievementClosed , args);

						Visitor.triggerManager.Trigge(TriggeEvent.AfterCompleteAward, ref args);
					}
					break;
				default:
					break;
			}
		}

		public void Trigge(AchievementTriggerEvent triggerEvent)
		{
			//遍历正在进行的成就
			for(int i=this.inProcessItems.Count-1;i>=0;i--)
			{
				// The status check skips Completed items, which share this list with InProcess
				// ones.
				if(this.inProcessItems[i].TriggerEvent==triggerEvent && this.inProcessItems[i].Status==AchievementStatus.InProcess)
				{
					if(!this.inProcessItems[i].IsCompleted){
						this.inProcessItems[i].CheckProgress(this.protocol.collect);
					}
					// With a counting CheckMode, Target is 1, so one matching check completes the
					// item; with mode -1, Progress must reach the configured target.
					if(this.inProcessItems[i].Progress >= this.inProcessItems[i].Target)
					{
						//完成此成就
						this.SetAchievementStatus(this.inProcessItems[i].ID, AchievementStatus.Completed);

						//开启之前对此成就的所有依赖成就
						for(int j=this.waitingItems.Count-1;j>=0;j--){
							// Only direct dependants open: completing ID 4 opens each waiting item
							// whose PrerequisiteId is 4.
							if(this.waitingItems[j].PrerequisiteId==this.inProcessItems[i].ID){
								this.SetAchievementStatus(this.waitingItems[j].ID, AchievementStatus.InProcess);
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Answers a ReceiveAwards request: data must carry the achievement index and the item must
        /// be Completed, and then the award is granted and the item is closed. Every path writes
        /// its result fields into the same data object, which goes back as the response for
        /// requestId.
        /// </summary>
        public void OnReceiveAwards(uint requestId, JsonObject data)
		{
			object value;
            if (!data.TryGetValue("achievement", out value))
			{
				data.Add("resultid", EventResultID.InvalidParam);
				data.Add("failed", EventResult.MSGS[2]);
			}
			else
			{
				int index = (int)value;
				if(index < 0 || index >= LocalData.Achievements.Length){
					data.Add("resultid" , EventResultID.IndexOutOfRange);
					data.Add("failed" , EventResult.MSGS[11]);
				}
				else if(this.items[index].Status != AchievementStatus.Completed)
				{
					data.Add("resultid" , EventResultID.AchievementNotCompleted);
					data.Add("failed" , EventResult.MSGS[12]);
				}
				else
				{
					// If itemManager is null, no result fields are added, yet the response below
					// is still sent.
					ItemManager itemManager = Visitor.itemManager;
					if(itemManager!=null){
						// The award is granted before the item is closed, and data is passed along
						// to GainItemByType.
						itemManager.GainItemByType(this.items[index].AwardItem, this.items[index].AwardQty, "achievement" , data);
						this.SetAchievementStatus(index , AchievementStatus.Closed);
						data.Add("success", true);
					}
				}
			}
			Visitor.processMessage(MessageType.Response, requestId, VisitEvent.ReceiveAwards, data);
		}

        /// <summary>
        /// Handles a share request: it refuses while another share is pending, checks the index,
        /// and on success only records sharingIndex.
        /// </summary>
        public void OnShare(uint requestId, JsonObject data)
		{
			if(this.sharingIndex != -1)
			{
				data.Add("resultid" , EventResultID.IAPNotCompleted);
				data.Add("failed" , EventResult.MSGS[29]);
			}
			else
			{
				object value;
                if (!data.TryGetValue("achievement", out value))
				{
					data.Add("resultid" , EventResultID.InvalidParam);
					data.Add("failed" , EventResult.MSGS[2]);
				}
				else
				{
					int index = (int)value;
					if(index < 0 || index >= LocalData.Achievements.Length){
						data.Add("resultid" , EventResultID.IndexOutOfRange);
						data.Add("failed" , EventResult.MSGS[11]);
					}
					else
					{
						// This path returns without sending a response; the pending share is
						// cleared later by ShareResult.
						this.sharingIndex=index;
						return;
					}
				}
			}
			Visitor.processMessage(MessageType.Response, requestId, VisitEvent.ShareAchievement, data);
		}

        public void OnAchievementShared(uint requestId, JsonObject data)
		{
			// Sends the data on to listeners as an AchievementShared push with id 0, instead of a
			// response to requestId.
			Visitor.processMessage(MessageType.Push, 0, VisitEvent.AchievementShared, data);
		}

		/// <summary>
		/// 正在进行中的成就
		/// </summary>
        public IAchievementItem[] InProcessItems
		{
			// Builds a new array on each call, and it includes items that are Completed but not
			// yet claimed.
			get { return this.inProcessItems.ToArray();}
		}
		/// <summary>
		/// 已经关闭的成就
		/// </summary>
        public IAchievementItem[] CompletedItems
		{
			get { return this.closedItems.ToArray();}
		}

		/// <summary>
		/// 返回所有开放的中途完成了的成就。
		/// </summary>
        public IAchievementItem[] AllItems
		{
			get { 
				List<IAchievementItem> result=new List<IAchievementItem>();
				// Picks out the Completed items that are waiting for their reward to be claimed.
				foreach(IAchievementItem item in this.inProcessItems){
					if(item.IsCompleted){
						result.Add(item);
					}
				}
				foreach(IAchievementItem item in this.closedItems){
					if(item.IsCompleted){
						result.Add(item);
					}
				}
				return result.ToArray(); 
			}
		}

		/// <summary>
		/// 可以领取奖励的成就数量
		/// </summary>
        public int CompletedCount
		{
			get { 
				int count=0;
				// Only inProcessItems can hold Completed items, since closing moves an item to
				// closedItems.
				foreach(AchievementItem item in this.inProcessItems){
					if(item.IsCompleted){
						count++;
					}
				}
				return count; 
			}
		}

		/// <summary>
		/// 领取某项成就奖励
		/// </summary>
		/// <param name="id">成就编号</param>
		/// <param name="callback">回调函数</param>
        public void ReceiveAwards(int id, Action<JsonObject> callback)
		{
			JsonObject args=new JsonObject();
			args.Add("achievement",id);
			Visitor.request(VisitEvent.ReceiveAwards, args, callback);
		}

		/// <summary>
		/// 分享请求
		/// </summary>
		/// <param name="id">成就编号</param>
		/// <param name="callback">返回函数</param>
		/// <returns>是否当前时刻能够分享成就</returns>
        public bool Share(int id, Action<JsonObject> callback)
		{
			// Local counterpart of OnShare: it takes the single share slot for id and returns
			// false while another share is pending.
			if(this.sharingIndex == -1)
			{
				this.sharingIndex=id;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 是否完成分享操作
		/// </summary>
		/// <param name="success">结果</param>
        public void ShareResult(bool success)
		{
			// A failed share frees the slot with no reward; a successful one calls Shared, which
			// pays out only the first time for that item.
			if(success)
			{
				this.items[this.sharingIndex].Shared();
			}
			this.sharingIndex = -1;
		}

		/// <summary>
		/// 正在分享的成就对象
		/// </summary>
		/// <value>正在分享的成就对象</value>
        public IAchievementItem CurrentItem
		{
			get { 
				if(this.sharingIndex!=-1){
					return this.items[this.sharingIndex];
				}
				return null;
			}
		}

		/// <summary>
		/// Reads the layout written by Save, starting at offset, and returns the number of bytes
		/// read. Versions above 1 begin with a 4-byte count, and older data holds exactly 56
		/// entries.
		/// </summary>
		public int Load(int version, byte[] data, int offset)
		{
			int start=offset;
			// The lists are rebuilt from the stored statuses, so they are emptied first.
			this.waitingItems.Clear();
			this.inProcessItems.Clear();
			this.closedItems.Clear();														
			int count=56;
			if(version>1) 
			{
				count=BitConverter.ToInt32(data, offset);
				offset+=4;
			}
			for(int i=0;i<count;i++)
			{
				// Each entry unpacks as follows: bits 8 and up hold progress, bit 7 the acquired
				// flag and the low 7 bits the status. For example, 898 gives progress 3, acquired
				// true and status value 2.
				int value = BitConverter.ToInt32(data, offset);
				this.items[i].Progress=value >> 8;
				this.items[i].IsAcquired=(value & 128)>0;
				this.items[i].Status=(AchievementStatus)(value & 127);
				switch(this.items[i].Status)
				{
					case AchievementStatus.Waiting:
						this.waitingItems.Add(this.items[i]);
						break;
					case AchievementStatus.Closed:
						this.closedItems.Add(this.items[i]);
						break;
					// Any status other than Waiting or Closed, Completed included, goes into
					// inProcessItems, matching how SetAchievementStatus keeps the lists.
					default:
						this.inProcessItems.Add(this.items[i]);
						break;
				}

				offset+=4;
			}
			return offset-start;
		}

		/// <summary>
		/// Restarts every achievement that is not yet Closed: progress goes to 0 and status to
		/// Waiting. The item is then opened at once if it has no prerequisite (-1) or its
		/// prerequisite is Closed.
		/// </summary>
		public void Reset()
		{
			// closedItems is not cleared, because closed items keep their status through a reset.
			this.waitingItems.Clear();
			this.inProcessItems.Clear();
			for(int i=0;i<LocalData.Achievements.Length;i++)
			{
				if(this.items[i].Status!=AchievementStatus.Closed){
					this.items[i].Progress=0;
					this.items[i].Status=AchievementStatus.Waiting;
					this.waitingItems.Add(this.items[i]);
					// This loop never changes a Closed status, so the prerequisite test gives the
					// same answer in any visiting order.
					if(this.items[i].PrerequisiteId==-1 || this.items[this.items[i].PrerequisiteId].Status==AchievementStatus.Closed){
						// Opening runs SetAchievementStatus, which measures progress and may
						// complete the item at once.
						this.SetAchievementStatus(i, AchievementStatus.InProcess);
					}
				}
			}
		}

        /// <summary>
        /// Writes 4 bytes per item in machine byte order, plus a 4-byte count when version is above
        /// 1, and returns the bytes written; data must have room from offset on. Versions 1 and
        /// below write only the first 56 items, matching Load.
        /// </summary>
        public int Save(int version, byte[] data, int offset)
		{
			int start=offset;
			int AchievementLength=56;
			if(version>1) 
			{
				AchievementLength=this.items.Length;
				byte[] bytes=BitConverter.GetBytes(AchievementLength);
				bytes.CopyTo(data, offset);
				offset+=4;
			}
			for(int i=0;i<AchievementLength;i++)
			{
				// Status must stay below 128 so it does not spill into the acquired bit. For
				// example, progress 3, acquired and status value 2 pack as 768 + 128 + 2 = 898.
				int progress = this.items[i].Progress << 8;
				int sharedFlag;
				if(this.items[i].IsAcquired){
					sharedFlag=128;
				}else{
					sharedFlag=0;
				}
				int value =progress + sharedFlag + (int)this.items[i].Status;
				byte[] bytes=BitConverter.GetBytes(value);
				bytes.CopyTo(data, offset);
				offset+=4;
			}
			return offset-start;
		}
	}

	/// <summary>
	/// 成就
	/// </summary>
	class AchievementItem : IAchievementItem
	{
		AchievementStatus status;
		int achievementId;
		int progress;
		bool isShared;

		/// <summary>
		/// Starts Waiting with progress 0 and not acquired; every other property is read from
		/// LocalData.Achievements by ID on each access.
		/// </summary>
		public AchievementItem(int id)
		{
			this.ID =id;
			this.Status=AchievementStatus.Waiting;
		}

        public int PrerequisiteId
		{
			get { return LocalData.Achievements[this.ID].PrerequisiteId; }
		}
        public AchievementTriggerEvent TriggerEvent
		{
			get { return (AchievementTriggerEvent)LocalData.Achievements[this.ID].ConditionType; }
		}
        public AchievementStatus Status
		{
			get { return this.status; }
			set {
                this.status=value; }
		}
		
        public AchievementDataType DataType
		{
			get { return (AchievementDataType)LocalData.Achievements[this.ID].StatType; }
		}
        public int CheckMode
		{
			get { return LocalData.Achievements[this.ID].CheckTime; }
		}
        public float Threshold
		{
			get { return LocalData.Achievements[this.ID].Target; }
		}

		/// <summary>
		/// Turns the statistic chosen by DataType into a number and folds it into Progress
		/// according to CheckMode. value starts at -1, and that is what a DataType without a case
		/// is compared with.
		/// </summary>
		public void CheckProgress(DataCollect collect)
		{
			double value=-1;
			switch(this.DataType)
			{
				case AchievementDataType.CurrentStage:
					value=(Visitor.StageInfo.Stage>0)?Visitor.StageInfo.Stage:0;
					break;
				case AchievementDataType.BuyShellQty:
                    value = collect.QueryItemTotalQty(ItemType.Shell, ItemDataType.QtyBought);
					break;
				case AchievementDataType.BuyBombQty:
                    value = collect.QueryItemTotalQty(ItemType.Bomb, ItemDataType.QtyBought);
					break;
				case AchievementDataType.BuyMedKitsQty:
                    value = collect.QueryItemTotalQty(ItemType.MedKits, ItemDataType.QtyBought);
					break;
				case AchievementDataType.TotalSpendGold:
                    value = collect.QueryItemTotalQty(ItemType.Money, ItemDataType.QtyUsed);
					break;
				case AchievementDataType.PowerMaxLevel:
                    value = collect.QueryWeaponItemMaxLevel(WeaponItemType.GunPower);
					break;
				case AchievementDataType.AmmoMaxLevel:
                    value = collect.QueryWeaponItemMaxLevel(WeaponItemType.GunAmmo);
					break;
				case AchievementDataType.SpeedMaxLevel:
                    value = collect.QueryWeaponItemMaxLevel(WeaponItemType.GunSpeed);
					break;
				case AchievementDataType.ReloadMaxLevel:
                    value = collect.QueryWeaponItemMaxLevel(WeaponItemType.GunReload);
					break;
				case AchievementDataType.TotalMaxLevel:
                    // Counts how many of the four gun stats stand at level 20, so the result is 0
                    // to 4.
                    value = 0;
                    if (collect.QueryWeaponItemMaxLevel(WeaponItemType.GunPower) == 20) 
                    {
                        value++;
                    }
                    if (collect.QueryWeaponItemMaxLevel(WeaponItemType.GunAmmo) == 20) 
                    {
                        value++;
                    }
                    if (collect.QueryWeaponItemMaxLevel(WeaponItemType.GunSpeed) == 20) 
                    {
                        value++;
                    }
                    if (collect.QueryWeaponItemMaxLevel(WeaponItemType.GunReload) == 20) 
                    {
                        value++;
                    }
					break;
				case AchievementDataType.TotalKillEnemy:
                    value = collect.QueryEnemyTotalQty(EnemyType.Count, EnemyDataType.TotalKilled);
					break;
				case AchievementDataType.TotalKillAPC:
                    value = collect.QueryEnemyTotalQty(EnemyType.APC, EnemyDataType.TotalKilled);
					break;
				case AchievementDataType.TotalKillTank:
                    value = collect.QueryEnemyTotalQty(EnemyType.Tank, EnemyDataType.TotalKilled);
					break;
				case AchievementDataType.TotalKillParaboy:
					value=collect.QueryEnemyTotalQty(EnemyType.Paraboy, EnemyDataType.TotalKilled);
					break;
				case AchievementDataType.TotalKillPlane:
                    value = collect.QueryEnemyTotalQty(EnemyType.Transport, EnemyDataType.TotalKilled);
					break;
				case AchievementDataType.TotalKillLandingBoat:
                    value = collect.QueryEnemyTotalQty(EnemyType.LandingBoat, EnemyDataType.TotalKilled);
					break;
				case AchievementDataType.TotalKillMachine:
                    value = collect.QueryEnemyTotalQty(EnemyType.Machine, EnemyDataType.TotalKilled);
					break;
				case AchievementDataType.TotalKillCruiser:
                    value = collect.QueryEnemyTotalQty(EnemyType.Cruiser, EnemyDataType.TotalKilled);
					break;
				case AchievementDataType.HitRate:
                    // Ratio of realised damage to attacks; for example, 45 of 60 gives 0.75.
                    value = (float)collect.stageRecord.HeroAttackDamageRealized / (float)collect.stageRecord.HeroAttacks;
					break;
				case AchievementDataType.PlaneRunAwayInStage:
                    value = collect.QueryEnemyQtyInStage(EnemyType.Transport, EnemyDataType.QtyRunAway);
					break;
				case AchievementDataType.ParaboyLandInStage:
                    value = collect.QueryEnemyQtyInStage(EnemyType.Paraboy, EnemyDataType.QtyReachFront);
					break;
				case AchievementDataType.PanzerRunAwayInStage:
                    value = collect.QueryEnemyQtyInStage(EnemyType.APC, EnemyDataType.QtyRunAway);
					break;
				case AchievementDataType.LandingBoatLoadedInStage:
                    value = collect.QueryEnemyQtyInStage(EnemyType.LandingBoat, EnemyDataType.QtyReachFront);
					break;
				case AchievementDataType.ReachQtyInStage:
                    value = collect.QueryEnemyQtyInStage(EnemyType.Count, EnemyDataType.QtyReachFront);
					break;
				case AchievementDataType.ContinuedStageClear:
                    value = collect.recordData.gameTotalWin;
					break;
				case AchievementDataType.HoldGoldMax:
                    value = collect.recordData.holdMoneyMax;
					break;
				case AchievementDataType.ResidueHP:
                    value = collect.stageRecord.expPercent;
					break;
				case AchievementDataType.UseShellQtyInStage:
                    value = collect.QueryItemQtyInStage(ItemType.Shell, ItemDataType.QtyUsed);
					break;
				case AchievementDataType.UseMedicalKitsQtyInStage:
                    value = collect.QueryItemQtyInStage(ItemType.MedKits, ItemDataType.QtyUsed);
					break;
				case AchievementDataType.RetryQty:
					// The first attempt is not a retry: gameContWin of 3 gives 2, and anything below 1 gives
					// 0.
					value=(collect.recordData.gameContWin<1)?0:collect.recordData.gameContWin-1;
					break;
				default:
					break;
			}
			// Modes 3, 8 and 9 add one when value equals, reaches or stays at or below Threshold.
			// Mode -1 replaces Progress with value truncated to int, and any other mode adds one
			// each call. For example, mode 8 with Threshold 0.7 and a hit rate of 0.75 adds 1,
			// which meets Target 1.
			switch(this.CheckMode)
			{
				case 3:
					if(value==this.Threshold){
						this.Progress += 1;
					}
					break;
				case 8:
					if(value>=this.Threshold){
						this.Progress += 1;
					}
					break;
				case 9:
					if(value<=this.Threshold){
						this.Progress += 1;
					}
					break;
                case -1:
                    this.Progress = (int)value;
                    break;
				default:
					this.Progress += 1;
					break;
			}
		}

		/// <summary>
		/// Pays the share reward only the first time: IsAcquired then stays true, and Save stores
		/// it as the 128 bit.
		/// </summary>
		public void Shared()
		{
			if(!this.IsAcquired)
			{
				this.IsAcquired=true;
				Visitor.itemManager.GainItemByType(ItemType.ToneCoin, ConstValue.SHARE_REWARD, "share", null);
				JsonObject args=new JsonObject();
				Visitor.triggerManager.Trigge(TriggeEvent.AfterCompleteShare, ref args );
			}
		}

		public int ID
		{
			get { return this.achievementId; }
			private set { this.achievementId = value; }
		}

        public string Icon
        {
            // Group is padded to at least one digit and Order to two, so Group 3 and Order 7 give
            // duty3_07.
            get { return string.Format("duty{0:D1}_{1:D2}", LocalData.Achievements[ID].Group, LocalData.Achievements[ID].Order); }
        }
        public string Name
        {
            get { return LocalData.Achievements[ID].Name; }
        }

		public string Description
		{
            get { return LocalData.Achievements[ID].Description; }
		}

		public static string ShareMedalText
		{
			get { 
				return StringList.InviteDesc;
			}
		}

		public int Progress
		{
			get { return this.progress; }
			set { this.progress = value; }
		}

        /// <summary>
        /// Counting modes need one successful check, so Target is 1 for them; only CheckTime -1
        /// uses the configured target, truncated to int.
        /// </summary>
        public int Target
		{
			get { 
				if(LocalData.Achievements[this.ID].CheckTime == -1){
                    return (int)LocalData.Achievements[ID].Target;
				}
				return 1;
			}
		}

	    public bool IsCompleted
		{
			get { return this.Status==AchievementStatus.Completed; }
		}

	    public bool IsReceived
		{
			get { return this.Status==AchievementStatus.Closed; }
		}

		/// <summary>
		/// Backed by isShared, set by Shared and saved as Save's sharedFlag.
		/// </summary>
		public bool IsAcquired
		{
			get { return this.isShared; }
			internal set { this.isShared = value; }
		}

		public ItemType AwardItem
		{
            get { return (ItemType)LocalData.Achievements[ID].RewardType; }
		}

        public int AwardQty
        {
            get { return LocalData.Achievements[ID].RewardAmount; }
        }

		public void ReceiveAwards(Action<JsonObject> callback)
		{
			// Goes through the manager behind Visitor.Achievements; if that is not an
			// AchievementManager, nothing is sent and callback never runs.
			AchievementManager manager=(Visitor.Achievements as AchievementManager);
			if(null!=manager){
				manager.ReceiveAwards(this.ID, callback);
			}
		}
	}
}
