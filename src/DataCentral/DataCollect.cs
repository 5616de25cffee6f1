/*
 * Gathers play statistics from the message stream into two parallel sets of counters: lifetime
 * records (mRecordData, mEnemyRecord, mItemRecord) and per-stage records (mStageRecord and the two
 * stage arrays), the latter cleared on StartGame. processMessage dispatches on the event, bumps
 * counters through OnItemEvent and OnEnemyEvent, and fires achievements and triggers; the Query
 * methods sum those counters for achievement checks. Counters sit in arrays of structs indexed by
 * enum value, and each update goes through the array element so the stored struct changes. Load
 * and Save move the lifetime part to and from a byte buffer, and Reset restores defaults.
 */
using UnityEngine;
using SimpleJson;
using System;

namespace DataCentral
{
    class DataCollect : ISavable
    {
        /// <summary>
        /// 长期存取
        /// </summary>
        private GameData mRecordData;
        /// <summary>
        /// Per-stage hero counters, cleared by ClearStageData.
        /// </summary>
        private StageData mStageRecord;
        private EventProtocol mParent;
        /// <summary>
        /// Cleared by each counted hero shot and set by the first HitEnemy after it, so one shot
        /// adds at most one hit to HeroAttackDamageRealized.
        /// </summary>
        private bool mIsHitEnemy;

        /// <summary>
        /// Lifetime counters, one entry per enum value below Count; Load and Save read and write
        /// these.
        /// </summary>
        private EnemyData[] mEnemyRecord;
        private ItemData[] mItemRecord;

        /// <summary>
        /// 单个关卡数据
        /// </summary>
        private EnemyData[] mEnemyStageRecord;
        /// <summary>
        /// Same shape as the lifetime arrays, but cleared when a stage starts.
        /// </summary>
        private ItemData[] mItemStageRecord;

        /// <summary>
        /// All four arrays are sized by the Count member of their enum, so every enum value below
        /// Count is a valid index.
        /// </summary>
        public DataCollect(EventProtocol parent)
        {
            mParent = parent;
            mIsHitEnemy = false;

            // mRecordData is a struct field, so this assigns into the stored record itself.
            mRecordData.re = new ValueModel();

            mEnemyRecord = new EnemyData[(int)EnemyType.Count];
            mItemRecord = new ItemData[(int)ItemType.Count];

            mEnemyStageRecord = new EnemyData[(int)EnemyType.Count];
            mItemStageRecord = new ItemData[(int)ItemType.Count];
        }

        /// <summary>
        /// 持久化数据
        /// </summary>
        public GameData recordData
        {
            // GameData is a struct, so callers get a copy: setting its int properties through it
            // does not reach mRecordData, while changes made through re do, as OnEnemyEvent relies
            // on.
            get { return mRecordData; }
        }

        /// <summary>
        /// 持久化数据
        /// </summary>
        protected EnemyData[] enemyRecord
        {
            get { return mEnemyRecord; }
            private set { mEnemyRecord = value; }
        }

        /// <summary>
        /// 持久化数据
        /// </summary>
        protected ItemData[] itemRecord
        {
            get { return mItemRecord; }
            private set { mItemRecord = value; }
        }

        /// <summary>
        /// 一关的数据。各种信息的统计，关于英雄的。
        /// </summary>
        public StageData stageRecord
        {
            get { return mStageRecord; }
        }

        /// <summary>
        /// 关于敌人的各种数据，因为与敌人有关，所以是EnemyType类型的
        /// </summary>
        protected EnemyData[] enemyStageRecord
        {
            get { return mEnemyStageRecord; }
            private set { mEnemyStageRecord = value; }
        }

        /// <summary>
        /// 关于各种Item的使用的记录。Item集合。
        /// </summary>
        protected ItemData[] itemStageRecord
        {
            get { return mItemStageRecord; }
            private set { mItemStageRecord = value; }
        }

        /// <summary>
        /// Response messages without a "success" key are dropped; only the key's presence is
        /// checked, not its value, and Push messages always pass. Values taken from data are
        /// unboxed by the casts below, so each must hold exactly the type it is cast to, or the
        /// cast throws InvalidCastException.
        /// </summary>
        public void processMessage(MessageType type, VisitEvent eventType, JsonObject data)
        {
            object result;
            if (type == MessageType.Response && !data.TryGetValue("success", out result))
                return;

            AchievementManager achievement = mParent.achievement;
            switch (eventType)
            {
                case VisitEvent.ItemQtyChanged:
                    {
                        object currentData, oldValue, itemType;
                        // All three keys must be present, or the event changes nothing.
                        if (data.TryGetValue("value", out currentData)
                        && data.TryGetValue("oldvalue", out oldValue)
                        && data.TryGetValue("itemtype", out itemType))
                        {
                            int current = (int)currentData;
                            int old = (int)oldValue;
                            ItemType item = (ItemType)(int)itemType;

                            // A drop counts as use of the difference: value 7 after oldvalue 10
                            // adds 3 to QtyUsed. A rise is not recorded as received or bought
                            // here.
                            if (current < old)
                            {//物品消耗
                                OnItemEvent(item, ItemDataType.QtyUsed, old - current);

                                if (item == ItemType.Money)
                                    achievement.Trigge(AchievementTriggerEvent.SpendMoney);
                            }

                            // holdCoinMax and holdMoneyMax keep the highest amount ever held, and
                            // the triggers fire only when a new high is reached. data is passed by
                            // reference to the trigger manager.
                            if (item == ItemType.ToneCoin && mRecordData.holdCoinMax < current)
                            {
                                mRecordData.holdCoinMax = current;

                                //成就
                                Visitor.triggerManager.Trigge(TriggeEvent.AfterHoldCoinMax, ref data);
                            }

                            if (item == ItemType.Money && mRecordData.holdMoneyMax < current)
                            {
                                mRecordData.holdMoneyMax = current;

                                achievement.Trigge(AchievementTriggerEvent.GainMoney);

                                //成就
                                Visitor.triggerManager.Trigge(TriggeEvent.AfterHoldMoneyMax, ref data);
                            }
                        }
                    }
                    break;
                case VisitEvent.UpgradeWeaponItem:
                    if (data.TryGetValue("weaponitem", out result))
                    {
                        // A cannon shell upgrade counts as buying one Shell; every other weapon
                        // item counts as a skill upgrade.
                        if ((WeaponItemType)result == WeaponItemType.CannonShell)
                        {
                            OnItemEvent(ItemType.Shell, ItemDataType.QtyBought, 1);

                            achievement.Trigge(AchievementTriggerEvent.BuyItem);
                        }
                        else
                            achievement.Trigge(AchievementTriggerEvent.SkillUpgrade);
                    }
                    break;
                case VisitEvent.BuyShopItem:
                    if (data.TryGetValue("item", out result))
                    {
                        // A PackageId of −1 means the shop entry has no package, so no item
                        // counts change. BuyItem still fires.
                        int index = LocalData.Items[(int)result].PackageId;
                        if (index != -1)
                        {
                            // Gold adds the package's gold amount to Money bought, while each item
                            // kind in the package adds 1 whatever its count: a package holding 3
                            // bombs adds 1 to Bomb bought.
                            if (LocalData.Packages[index].Gold > 0)
                            {
                                OnItemEvent(ItemType.Money, ItemDataType.QtyBought, LocalData.Packages[index].Gold);
                            }
                            if (PackageItemQty(index, ItemType.Shell) > 0)
                            {
                                OnItemEvent(ItemType.Shell, ItemDataType.QtyBought, 1);
                            }
                            if (PackageItemQty(index, ItemType.Bomb) > 0)
                            {
                                OnItemEvent(ItemType.Bomb, ItemDataType.QtyBought, 1);
                            }
                            if (PackageItemQty(index, ItemType.MedKits) > 0)
                            {
                                OnItemEvent(ItemType.MedKits, ItemDataType.QtyBought, 1);
                            }
                        }
                    }
                    // Fires even when data has no "item" key.
                    achievement.Trigge(AchievementTriggerEvent.BuyItem);
                    break;
                case VisitEvent.Recharge:
                    if (data.TryGetValue("qty", out result))
                    {
                        // The recharge quantity counts as ToneCoin bought.
                        OnItemEvent(ItemType.ToneCoin, ItemDataType.QtyBought, (int)result);
                    }
                    break;
                case VisitEvent.StartGame:
                    // Clears only the per-stage counters; lifetime records stay.
                    ClearStageData();
                    break;
                case VisitEvent.GameWin:
                    // gameTotalWin counts wins since the last GameOver, which zeroes it;
                    // gameTotalStage counts every won stage.
                    mRecordData.gameTotalWin++;
                    mRecordData.gameTotalStage++;

                    // MaxHP must not be 0, or expPercent becomes NaN or infinity.
                    mStageRecord.expPercent = (float)mParent.stageModel.HeroModel.HP / (float)mParent.stageModel.HeroModel.MaxHP;
                    achievement.Trigge(AchievementTriggerEvent.StageClear);
                    // ItemType.All sums every item's stage use, so this fires only when no item
                    // use was recorded during the stage.
                    if (QueryItemQtyInStage(ItemType.All, ItemDataType.QtyUsed) == 0)
                        achievement.Trigge(AchievementTriggerEvent.StageClearWithoutItem);
                    // These checks read QtyCreated, so they ask whether that kind of enemy
                    // appeared in the stage, not whether it was killed.
                    if (QueryEnemyQtyInStage(EnemyType.Transport, EnemyDataType.QtyCreated) > 0)
                        achievement.Trigge(AchievementTriggerEvent.StageClearWithPlane);
                    if (QueryEnemyQtyInStage(EnemyType.APC, EnemyDataType.QtyCreated) > 0)
                        achievement.Trigge(AchievementTriggerEvent.StageClearWithAPC);
                    if (QueryEnemyQtyInStage(EnemyType.LandingBoat, EnemyDataType.QtyCreated) > 0)
                        achievement.Trigge(AchievementTriggerEvent.StageClearWithLandingBoat);
                    // Reset after the checks above, which read it as the retry count.
                    mRecordData.gameContWin = 0;
                    break;
                case VisitEvent.GameOver:
                    // A loss zeroes gameTotalWin and adds one to gameContWin, which GameWin
                    // zeroes, so gameContWin counts losses since the last win.
                    mRecordData.gameTotalWin = 0;
                    mRecordData.gameContWin++;
                    achievement.Trigge(AchievementTriggerEvent.StageFailed);
                    break;
                case VisitEvent.HPChanged:
                    break;
                case VisitEvent.BulletQtyChanged:
                    break;
                case VisitEvent.CapacityChanged:
                    break;
                case VisitEvent.BuffAdded:
                    break;
                case VisitEvent.BuffRemoved:
                    break;
                case VisitEvent.HeroShoot:
                    if (data.TryGetValue("weaponindex", out result))
                    {
                        int weaponIndex = (int)result;
                        // Only weapon indexes 0 and 1 count as attacks and clear the hit flag.
                        if (weaponIndex == 0 || weaponIndex == 1)
                        {
                            mStageRecord.HeroAttacks++;
                            mIsHitEnemy = false;
                        }
                    }
                    break;
                case VisitEvent.ReloadStart:
                    break;
                case VisitEvent.ReloadOver:
                    break;
                case VisitEvent.UseItem:
                    achievement.Trigge(AchievementTriggerEvent.UseItem);
                    break;
                case VisitEvent.SelectWeapon:
                    break;
                case VisitEvent.Fire:
                    break;
                case VisitEvent.Reload:
                    break;
                case VisitEvent.HitHero:
                    break;
                case VisitEvent.BombHero:
                    break;
                case VisitEvent.Relive:
                    break;
                case VisitEvent.EnemyCreated:
                    break;
                case VisitEvent.EnemyStartHatch:
                    break;
                case VisitEvent.EnemyHatchOver:
                    break;
                case VisitEvent.HitEnemy:
                    // Several HitEnemy events after one counted shot add a single hit, since the
                    // flag stays set until the next counted HeroShoot.
                    if (!mIsHitEnemy)
                    {
                        mStageRecord.HeroAttackDamageRealized++;
                        mIsHitEnemy = true;
                    }
                    break;
                case VisitEvent.EnemyDied:
                    if (data.TryGetValue("enemyindex", out result))
                    {
                        //判断武器类型
                        EnemyModel enemy = mParent.stageModel.EnemyManager.GetEnemy((int)result);
                        // When no enemy is found for the index nothing is counted, but KillEnemy
                        // below still fires, as it does when enemyindex is missing.
                        if (enemy != null)
                        {
                            EnemyDataType enemyData;
                            object weaponData;
                            // weaponindex picks the kill kind: 0 gun, 1 cannon, 2 grenade, any
                            // other value bomb. Without the key the enemy counts as having run
                            // away.
                            if (data.TryGetValue("weaponindex", out weaponData))
                            {
                                switch ((int)weaponData)
                                {
                                    case 0:
                                        enemyData = EnemyDataType.QtyKilledByGun;
                                        break;
                                    case 1:
                                        enemyData = EnemyDataType.QtyKilledByCannon;
                                        break;
                                    case 2:
                                        enemyData = EnemyDataType.QtyKilledByGrenade;
                                        break;
                                    default:
                                        enemyData = EnemyDataType.QtyKilledByBomb;
                                        break;
                                }
                            }
                            else
                                enemyData = EnemyDataType.QtyRunAway;
                            OnEnemyEvent(enemy.Type, enemyData);
                        }
                    }
                    achievement.Trigge(AchievementTriggerEvent.KillEnemy);
                    break;
                case VisitEvent.EnemyRemoved:
                    break;
                case VisitEvent.EnemyAllowFire:
                    break;
                case VisitEvent.EnemyFire:
                    break;
                case VisitEvent.EnemyReachTarget:
                    // An enemy reaching its target adds one QtyReachFront for its type; an index
                    // with no enemy is skipped.
                    if (data.TryGetValue("enemyindex", out result))
                    {
                        EnemyModel enemy = mParent.stageModel.EnemyManager.GetEnemy((int)result);
                        if (enemy != null)
                        {
                            OnEnemyEvent(enemy.Type, EnemyDataType.QtyReachFront);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void OnItemEvent(ItemType type, ItemDataType dataType, int qty)
        {
            // Null, Count and All are not single items and would be wrong indexes, so they are
            // ignored. Both arrays are updated so lifetime and stage counts grow together.
            if (type == ItemType.Null || type == ItemType.Count || type == ItemType.All)
                return;
            mItemRecord[(int)type].AddData(dataType, qty);
            mItemStageRecord[(int)type].AddData(dataType, qty);
        }

        private void OnEnemyEvent(EnemyType type, EnemyDataType dataType)
        {
            // Values at or above Count are ignored; values below it index both arrays.
            if ((int)type >= (int)EnemyType.Count)
                return;
            mEnemyRecord[(int)type].AddData(dataType);
            mEnemyStageRecord[(int)type].AddData(dataType);

            // Gun and cannon kills also raise re.value. recordData returns a copy of the struct,
            // and the increment reaches the stored record through the re reference that the copy
            // shares.
            if (dataType == EnemyDataType.QtyKilledByGun || dataType == EnemyDataType.QtyKilledByCannon)
            {
                recordData.re.value++;
            }
        }

        /// <summary>
        /// How many of this item the package holds, over its three item slots.
        /// </summary>
        internal static int PackageItemQty(int package, ItemType type)
        {
            // Bomb in slots 1 and 3 with counts 2 and 1 gives 3; a type in no slot gives 0.
            LocalData.PackageData data = LocalData.Packages[package];
            int qty = 0;
            if (data.ItemId1 == (int)type) qty += data.ItemCount1;
            if (data.ItemId2 == (int)type) qty += data.ItemCount2;
            if (data.ItemId3 == (int)type) qty += data.ItemCount3;
            return qty;
        }

        /// <summary>
        /// Each struct is reset through its array element, so the stored values change; resetting a
        /// copied element would change nothing.
        /// </summary>
        private void ClearStageData()
        {
            mStageRecord.Reset();
            for (int i = 0; i < mEnemyStageRecord.Length; i++)
            {
                mEnemyStageRecord[i].Reset();
            }
            for (int i = 0; i < mItemStageRecord.Length; i++)
            {
                mItemStageRecord[i].Reset();
            }
        }

        /// <summary>
        /// Checks hero slots 0 to 2 and starts at 0, so levels 2, 5 and 3 give 5, and all-negative
        /// levels give 0.
        /// </summary>
        public int QueryWeaponItemMaxLevel(WeaponItemType itemType)
        {
            int max = 0;
            for (int i = 0; i < 3; i++)
            {
                int temp = mParent.item.HeroWeaponItems(i)[(int)itemType].Level;
                if (max < temp)
                    max = temp;
            }
            return max;
        }

        public int QuerySkillMaxLevel(int index)
        {
            // Reads the HeroSkill item's level for the one hero slot given by index.
            return mParent.item.HeroWeaponItems(index)[(int)WeaponItemType.HeroSkill].Level;
        }

        /// <summary>
        /// 杀死敌人个数，一定是杀死的，不包括逃跑的
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int QueryEnemyTotalQty(EnemyType type, EnemyDataType data)
        {
            int sum = 0;
            // Machine is chosen by the table's Type == 2, and Count sums every type. Any other
            // value must be a real index below the array length.
            if (type == EnemyType.Machine)
            {
                for (int i = 0; i < mEnemyRecord.Length; i++)
                {
                    // LocalData.Enemies must hold at least as many entries as mEnemyRecord.
                    if (LocalData.Enemies[i].Type == 2)
                        sum += mEnemyRecord[i].GetData(data);
                }
            }
            else if (type == EnemyType.Count)
            {
                for (int i = 0; i < mEnemyRecord.Length; i++)
                {
                    sum += mEnemyRecord[i].GetData(data);
                }
            }
            else
                sum = (int)mEnemyRecord[(int)type].GetData(data);

            return sum;
        }

        /// <summary>
        /// Groups use fixed indexes: Human is 0 to 2, Ship 3 and 4, Vehicle 5 and 6, and Machine 3
        /// to 7, so Ship and Vehicle both fall inside Machine. Unlike QueryEnemyTotalQty, Machine
        /// here does not read the table's Type. With 2 created at index 3 and 1 at index 4, Ship
        /// gives 3. Count sums every entry; any other value is used as the index.
        /// </summary>
        public int QueryEnemyQtyInStage(EnemyType type, EnemyDataType dataType)
        {
            int result = 0;
            switch (type)
            {
                case EnemyType.Count:
                    for (int i = 0; i < mEnemyStageRecord.Length; i++)
                    {
                        result += mEnemyStageRecord[i].GetData(dataType);
                    }
                    break;
                case EnemyType.Machine:
                    result += mEnemyStageRecord[3].GetData(dataType);
                    result += mEnemyStageRecord[4].GetData(dataType);
                    result += mEnemyStageRecord[5].GetData(dataType);
                    result += mEnemyStageRecord[6].GetData(dataType);
                    result += mEnemyStageRecord[7].GetData(dataType);
                    break;
                case EnemyType.Human:
                    result += mEnemyStageRecord[0].GetData(dataType);
                    result += mEnemyStageRecord[1].GetData(dataType);
                    result += mEnemyStageRecord[2].GetData(dataType);
                    break;
                case EnemyType.Vehicle:
                    result += mEnemyStageRecord[5].GetData(dataType);
                    result += mEnemyStageRecord[6].GetData(dataType);
                    break;
                case EnemyType.Ship:
                    result += mEnemyStageRecord[3].GetData(dataType);
                    result += mEnemyStageRecord[4].GetData(dataType);
                    break;
                default:
                    result = mEnemyStageRecord[(int)type].GetData(dataType);
                    break;
            }
            return result;
        }

        public int QueryItemTotalQty(ItemType type, ItemDataType dataType)
        {
            // Null and Count throw ArgumentException; All sums every lifetime entry, and any other
            // value is the index.
            if (type == ItemType.Null || type == ItemType.Count)
                throw new ArgumentException();
            if (type == ItemType.All)
            {
                int sum = 0;
                foreach (ItemData item in mItemRecord)
                {
                    sum += item.GetData(dataType);
                }
                return sum;
            }
            return mItemRecord[(int)type].GetData(dataType);
        }

        public int QueryItemQtyInStage(ItemType type, ItemDataType dataType)
        {
            // Same rules as QueryItemTotalQty, over the stage counters that StartGame clears.
            if (type == ItemType.Null || type == ItemType.Count)
                throw new ArgumentException();
            if (type == ItemType.All)
            {
                int sum = 0;
                foreach (ItemData item in mItemStageRecord)
                {
                    sum += item.GetData(dataType);
                }
                return sum;
            }
            return mItemStageRecord[(int)type].GetData(dataType);
        }

        #region 持久化数据

        /// <summary>
        /// Reads the layout Save writes and returns the number of bytes consumed. The first 12
        /// bytes hold a 2-byte stage count, one byte each for gameTotalWin and gameContWin, then
        /// 4-byte holdMoneyMax and re.value; holdCoinMax is not stored. BitConverter reads in the
        /// machine's byte order.
        /// </summary>
        public int Load(int dataVersion, byte[] data, int startIndex)
        {
            int initIndex = startIndex;
            #region 游戏基本数据
            mRecordData.gameTotalStage = BitConverter.ToInt16(data, startIndex);
            mRecordData.gameTotalWin = data[startIndex + 2];
            mRecordData.gameContWin = data[startIndex + 3];
            mRecordData.holdMoneyMax = BitConverter.ToInt32(data, startIndex + 4);
            mRecordData.re.value = BitConverter.ToInt32(data, startIndex + 8);
            startIndex += 12;
            #endregion

            #region 杀死敌人记录
            // Version 1 data has no count and always holds 16 enemy entries; later versions store
            // the count first. The count must not exceed mEnemyRecord's length. Each entry is six
            // 4-byte values, 24 bytes.
            int num = 16;
            if (dataVersion > 1)
            {
                num = BitConverter.ToInt32(data, startIndex);
                startIndex += 4;
            }
            for (int i = 0; i < num; i++)
            {
                mEnemyRecord[i].qtyKilledByGun = BitConverter.ToInt32(data, startIndex);
                mEnemyRecord[i].qtyKilledByCannon = BitConverter.ToInt32(data, startIndex + 4);
                mEnemyRecord[i].qtyKilledByBomb = BitConverter.ToInt32(data, startIndex + 8);
                mEnemyRecord[i].qtyCreated = BitConverter.ToInt32(data, startIndex + 12);
                mEnemyRecord[i].qtyReachFront = BitConverter.ToInt32(data, startIndex + 16);
                mEnemyRecord[i].qtyRunAway = BitConverter.ToInt32(data, startIndex + 20);
                startIndex += 24;
            }
            #endregion

            #region 道具使用记录
            // Version 1 assumes ItemType.Count entries; later versions read a count first. Each
            // entry is four 4-byte values, 16 bytes, in bought, received, used, exchanged order.
            if (dataVersion == 1)
                num = (int)ItemType.Count;
            else
            {
                num = (int)BitConverter.ToInt32(data, startIndex);
                startIndex += 4;
            }
            for (int i = 0; i < num; i++)
            {
                mItemRecord[i].qtyBought = BitConverter.ToInt32(data, startIndex);
                mItemRecord[i].qtyReceived = BitConverter.ToInt32(data, startIndex + 4);
                mItemRecord[i].qtyUsed = BitConverter.ToInt32(data, startIndex + 8);
                mItemRecord[i].qtyExchanged = BitConverter.ToInt32(data, startIndex + 12);
                startIndex += 16;
            }
            #endregion
            // Version 2 data with 16 enemies and 10 items consumes 12 + 4 + 384 + 4 + 160 = 564
            // bytes.
            return startIndex - initIndex;
        }

        /// <summary>
        /// Sets up a fresh profile: counters zeroed, holdMoneyMax set to the initial money amount,
        /// and the stage data cleared as well.
        /// </summary>
        public void Reset()
        {
            int i, j;
            mRecordData.gameTotalStage = mRecordData.gameTotalWin = mRecordData.gameContWin = mRecordData.gameTotalStage = 0;
            mRecordData.holdMoneyMax = ConstValue.ITEM_MONEY_INITIAL_QTY;
            mRecordData.re.value = 0;
            for (i = 0; i < mEnemyRecord.Length; i++)
            {
                mEnemyRecord[i].Reset();
            }
            for (j = 0; j < mItemRecord.Length; j++)
            {
                mItemRecord[j].Reset();
            }
            ClearStageData();
        }

        /// <summary>
        /// Writes the layout Load reads and returns the bytes written; dataBuffer must have room
        /// for all of them from startIndex, or the writes throw. The casts truncate: gameTotalWin
        /// and gameContWin keep only their low byte, so 300 is stored as 44, and gameTotalStage
        /// keeps only its low 16 bits.
        /// </summary>
        public int Save(int dataVersion, byte[] dataBuffer, int startIndex)
        {
            int initIndex = startIndex;
            //游戏基本数据
            byte[] d = BitConverter.GetBytes((Int16)mRecordData.gameTotalStage);
            d.CopyTo(dataBuffer, startIndex);
            dataBuffer[startIndex + 2] = (byte)mRecordData.gameTotalWin;
            dataBuffer[startIndex + 3] = (byte)mRecordData.gameContWin;
            d = BitConverter.GetBytes(mRecordData.holdMoneyMax);
            d.CopyTo(dataBuffer, startIndex + 4);
            d = BitConverter.GetBytes(mRecordData.re.value);
            d.CopyTo(dataBuffer, startIndex + 8);
            startIndex += 12;

            //杀死敌人记录
            int num = 16;
            // Version 1 writes a fixed 16 enemy entries with no count, matching Load; later
            // versions write the array length first.
            if (dataVersion > 1)
            {
                num = mEnemyRecord.Length;
                d = BitConverter.GetBytes(num);
                d.CopyTo(dataBuffer, startIndex);
                startIndex += 4;
            }
            for (int i = 0; i < num; i++)
            {
                // ed is a copy, which is enough here since it is only read.
                EnemyData ed = mEnemyRecord[i];
                d = BitConverter.GetBytes(ed.qtyKilledByGun);
                d.CopyTo(dataBuffer, startIndex);
                d = BitConverter.GetBytes(ed.qtyKilledByCannon);
                d.CopyTo(dataBuffer, startIndex + 4);
                d = BitConverter.GetBytes(ed.qtyKilledByBomb);
                d.CopyTo(dataBuffer, startIndex + 8);
                d = BitConverter.GetBytes(ed.qtyCreated);
                d.CopyTo(dataBuffer, startIndex + 12);
                d = BitConverter.GetBytes(ed.qtyReachFront);
                d.CopyTo(dataBuffer, startIndex + 16);
                d = BitConverter.GetBytes(ed.qtyRunAway);
                d.CopyTo(dataBuffer, startIndex + 20);
                startIndex += 24;
            }

            //道具使用记录
            num = (int)ItemType.Count;
            // Version 1 writes ItemType.Count item entries with no count; later versions write the
            // array length first.
            if (dataVersion > 1)
            {
                num = mItemRecord.Length;
                d = BitConverter.GetBytes(num);
                d.CopyTo(dataBuffer, startIndex);
                startIndex += 4;
            }
            for (int i = 0; i < num; i++)
            {
                ItemData id = mItemRecord[i];
                d = BitConverter.GetBytes(id.qtyBought);
                d.CopyTo(dataBuffer, startIndex);
                d = BitConverter.GetBytes(id.qtyReceived);
                d.CopyTo(dataBuffer, startIndex + 4);
                d = BitConverter.GetBytes(id.qtyUsed);
                d.CopyTo(dataBuffer, startIndex + 8);
                d = BitConverter.GetBytes(id.qtyExchanged);
                d.CopyTo(dataBuffer, startIndex + 12);
                startIndex += 16;
            }
            return startIndex - initIndex;
        }

        #endregion
    }

    /// <summary>
    /// Held by value in DataCollect, so copies share re but not the int fields.
    /// </summary>
    struct GameData
    {
        public ValueModel re;
        private int mGameTotalStage;
        private int mGameTotalWin;
        private int mGameContWin;
        /// <summary>
        /// Storage behind holdCoinMax.
        /// </summary>
        private int lastContinueLimit;
        private int mHoldMoneyMax;

        /// <summary>
        /// 进入游戏界面开始，至游戏结束，直接累积，一关一存储，直至读档时，恢复
        /// </summary>
        public int gameTotalStage
        {
            get { return mGameTotalStage; }
            set { mGameTotalStage = value; }
        }

        /// <summary>
        /// 从进入游戏界面开始，至游戏结束(ContinueLimit为0)，直接累积，一关一存储，直至读档时，恢复
        /// </summary>
        public int gameTotalWin
        {
            get { return mGameTotalWin; }
            set { mGameTotalWin = value; }
        }

        /// <summary>
        /// Zeroed on each GameWin after its achievement checks and raised on each GameOver.
        /// </summary>
        public int gameContWin
        {
            get { return mGameContWin; }
            set { mGameContWin = value; }
        }

        public int holdCoinMax
        {
            get { return lastContinueLimit; }
            set { lastContinueLimit = value; }
        }

        /// <summary>
        /// Highest Money amount ever held; Reset sets it to the initial money amount.
        /// </summary>
        public int holdMoneyMax
        {
            get { return mHoldMoneyMax; }
            set { mHoldMoneyMax = value; }
        }
    }

    /// <summary>
    /// 一关的数据，在一关结束时，重置
    /// </summary>
    struct StageData
    {
        /// <summary>
        /// Hero HP divided by MaxHP when the stage is won: 30 of 120 gives 0.25.
        /// </summary>
        public float expPercent;
        /// <summary>
        /// 英雄射击次数
        /// </summary>
        public int HeroAttacks;
        /// <summary>
        /// 英雄射击命中敌人次数
        /// </summary>
        public int HeroAttackDamageRealized;
        /// <summary>
        /// 英雄受击次数
        /// </summary>
        public int HeroDamageTimes;
        /// <summary>
        /// 英雄炸弹攻击到敌方的次数
        /// </summary>
        public int HeroDamageByBomb;

        public void Reset()
        {
            // The chained assignment sets the int fields to 0 and expPercent to 0f.
            expPercent = HeroAttacks = HeroAttackDamageRealized = 0;
            HeroDamageTimes = HeroDamageByBomb = 0;
        }
    }

    /// <summary>
    /// 数据存储
    /// EnemyType以此类的形式统计
    /// </summary>
    struct EnemyData
    {
        /// <summary>
        /// 非制杀
        /// </summary>
        public int qtyKilledByGun;
        /// <summary>
        /// 制杀
        /// </summary>
        public int qtyKilledByCannon;
        /// <summary>
        /// 炸死
        /// </summary>
        public int qtyKilledByBomb;
        public int qtyReachFront;
        public int qtyRunAway;
        public int qtyCreated;

        /// <summary>
        /// TotalKilled sums the gun, cannon and bomb counts; any kind with no case throws
        /// ArgumentException.
        /// </summary>
        public int GetData(EnemyDataType type)
        {
            switch (type)
            {
                case EnemyDataType.QtyKilledByGun:
                    return qtyKilledByGun;
                case EnemyDataType.QtyKilledByCannon:
                    return qtyKilledByCannon;
                case EnemyDataType.QtyKilledByBomb:
                    return qtyKilledByBomb;
                case EnemyDataType.QtyCreated:
                    return qtyCreated;
                case EnemyDataType.QtyReachFront:
                    return qtyReachFront;
                case EnemyDataType.QtyRunAway:
                    return qtyRunAway;
                case EnemyDataType.TotalKilled:
                    return qtyKilledByGun + qtyKilledByCannon + qtyKilledByBomb;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Adds one to the matching counter; kinds with no case, such as TotalKilled, are ignored
        /// rather than thrown on as in GetData. As a struct method it changes stored data only when
        /// called on a variable such as an array element.
        /// </summary>
        public void AddData(EnemyDataType type)
        {
            switch (type)
            {
                case EnemyDataType.QtyKilledByGun:
                    qtyKilledByGun += 1;
                    break;
                case EnemyDataType.QtyKilledByCannon:
                    qtyKilledByCannon += 1;
                    break;
                case EnemyDataType.QtyKilledByBomb:
                    qtyKilledByBomb += 1;
                    break;
                case EnemyDataType.QtyCreated:
                    qtyCreated += 1;
                    break;
                case EnemyDataType.QtyReachFront:
                    qtyReachFront += 1;
                    break;
                case EnemyDataType.QtyRunAway:
                    qtyRunAway += 1;
                    break;
                default:
                    break;
            }
        }

        public void Reset()
        {
            qtyKilledByGun = qtyKilledByCannon = qtyKilledByBomb = qtyCreated = qtyReachFront = qtyRunAway = 0;
        }
    }

    /// <summary>
    /// 道具信息，ItemType排序
    /// </summary>
    struct ItemData
    {
        /// <summary>
        /// 得到的道具数量
        /// </summary>
        public int qtyReceived;
        /// <summary>
        /// 购买的数量
        /// </summary>
        public int qtyBought;
        /// <summary>
        /// 使用道具的数量
        /// </summary>
        public int qtyUsed;
        /// <summary>
        /// 兑换道具获取的数量
        /// </summary>
        public int qtyExchanged;

        /// <summary>
        /// Any kind with no case throws ArgumentException.
        /// </summary>
        public int GetData(ItemDataType type)
        {
            switch (type)
            {
                case ItemDataType.QtyReceived:
                    return qtyReceived;
                case ItemDataType.QtyBought:
                    return qtyBought;
                case ItemDataType.QtyUsed:
                    return qtyUsed;
                case ItemDataType.QtyExchanged:
                    return qtyExchanged;
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Adds qty to the matching counter, and any kind with no case throws. As with EnemyData,
        /// the call must be made on the array element itself for the change to be kept.
        /// </summary>
        public void AddData(ItemDataType type, int qty)
        {
            switch (type)
            {
                case ItemDataType.QtyReceived:
                    qtyReceived += qty;
                    break;
                case ItemDataType.QtyBought:
                    qtyBought += qty;
                    break;
                case ItemDataType.QtyUsed:
                    qtyUsed += qty;
                    break;
                case ItemDataType.QtyExchanged:
                    qtyExchanged += qty;
                    break;
                default:
                    throw new ArgumentException();
            }
        }

        public void Reset()
        {
            qtyReceived = qtyBought = qtyUsed = qtyExchanged = 0;
        }
    }
}
