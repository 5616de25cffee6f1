/*
 * Stage start, quit, pause, resume and item requests pass through StageEventWrapper first. It
 * checks the stage status and either forwards the request with Visitor.request or answers the
 * callback at once with a failure. StageModel handles the matching incoming requests: it checks
 * their JSON fields, moves the status machine (Waiting → Running ↔ Paused → Waiting) through
 * ChangeStatus, and replies once per request with the caller's seqID. Every status assignment
 * pushes GameStatusChanged. OnUpdate drives the hero, enemy, buff and girlManager updates while
 * running, and a StatusTime of zero tells it to run OnEnterStage on the first running frame.
 */
using System;
using SimpleJson;
namespace DataCentral
{
    /// <summary>
    /// Stage发出的事件需要经由这里来处理
    /// 
    /// All Stage's events would be processed here.
    /// </summary>
    internal static class StageEventWrapper
    {
        /// <summary>
        /// The content always carries stage, heroid and buffid. The request goes out only while the
        /// stage is Waiting; otherwise resultid and failed are added and the callback is called
        /// straight away.
        /// </summary>
        public static void StartGame(StageModel stage, int heroid, int buffid, Action<JsonObject> callback)
        {
            JsonObject content = new JsonObject();
            content.Add("stage", stage.Stage);
            content.Add("heroid", heroid);
            content.Add("buffid", buffid);
            if (stage.Status != GameStatus.Waiting)
            {
                content.Add("resultid", EventResultID.GameRunning);
                content.Add("failed", EventResult.MSGS[14]);
            }
            else
            {
                // The callback goes to Visitor.request as given, which may be null. The return
                // skips the local call below, so the callback is not also invoked here.
                Visitor.request(VisitEvent.StartGame, content, callback);
                return;
            }
            // A null callback is allowed; a refused request is then dropped silently.
            if (callback != null)
            {
                callback(content);
            }
        }

        public static void QuitGame(StageModel stage, Action<JsonObject> callback)
        {
            JsonObject content = new JsonObject();
            content.Add("stage", stage.Stage);
            // Quitting is refused only while Waiting, so both Running and Paused stages may quit.
            if (stage.Status == GameStatus.Waiting)
            {
                content.Add("resultid", EventResultID.GameNotRunning);
                content.Add("failed", EventResult.MSGS[15]);
            }
            else
            {
                Visitor.request(VisitEvent.QuitGame, content, callback);
                return;
            }
            if (callback != null)
            {
                callback(content);
            }
        }

        public static void PauseGame(StageModel stage, Action<JsonObject> callback)
        {
            JsonObject content = new JsonObject();
            content.Add("stage", stage.Stage);
            // Pausing needs exactly Running; a Paused or Waiting stage is refused with the
            // not-running message.
            if (stage.Status != GameStatus.Running)
            {
                content.Add("resultid", EventResultID.GameNotRunning);
                content.Add("failed", EventResult.MSGS[15]);
            }
            else
            {
                Visitor.request(VisitEvent.PauseGame, content, callback);
                return;
            }
            if (callback != null)
            {
                callback(content);
            }
        }

        public static void ResumeGame(StageModel stage, Action<JsonObject> callback)
        {
            JsonObject content = new JsonObject();
            content.Add("stage", stage.Stage);
            // Resuming needs exactly Paused.
            if (stage.Status != GameStatus.Paused)
            {
                content.Add("resultid", EventResultID.GameNotPaused);
                content.Add("failed", EventResult.MSGS[16]);
            }
            else
            {
                Visitor.request(VisitEvent.ResumeGame, content, callback);
                return;
            }
            if (callback != null)
            {
                callback(content);
            }
        }

        public static void UseItem(StageModel stage, ItemType itemtype, Action<JsonObject> callback)
        {
            JsonObject content = new JsonObject();
            // Unlike the other wrappers, the content carries only itemtype and no stage. The item
            // request is sent only while the stage is Paused.
            content.Add("itemtype", itemtype);
            if (stage.Status != GameStatus.Paused)
            {
                content.Add("resultid", EventResultID.GameNotPaused);
                content.Add("failed", EventResult.MSGS[16]);
            }
            else
            {
                Visitor.request(VisitEvent.UseItem, content, callback);
                return;
            }
            if (callback != null)
            {
                callback(content);
            }
        }
    }

    /// <summary>
    /// 内部游戏逻辑状态数据结构
    /// 
    /// Internal game logic status data structure
    /// </summary>
    internal class StageModel : IStageVisitor, IStageObject
    {
        #region private data
        /// <summary>
        /// Source of the save data (item), kill statistics (collect), girlManager and trigger list
        /// used throughout this class.
        /// </summary>
        private EventProtocol mEvent;
        private HeroBuff[] mHeroBuffs;

        private GameStatus mStatus;
        private HeroModel mHeroModel;
        private BuffManager mBuffManager;
        private EnemyManager mEnemyManager;

        private float mStatusTime;
        private int mCredit;
        private int mHeroIndex;
        #endregion

        public StageModel(EventProtocol ev)
        {
            mEvent = ev;

            mBuffManager = new BuffManager();
            mEnemyManager = new EnemyManager(this);
            mHeroModel = new HeroModel();
            // Exactly three hero buff entries, built with -1, 4 and 5. HeroBuffs hands out this
            // same array, so callers can change its elements.
            mHeroBuffs = new HeroBuff[3];
            mHeroBuffs[0] = new HeroBuff(-1);
            mHeroBuffs[1] = new HeroBuff(4);
            mHeroBuffs[2] = new HeroBuff(5);
            // The status is set through the property, so a GameStatusChanged push goes out even at
            // construction, with the enum's default value as oldstatus.
            Status = GameStatus.Waiting;
        }

        #region IStageObject implement
        public HeroModel HeroModel
        {
            get { return mHeroModel; }
            private set { mHeroModel = value; }
        }

        public BuffManager BuffManager
        {
            get { return mBuffManager; }
            private set { mBuffManager = value; }
        }

        public EnemyManager EnemyManager
        {
            get { return mEnemyManager; }
            private set { mEnemyManager = value; }
        }
        #endregion

        /// <summary>
        /// 从0开始计算所在阶段 Calculate current sub-stage index from 0
        /// </summary>
        public int StageSegment
        {
            get
            {
                // Stages up to 0 map to 0, stages 1–50 map to themselves, and later stages cycle
                // through 51–60 by their last digit. Examples: stage 57 gives 58, and stage 60
                // gives 51.
                return (Stage <= 0) ? 0 : (Stage <= 50) ? Stage : 51 + Stage % 10;
            }
        }

        private float StatusTime
        {
            get { return mStatusTime; }
            set { mStatusTime = value; }
        }

        /// <summary>
        /// From Waiting, only Running is accepted, and it resets StatusTime to 0. Running and
        /// Paused accept any target. If the status did not end up as requested, the call throws.
        /// For example, Waiting → Paused or Waiting → Waiting throws, so win, lose and quit must
        /// find the stage Running or Paused.
        /// </summary>
        private void ChangeStatus(GameStatus newStatus)
        {
            switch (Status)
            {
                case GameStatus.Waiting:
                    if (newStatus == GameStatus.Running)
                    {
                        StatusTime = 0;
                        Status = newStatus;
                    }
                    break;
                case GameStatus.Running:
                    Status = newStatus;
                    break;
                case GameStatus.Paused:
                    Status = newStatus;
                    break;
                default:
                    break;
            }

            if (Status != newStatus)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 赢得游戏时进行数据结算 Stage soliton complete action while player win
        /// </summary>
        public void OnGameWin()
        {
            // Order matters: the status becomes Waiting first, the stage's Credit is paid as
            // Money, GameWin is pushed, and the AfterGameWin trigger then gets the same object by
            // ref before the stage is left.
            GameWinManager.initClearingDiscount();
            ChangeStatus(GameStatus.Waiting);
            mEvent.item.GainItemByType(ItemType.Money, Credit, "win", null);

            //推送Stage结果
            JsonObject jo = new JsonObject();
            Visitor.processMessage(MessageType.Push, 0, VisitEvent.GameWin, jo);

            Visitor.triggerManager.Trigge(TriggeEvent.AfterGameWin, ref jo);

            OnExitStage();
            return;
        }

        /// <summary>
        /// 输掉游戏时进行数据结算 Stage soliton complete action while player lose
        /// </summary>
        public void OnGameLose()            //输的时候不用操心，进度神马的外面会处理的
        {
            // The same settlement as a win, but no money is granted and GameOver is pushed instead
            // of GameWin.
            GameWinManager.initClearingDiscount();
            ChangeStatus(GameStatus.Waiting);
            //推送Stage结果
            JsonObject jo = new JsonObject();
            Visitor.processMessage(MessageType.Push, 0, VisitEvent.GameOver, jo);

            Visitor.triggerManager.Trigge(TriggeEvent.AfterGameLose, ref jo);

            OnExitStage();
        }

        #region 握手部分从这里开始 A'hand shake' event starts here
        /// <summary>
        /// 开始一局游戏 Start game Stage
        /// </summary>
        /// <param name="seqID">外部的SeqID</param>
        public void OnStartGame(uint seqID, JsonObject jo)
        {
            object heroid;
            object buffid;
            // Both heroid and buffid must be present. Whatever the result, one response with the
            // same object is sent at the end with the caller's seqID.
            if (!jo.TryGetValue("heroid", out heroid) || !jo.TryGetValue("buffid", out buffid))
            {
                jo.Add("resultid", EventResultID.InvalidParam);
                jo.Add("failed", EventResult.MSGS[2]);
            }
            else
            {
                // Unboxing needs boxed int values; any other numeric type stored under these keys
                // throws InvalidCastException.
                int hid = (int)heroid;
                int bid = (int)buffid;
                // Checks run in this order: not Waiting, hero outside 0–2, locked hero, then a
                // buff index outside -1 up to Buffs.Length-1. A buff index of -1 means no buff.
                if (this.Status != GameStatus.Waiting)
                {
                    jo.Add("resultid", EventResultID.GameRunning);
                    jo.Add("failed", EventResult.MSGS[14]);
                }
                else if (hid < 0 || hid >= 3)
                {
                    jo.Add("resultid", EventResultID.HeroNotExist);
                    jo.Add("failed", EventResult.MSGS[5]);
                }
                else if (Visitor.Items.Heroes[hid].IsLocked)
                {
                    jo.Add("resultid", EventResultID.HeroIsLocked);
                    jo.Add("failed", EventResult.MSGS[6]);
                }
                else if (bid < -1 || bid >= LocalData.Buffs.Length)
                {
                    jo.Add("resultid", EventResultID.IndexOutOfRange);
                    jo.Add("failed", EventResult.MSGS[11]);
                }
                else
                {
                    this.mEvent.item.SelectedHeroID = hid;
                    // From here the Stage property reads the new current stage, so the credit
                    // formula below uses it.
                    this.mEvent.item.CurrentStage = this.mEvent.item.Stage;

                    int curStageCredit;
                    if (Stage == 0)
                        curStageCredit = 100;
                    else
                        curStageCredit = (int)(Math.Floor((Stage * 250 + Math.Pow(Stage, 1.5) * 16 - 15) / 10) * 10);
                    // GetBuffValue runs before BuffManager.Reset below, so buffs still active at
                    // this point count. The result is cut to 60% and truncated; for example, 1110
                    // gives 666.
                    Credit = (int)(BuffManager.GetBuffValue(BuffType.MoneyAdd, curStageCredit) * 0.6f);

                    // The move to Running zeroes StatusTime, so the next running OnUpdate calls
                    // OnEnterStage.
                    this.ChangeStatus(GameStatus.Running);
                    // Reset comes after the credit is worked out and before the chosen buff is
                    // added, so the stage begins with only that buff.
                    BuffManager.Reset();
                    if (bid != -1)
                    {
                        // The cost is the buff's EffectValue times CONSUME_RATIO (40), truncated.
                        // For example, EffectValue 2 costs 80 ToneCoin, recorded under the buff's
                        // Name.
                        int consumenum = (int)(LocalData.Buffs[bid].EffectValue * ConstValue.CONSUME_RATIO);
                        string key = LocalData.Buffs[bid].Name;
                        //消耗训练击杀的代价
                        Visitor.itemManager.ConsumeItem(ItemType.ToneCoin, consumenum, key);
                        BuffData buffData = new BuffData(bid);
                        // An AllUp buff becomes four separate buffs (capacity, power, reload,
                        // speed) that share one BuffData, each added with AddTime.
                        if (buffData.Type == BuffType.AllUp)
                        {
                            BuffManager.AddBuff(BuffType.CapacityUp, buffData, BuffManager.BuffOverlay.AddTime);
                            BuffManager.AddBuff(BuffType.PowerUp, buffData, BuffManager.BuffOverlay.AddTime);
                            BuffManager.AddBuff(BuffType.ReloadUp, buffData, BuffManager.BuffOverlay.AddTime);
                            BuffManager.AddBuff(BuffType.SpeedUp, buffData, BuffManager.BuffOverlay.AddTime);
                        }
                        else
                        {
                            BuffManager.AddBuff(buffData.Type, buffData, BuffManager.BuffOverlay.AddTime);
                        }
                    }
                    if (mEvent.item.TutorialStep == 0)
                    {
                        // AfterStartGame fires only when TutorialStep is 0. It gets the request
                        // object by ref, so its handlers can add fields before the response below
                        // is sent.
                        Visitor.triggerManager.Trigge(TriggeEvent.AfterStartGame, ref jo);
                    }
                    // The GameStart push carries its own empty object, not the response.
                    Visitor.processMessage(MessageType.Push, 0, VisitEvent.GameStart, new JsonObject());

                    jo.Add("success", true);
                }
            }
            Visitor.processMessage(MessageType.Response, seqID, VisitEvent.StartGame, jo);
        }

        /// <summary>
        /// 退出一局游戏 Quit Stage 
        /// </summary>
        /// <param name="seqID">外部的SeqID</param>

        public void OnQuitGame(uint seqID, JsonObject jo)
        {
            object stage;
            bool quitted = false;
            if (!jo.TryGetValue("stage", out stage))
            {
                jo.Add("resultid", EventResultID.InvalidParam);
                jo.Add("failed", EventResult.MSGS[2]);
            }
            else
            {
                int st = (int)stage;
                // The stage number must match the current stage, and the stage must not be
                // Waiting; a Paused stage can quit.
                if (this.Stage != st)
                {
                    jo.Add("resultid", EventResultID.StageIndexInvalid);
                    jo.Add("failed", EventResult.MSGS[17]);
                }
                else if (this.Status == GameStatus.Waiting)
                {
                    jo.Add("resultid", EventResultID.GameNotRunning);
                    jo.Add("failed", EventResult.MSGS[15]);
                }
                else
                {
                    ChangeStatus(GameStatus.Waiting);
                    jo.Add("success", true);
                    quitted = true;
                    // An accepted quit fires AfterGameLose, but unlike OnGameLose it neither
                    // resets the clearing discount nor pushes GameOver. The response is sent
                    // before the stage is left.
                    Visitor.triggerManager.Trigge(TriggeEvent.AfterGameLose, ref jo);
                }
            }
            Visitor.processMessage(MessageType.Response, seqID, VisitEvent.QuitGame, jo);
            // OnExitStage runs only when the quit was accepted.
            if (quitted)
            {
                OnExitStage();
            }
        }

        /// <summary>
        /// 暂停一局游戏 Pause Stage
        /// </summary>
        /// <param name="seqID">外部的SeqID</param>
        public void OnPauseGame(uint seqID, JsonObject jo)
        {
            object stage;
            if (!jo.TryGetValue("stage", out stage))
            {
                jo.Add("resultid", EventResultID.InvalidParam);
                jo.Add("failed", EventResult.MSGS[2]);
            }
            else
            {
                int st = (int)stage;
                if (this.Stage != st)
                {
                    jo.Add("resultid", EventResultID.StageIndexInvalid);
                    jo.Add("failed", EventResult.MSGS[17]);
                }
                else if (this.Status != GameStatus.Running)
                {
                    jo.Add("resultid", EventResultID.GameNotRunning);
                    jo.Add("failed", EventResult.MSGS[15]);
                }
                else
                {
                    ChangeStatus(GameStatus.Paused);
                    jo.Add("success", true);
                }
            }
            Visitor.processMessage(MessageType.Response, seqID, VisitEvent.PauseGame, jo);
        }

        /// <summary>
        /// 继续一局游戏 Resume Stage
        /// </summary>
        /// <param name="seqID">外部的SeqID</param>
        public void OnResumeGame(uint seqID, JsonObject jo)
        {
            object stage;
            if (!jo.TryGetValue("stage", out stage))
            {
                jo.Add("resultid", EventResultID.InvalidParam);
                jo.Add("failed", EventResult.MSGS[2]);
            }
            else
            {
                int st = (int)stage;
                if (this.Stage != st)
                {
                    jo.Add("resultid", EventResultID.StageIndexInvalid);
                    jo.Add("failed", EventResult.MSGS[17]);
                }
                else if (this.Status != GameStatus.Paused)
                {
                    jo.Add("resultid", EventResultID.GameNotPaused);
                    jo.Add("failed", EventResult.MSGS[16]);
                }
                else
                {
                    ChangeStatus(GameStatus.Running);
                    jo.Add("success", true);
                }
            }
            Visitor.processMessage(MessageType.Response, seqID, VisitEvent.ResumeGame, jo);
        }
        #endregion

        #region Implement IStageVisitor interface

        /// <summary>
        /// 当前正在进行的Stage枚举 Current ongoing Stage
        /// </summary>
        public int Stage
        {
            // The stage is read live from the save data, not stored here; OnStartGame sets it from
            // item.Stage.
            get { return mEvent.item.CurrentStage; }
        }

        public int PreviousStage
        {
            get
            {
                return mEvent.item.PreviousStage;
            }
        }

        /// <summary>
        /// 分阶复用数据商店的数据(不包括特例) Retrive data base one stage segment, execpt some cases
        /// </summary>
        public int StageTotalEnemy
        {
            get { return mEnemyManager.TotalEnemy; }
        }

        /// <summary>
        /// 游戏进度等同于英雄的等级 Game pregress represent hero level directly
        /// </summary>
        public int HeroLevel
        {
            // The hero's level is the current stage number.
            get { return Stage; }
        }

        public int CurrentRush
        {
            get { return mEnemyManager.CurrentRush; }
        }

        /// <summary>
        /// Stage是否启动中
        /// </summary>
        public bool IsOnGoing
        {
            // False while Paused as well as Waiting.
            get { return Status == GameStatus.Running; }
        }

        /// <summary>
        /// 返回当前Stage的甲乙丙能杀获得的钱的数量 
        /// </summary>
        public int Credit
        {
            get
            {
                return mCredit;
            }

            private set
            {
                mCredit = value;
            }
        }

        /// <summary>
        /// 返回当前Stage里玩家杀死的甲兵数量
        /// </summary>
        public int HumanKilled
        {
            get
            {
                return mEvent.collect.QueryEnemyQtyInStage(EnemyType.Human, EnemyDataType.TotalKilled);
            }
        }

        public int VehicleKilled
        {
            get
            {
                return mEvent.collect.QueryEnemyQtyInStage(EnemyType.Vehicle, EnemyDataType.TotalKilled);
            }
        }

        public int ShipKilled
        {
            get
            {
                return mEvent.collect.QueryEnemyQtyInStage(EnemyType.Ship, EnemyDataType.TotalKilled);
            }
        }

        public int TransportKilled
        {
            get
            {
                return this.mEvent.collect.QueryEnemyQtyInStage(EnemyType.Transport, EnemyDataType.TotalKilled);
            }
        }

        /// <summary>
        /// 得分为完成度（分子） Scoring by level progress (numerator) 
        /// </summary>
        public float StageProgress
        {
            get
            {
                int enemyTotalKilled = mEvent.collect.QueryEnemyQtyInStage(EnemyType.Count, EnemyDataType.TotalKilled);
                // With no kills the result is 0 without dividing. Otherwise it is kills over
                // StageTotalEnemy; for example, 30 of 120 gives 0.25.
                if (enemyTotalKilled <= 0)
                {
                    return 0;
                }
                else
                {
                    return (float)enemyTotalKilled / (float)StageTotalEnemy;
                }
            }
        }

        /// <summary>
        /// 命中率 Hits per shot of this stage, 0 before the first shot
        /// </summary>
        public float MissRate
        {
            get
            {
                StageData record = mEvent.collect.stageRecord;
                // Example: 45 realized damage over 60 attacks gives 0.75.
                return record.HeroAttacks == 0 ? 0 : (float)record.HeroAttackDamageRealized / record.HeroAttacks;
            }
        }

        /// <summary>
        /// Reset to 0 in OnEnterStage and raised by one on each AchievementCompleted event through
        /// the handler set up in StageLoaded.
        /// </summary>
        public int HeroIndex
        {
            get
            {
                return mHeroIndex;
            }

            private set
            {
                mHeroIndex = value;
            }
        }

        /// <summary>
        /// 玩家的能力Buff
        /// </summary>
        public HeroBuff[] HeroBuffs
        {
            get
            {
                return mHeroBuffs;
            }
        }

        /// <summary>
        /// 友方单位
        /// </summary>
        public IHeroVisitor HeroState
        {
            get
            {
                return HeroModel;
            }
        }

        /// <summary>
        /// IGameModel 后面的属性跟IStageVisitor无关
        /// </summary>
        public GameStatus Status
        {
            get
            {
                return mStatus;
            }

            private set
            {
                // The payload records the new and old values before the field is overwritten. A
                // push goes out on every assignment, even when the value does not change.
                JsonObject jo = new JsonObject();
                jo.Add("status", value);
                jo.Add("oldstatus", mStatus);
                mStatus = value;
                Visitor.processMessage(MessageType.Push, 0, VisitEvent.GameStatusChanged, jo);
            }
        }
        #endregion

        #region For Test
        public string CurrentStageName
        {
            get
            {
                // Stages above 51 give an empty string. StringList's StageName and StageDesc each
                // hold 52 entries, indexes 0–51.
                return (Stage > 51) ? string.Empty : StringList.StageName[Stage];
            }
        }
        public string CurrentStageDesc
        {
            get
            {
                return (Stage > 51) ? string.Empty : StringList.StageDesc[Stage];
            }
        }
        #endregion

        public void StageLoaded()
        {
            // Each achievement completion raises HeroIndex by one.
            Visitor.on(VisitEvent.AchievementCompleted, delegate(JsonObject temp)
                {
                    ++HeroIndex;
                });

            Visitor.on(VisitEvent.UpgradeWeaponItem, delegate(JsonObject temp)
                {
                    // The weapon buff comes from the level of item 8 of the selected hero's weapon
                    // items, so that list needs at least nine entries. Upgrades use Replace, while
                    // OnEnterStage uses AddTime.
                    BuffData theBuff = new BuffData(Visitor.Items.SelectedHeroID, Visitor.Items.HeroWeaponItems(Visitor.Items.SelectedHeroID)[8].Level);
                    BuffManager.AddBuff(theBuff.Type, theBuff, BuffManager.BuffOverlay.Replace);
                });
        }

        #region Exclude from IStageVisitor interface

        /// <summary>
        /// IStageVisitor包装接口，不排除其它用处。 IStageVisitor instance wapper
        /// </summary>
        public void StartGame(int heroid, Action<JsonObject> callback)
        {
            // The hero start sends no buff (-1). AfterSelectHero then fires with a fresh empty
            // object, whether the start request was sent or refused.
            StageEventWrapper.StartGame(this, heroid, -1, callback);
            JsonObject jo = new JsonObject();
            Visitor.triggerManager.Trigge(TriggeEvent.AfterSelectHero, ref jo);
        }

        public void NextGame(int buffid, Action<JsonObject> callback)
        {
            // Starts the next game with the current hero and a chosen buff.
            StageEventWrapper.StartGame(this, HeroState.HeroID, buffid, callback);
        }

        public void QuitGame(Action<JsonObject> callback)
        {
            StageEventWrapper.QuitGame(this, callback);
        }

        public void PauseGame(Action<JsonObject> callback)
        {
            StageEventWrapper.PauseGame(this, callback);
        }

        public void ResumeGame(Action<JsonObject> callback)
        {
            StageEventWrapper.ResumeGame(this, callback);
        }

        public IEnemyVisitor GetEnemy(int catoogy)
        {
            return mEnemyManager.GetEnemy(catoogy);
        }
        #endregion

        #region handle connections
        public void OnEnterStage()
        {
            // Runs on the first running frame after a start. It resets HeroIndex and enemies, adds
            // the weapon buff from item 8's level with AddTime, re-enters the hero, and starts the
            // girl guard.
            HeroIndex = 0;
            EnemyManager.Reset();
            BuffData theBuff = new BuffData(Visitor.Items.SelectedHeroID, Visitor.Items.HeroWeaponItems(Visitor.Items.SelectedHeroID)[8].Level);
            BuffManager.AddBuff(theBuff.Type, theBuff, BuffManager.BuffOverlay.AddTime);

            // The weapon index is read before mHeroModel.OnEnterStage and selected again after it,
            // so the hero keeps the weapon current when the stage began.
            int index = mHeroModel.CurrentWeapon;
            mHeroModel.OnEnterStage();
            mHeroModel.SelectWeapon(index, null);

            mEvent.girlManager.Guard();
        }

        public void OnUpdate(float deltatime)
        {
            // Nothing runs while Waiting or Paused, and StatusTime stays frozen.
            if (Status == GameStatus.Running)
            {
                // Zero marks a stage not yet entered. That frame only enters the stage and sets
                // 0.001, so the managers first update on the following frame.
                if (StatusTime == 0)
                {
                    OnEnterStage();
                    StatusTime = 0.001f;
                }
                else
                {
                    StatusTime += deltatime;
                    mHeroModel.OnUpdate(deltatime);
                    mEnemyManager.OnUpdate(deltatime);
                    mBuffManager.OnUpdate(deltatime);
                    mEvent.girlManager.OnUpdate(deltatime);
                }
            }
        }

        public void OnExitStage()
        {
            // Called after a win, a loss or an accepted quit. Triggers tagged StageLayer are
            // removed here.
            mHeroModel.OnExitStage();
            mEvent.trigger.Remove(TriggerTag.StageLayer);
        }
        #endregion
    }
}
