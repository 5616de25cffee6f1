/*
 * Routes game events to the item, achievement, stage, hero and enemy handlers, and loads, saves
 * and resets the saved record as one byte buffer. send looks at the VisitEvent and calls the
 * matching handler with the message id and the attribute object; most handlers send their own
 * reply through Visitor. Save writes a version int and then lets the item, collect, achievement
 * and girl managers append their data in a fixed order. Each manager returns how many bytes it
 * wrote, and Load reads them back in the same order from the decoded file. Any failure while
 * loading falls back to Reset, which clears all four managers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SimpleJson;

/*
 * 数据协议，
 * 脱离业务逻辑并且充当Model和系统间的介质
 */

namespace DataCentral
{
    class EventProtocol
    {
        private DeviceManager mDevice = null;
        private ItemManager mItem = null;
        private DataCollect mCollect = null;
        private AchievementManager mAchievement = null;
        private StageModel mStageModel = null;
        private GirlManager mGirlManager = null;
        private TriggerManager mTrigger = null;
    
        public EventProtocol() 
        {
            // ItemManager, DataCollect and AchievementManager get this instance so they can reach
            // the other managers. StageModel is left null here and is only built by the stageModel
            // property.
            mDevice = new DeviceManager();
            mItem = new ItemManager(this);
            mCollect = new DataCollect(this);
            mAchievement = new AchievementManager(this);
            mStageModel = null;
            mGirlManager = new GirlManager();
            mTrigger = new TriggerManager();
        }
        public DeviceManager device { get { return mDevice; } }
        public ItemManager item { get { return mItem; } }
        /// <summary>
        /// Built on first read and reused after that. The stage, hero and enemy cases in send use
        /// the mStageModel field directly, so this property must have been read before those events
        /// arrive.
        /// </summary>
        public StageModel stageModel { get { if (mStageModel == null) mStageModel = new StageModel(this);return mStageModel; } }
        public DataCollect collect { get { return mCollect; } }
        public AchievementManager achievement { get { return mAchievement; } }
        public GirlManager girlManager { get { return mGirlManager; } }
        public TriggerManager trigger { get { return mTrigger; } }

        /// <summary>
        /// Forwards with message id 0, for callers that do not need to match a reply to a request.
        /// </summary>
        public void send(VisitEvent evt, JsonObject attr = null)
        {
            send(evt, 0, attr);
        }

        public void send(VisitEvent evt, uint msgid, JsonObject attr = null)
        {
            switch (evt)
            {
                case VisitEvent.LoadRecord:     Load(msgid, attr);          break;
                case VisitEvent.SaveRecord:     Save(msgid, attr);          break;
                case VisitEvent.ResetRecord:    Reset(msgid, attr);         break;
                case VisitEvent.UnlockHero:     mItem.OnUnlockHero(msgid, attr);          break;
                case VisitEvent.SelectHero:     mItem.OnSelectHero(msgid, attr);          break;
                case VisitEvent.UpgradeWeaponItem: mItem.OnUpgradeWeaponItem(msgid, attr);          break;
                case VisitEvent.BuyShopItem:        mItem.OnBuyShopItem(msgid, attr);        break;
                case VisitEvent.Recharge:           mItem.OnRecharge(msgid, attr);          break;
                case VisitEvent.ReceiveAwards:      mAchievement.OnReceiveAwards(msgid, attr);         break;
                case VisitEvent.ShareAchievement:   mAchievement.OnShare(msgid, attr);      break;
                case VisitEvent.AchievementShared:  mAchievement.OnAchievementShared(msgid, attr);        break;
                // Saves the record first, with id 0 and a new empty JsonObject, so a SaveRecord
                // response with id 0 goes out before the stage handles the start.
                case VisitEvent.StartGame:          Save(0, new JsonObject());
                    mStageModel.OnStartGame(msgid, attr);    break;
                case VisitEvent.QuitGame:           mStageModel.OnQuitGame(msgid, attr);          break;
                case VisitEvent.PauseGame:          mStageModel.OnPauseGame(msgid, attr);          break;
                case VisitEvent.ResumeGame:         mStageModel.OnResumeGame(msgid, attr);          break;
                case VisitEvent.UseItem: mStageModel.HeroModel.OnUseItem(msgid, attr);                break;
                case VisitEvent.SelectWeapon: mStageModel.HeroModel.OnSelectWeapon(msgid, attr);          break;
                case VisitEvent.Fire:           mStageModel.HeroModel.OnFire(msgid, attr);          break;
                case VisitEvent.Reload:         mStageModel.HeroModel.OnReload(msgid, attr);                break;
                case VisitEvent.HitHero:        mStageModel.HeroModel.OnBeHit(msgid, attr);          break;
                case VisitEvent.BombHero:        mStageModel.HeroModel.OnBeBomb(msgid, attr);          break;
                case VisitEvent.Relive:         mStageModel.HeroModel.OnRelive(msgid, attr);          break;
                // Handled here instead of in the stage model: the game is ended as lost and this
                // method replies itself. It adds success to attr, so attr must be non-null for
                // this event.
                case VisitEvent.CancelRelive:   mStageModel.OnGameLose(); attr.Add("success", true);
                    Visitor.processMessage(MessageType.Response, msgid, evt, attr);  break;
                case VisitEvent.HitEnemy:       mStageModel.EnemyManager.OnHitEnemy(msgid, attr);       break;
                case VisitEvent.EnemyReachTarget: mStageModel.EnemyManager.OnReachTarget(msgid, attr); break;
                case VisitEvent.EnemyRemoved:   mStageModel.EnemyManager.OnRemove(msgid, attr);       break;            
                default: break;
            }
        }


        /// <summary>
        /// Reads the stored record and undoes the encryption and then the confusion step, the
        /// reverse of the order Save uses. It then hands the bytes to each manager in turn.
        /// </summary>
        public void Load(uint msgid,JsonObject result)
        {
            int version;
            int beginPos = 0;
            byte[] confused = null;
            byte[] content = GameDataManager.LoadRecord();
            try
            {
                if (content != null)
                {
                    byte[] encrypted = SymmetricMethod.Decrypto(content);
                    confused = Confusion.deconfuse(encrypted);
                    // The first four bytes hold the format version that Save wrote. It is passed
                    // to every manager so each can choose its layout.
                    version = BitConverter.ToInt32(confused, 0);
                    beginPos = sizeof(int);
                    // Each Load returns the number of bytes it consumed, so beginPos always points
                    // at the next manager's data. This order must match Save exactly.
                    beginPos += mItem.Load(version, confused, beginPos);
                    beginPos += mCollect.Load(version, confused, beginPos);
                    beginPos += mAchievement.Load(version, confused, beginPos);
                    beginPos += mGirlManager.Load(version, confused, beginPos);
                    if (result != null)
                    {
                        result.Add("size", beginPos);
                        result.Add("success", true);
                    }
                }
                else
                {
                    // With no stored record the managers start fresh. The reply then comes from
                    // Reset as a ResetRecord response, and no LoadRecord response is sent.
                    Reset(msgid, result);
                    return;
                }
            }
            catch (Exception)
            {
                // Any exception in decoding or in a manager's Load lands here. When result is
                // non-null, Reset clears every manager, adds success and sends a ResetRecord
                // response. The failure keys are then added, and the same object goes out again
                // below as the LoadRecord response.
                Reset(msgid ,result);
                if (result != null)
                {
                    result.Add("resultid", EventResultID.Failed);
                    result.Add("failed", EventResult.MSGS[1]);
                }
            }
            if (result != null)
            {
                Visitor.processMessage(MessageType.Response, msgid, VisitEvent.LoadRecord, result);
            }
        }

        /// <summary>
        /// Returns every manager to its starting state. With a null result it sends nothing, so a
        /// caller can reset without producing a reply.
        /// </summary>
        public void Reset(uint msgid, JsonObject result)//on load failed
        {
            mItem.Reset();
            mCollect.Reset();
            mAchievement.Reset();
            mGirlManager.Reset();
            if (result != null)
            {
                result.Add("success", true);
                Visitor.processMessage(MessageType.Response, msgid, VisitEvent.ResetRecord, result);
            }
        }

        public void Save(uint msgid, JsonObject result)
        {
            // This format version is written as the first four bytes, and Load hands it back to
            // each manager. GirlManager, for example, writes a model count only when the version
            // is above 1.
            int version = 3;
            int beginPos = 0;
            // The buffer has the fixed length Confusion.size. The managers write into it from the
            // front, and beginPos ends as the number of bytes actually used.
            byte[] content = new byte[Confusion.size];
            try
            {
                byte[] tmp = BitConverter.GetBytes(version);
                tmp.CopyTo(content, 0);
                beginPos = sizeof(int);
                beginPos += mItem.Save(version, content,beginPos);
                beginPos += mCollect.Save(version, content, beginPos);
                beginPos += mAchievement.Save(version, content, beginPos);
                beginPos += mGirlManager.Save(version, content, beginPos);
                // Only the first beginPos bytes are confused, then encrypted, before writing.
                tmp = Confusion.confuse(content, beginPos);
                content = SymmetricMethod.Encrypto(tmp);   //begin to write to file
                GameDataManager.SaveRecord(content);
                // Unlike Load, Save adds to result without a null check, so callers must pass a
                // JsonObject; StartGame passes a new one.
                result.Add("size", beginPos);
                result.Add("success", true);
            }
            catch (Exception)
            {
                result.Add("resultid", EventResultID.Failed);
                result.Add("failed", EventResult.MSGS[1]);
            }
            // The SaveRecord response is sent whether saving succeeded or failed; the keys in
            // result tell which.
            Visitor.processMessage(MessageType.Response, msgid, VisitEvent.SaveRecord, result);
        }
    }
}
