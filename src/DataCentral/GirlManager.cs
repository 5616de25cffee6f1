/*
 * Keeps one GirlModel per LocalData.Beauties entry, indexed by girl id, and tracks which girl is
 * active. RandomMeet pays for a meeting, picks a girl at random and makes her active through
 * Tryst; SendGift forwards to the active girl. A girl counts as current only while her guard time
 * is above zero, and GirlModel.OnUpdate counts it down and clears the current girl when it runs
 * out. Guard turns the current girl's buff into a trigger and action for the stage. Load and Save
 * write the girls' data into the shared record buffer that EventProtocol builds.
 */
using System;
using System.Collections.Generic;
using System.Text;

/*
 * 姑娘管理
 */

namespace DataCentral
{
    class GirlManager : IBarVisitor, ISavable
    {
        /// <summary>
        /// The index in this array equals the girl id, which also indexes LocalData.Beauties.
        /// </summary>
        private GirlModel[] _models;
        /// <summary>
        /// Index into _models of the active girl, or -1 for none. CurrentGirl also checks her guard
        /// time, so this being set does not by itself make a girl current.
        /// </summary>
        private int _activeGirl;
        private int _empiricalValue;

        public GirlManager()
        {
            _activeGirl = -1;
            _models = new GirlModel[LocalData.Beauties.Length];
            for (int i = 0; i < _models.Length; i++)
            {
                _models[i] = new GirlModel(this, i);
            }
            MeetCount = 3; //经验值
        }

        public void OnUpdate(float deltaTime)
        {
            foreach (GirlModel model in _models)
            {
                model.OnUpdate(deltaTime);
            }
        }

        /// <summary>
        /// Does nothing without a current girl. Otherwise it reads the buff row for her buffId and
        /// builds a trigger from its TriggerType, which must be 1 to 7; any other value leaves the
        /// trigger null. The action comes from the row's Category and EffectType.
        /// </summary>
        public void Guard()
        {
            if (CurrentGirl != null)
            {
                LocalData.BuffData profiles = LocalData.Buffs[CurrentGirl.buffId];

                ITrigger trigger = null;
                ITriggerAction action = null;

                switch (profiles.TriggerType)
                {
                    case 1: trigger = new BaseTrigger(profiles.UsesPerStage); break;
                    case 2: trigger = new TriggerSet(profiles.UsesPerStage); break;
                    case 3: trigger = new CounterTrigger(profiles.UsesPerStage, (int)profiles.TriggerValue); break;
                    case 4: trigger = new RandomTrigger(profiles.UsesPerStage, profiles.TriggerValue); break;
                    // Captures profiles and compares hp against profiles.EffectValue, not TriggerValue.
                    case 5: trigger = new CompareTrigger(profiles.UsesPerStage, delegate(double hp){ return hp <= profiles.EffectValue; }); break;
                    case 6: trigger = new KingSunTrigger(profiles.UsesPerStage, (int)profiles.TriggerValue, CurrentGirl.buffId); break;
                    case 7: trigger = new HPCompareTrigger(profiles.UsesPerStage, profiles.TriggerValue); break;
                    default: break;
                }

                // The buffId band chooses which event the trigger listens for: 7-10 no-hurt, 11-14
                // crit, 15-18 relive and 19-22 money. Below 7, and from 23 up, vE is left as the
                // trigger built it.
                int buffId = CurrentGirl.buffId;
                if (buffId < 7)
                {
                }
                else if (buffId < 11)                                   //基于伤害
                {
                    trigger.vE = VisitEvent.GirlNoHurt;
                }
                else if (buffId < 15)                                     //基于暴击
                {
                    trigger.vE = VisitEvent.GirlCrit;
                }
                else if (buffId < 19)
                {
                    trigger.vE = VisitEvent.GirlRelive;
                }
                else if (buffId < 23)
                {
                    trigger.vE = VisitEvent.GirlMoney;
                }

                if (profiles.Category == 1)
                {
                    action = new BuffAction(CurrentGirl.buffId);
                }
                else if (profiles.Category == 2)
                {
                    action = new ChangeAction(profiles.EffectType, profiles.EffectValue, profiles.Probability);
                }
                else
                {
                    // Any category other than 1 or 2 uses EffectType directly, and effect types
                    // other than 1 and 2 throw NotSupportedException.
                    switch (profiles.EffectType)
                    {
                        case 1: action = new BloodAction(); break;
                        case 2: action = new ShellAction(profiles.Probability); break;
                        default: throw new NotSupportedException();
                    }
                }
                // Without a trigger the action fires at once. Otherwise the pair is registered at
                // stage layer under the buff's IconId cast to TriggeEvent.
                if (trigger == null)
                {
                    action.OnResponse();
                }
                else
                {
                    Visitor.triggerManager.Add((TriggeEvent)profiles.IconId, trigger, action, DataCentral.TriggerTag.StageLayer);
                }
            }
        }

        /// <summary>
        /// A different girl who was active before gets Tryst with the new id, which only stamps her
        /// _lasttryCoolTime. The chosen girl then starts her cooldown and guard. GirlModel.Tryst
        /// returns Success in every branch, so she always becomes active.
        /// </summary>
        public EventResultID Tryst(int girlid)
        {
            if (_activeGirl != -1 && _activeGirl != girlid)
            {
                _models[_activeGirl].Tryst(girlid);
            }
            EventResultID retval = _models[girlid].Tryst(girlid);
            if (retval == EventResultID.Success)
            {
                _activeGirl = girlid;
            }
            return retval;
        }

        public IGirlVisitor[] Girls
        {
            get { return _models; }
        }

        public int MeetCount
        {
            get { return _empiricalValue; }
            private set { _empiricalValue = value; }
        }

        /// <summary>
        /// Returns the active girl only while her guard time is above zero, and null otherwise.
        /// Setting null clears _activeGirl; setting a girl stores her ID.
        /// </summary>
        public IGirlVisitor CurrentGirl
        {
            get 
            {
                GirlModel model = null;
                if (_activeGirl != -1)
                {
                    GirlModel target = _models[_activeGirl];
                    if (target.isGuard)
                    {
                        model = target;
                    }
                }
                return model;
            }
            set 
            {
                if (value != null)
                {
                    _activeGirl = value.ID;
                }
                else
                {
                    _activeGirl = -1;
                }
            }
        }

        /// <summary>
        /// Load and Save follow the version argument they are given, not this value.
        /// </summary>
        public int version
        {
            get { return 1; }
        }

        public int MeetPrice
        {
            get { return ConstValue.meetPrice; }
        }

        /// <summary>
        /// Without a prior purchase, meetPrice ToneCoin is consumed first; if that fails, no girl
        /// is met. On success a random index into _models is met and made active. The handler is
        /// called in both cases, with the result and CurrentGirl as it stands afterwards.
        /// </summary>
        public EventResultID RandomMeet(bool isBuyAuth, Action<EventResultID, IGirlVisitor> handler)
        {
            EventResultID retval = EventResultID.Failed;
            if (!isBuyAuth)
            {
                retval = Visitor.itemManager.ConsumeItem(ItemType.ToneCoin, ConstValue.meetPrice, "meeting");
                if (retval == EventResultID.Success)
                {
                    isBuyAuth = true;
                }
            }
            if (isBuyAuth)
            {
                int randomGirl = Visitor.random.Next(_models.Length);
                retval = _models[randomGirl].Meeting();
                Tryst(randomGirl);
            }
            handler(retval, this.CurrentGirl);    //callback
            return retval;
        }

        /// <summary>
        /// Needs an active girl: _activeGirl is used as an index, so it must not be -1.
        /// </summary>
        public EventResultID SendGift(bool isBuyAuth, int giftId, Action<EventResultID, bool> handler)
        {
            return _models[_activeGirl].ReceiveGift(isBuyAuth, giftId,handler);
        }

        /// <summary>
        /// Reads the girl section: a model count, then 12 bytes per model, then the active index
        /// and that girl's guard time. The count is stored only when version is above 1; version 1
        /// data holds 4 models. With fewer than 104 bytes left from beginPos, it resets and reports
        /// 0 bytes used.
        /// </summary>
        public int Load(int version, byte[] confused, int beginPos)
        {
            int oldpos = beginPos;
            if (confused.Length < beginPos + 104)//ignore corrupted data
            {
                Reset();
                return 0;
            }
            int count = 4;
            if (version > 1)
            {
                count = BitConverter.ToInt32(confused, beginPos);
                beginPos += sizeof(int);
            }
            for (int i = 0;i < count;i ++ )
            {
                beginPos += _models[i].Load(version, confused, beginPos);
            }
            // The float after the index is applied only when a girl was active, but the 8 bytes
            // are skipped either way. Example: version 3 with 4 girls uses 4 + 4*12 + 8 = 60
            // bytes.
            _activeGirl = BitConverter.ToInt32(confused,beginPos);
            if (_activeGirl != -1)
            {
                _models[_activeGirl].guardTime = BitConverter.ToSingle(confused, beginPos + sizeof(int));
            }
            beginPos += sizeof(int) * 2;
            return beginPos - oldpos;
        }

        /// <summary>
        /// MeetCount goes back to 3, as in the constructor.
        /// </summary>
        public void Reset()
        {
            _activeGirl = -1;
            foreach (GirlModel model in _models)
            {
                model.Reset();
            }
            MeetCount = 3;
        }

        /// <summary>
        /// Mirrors Load: a count when version is above 1, each model's 12 bytes, then _activeGirl
        /// and a guard time. The guard time written is 0 whenever CurrentGirl is null, even if
        /// _activeGirl is set, so Load restores that girl with no guard.
        /// </summary>
        public int Save(int version, byte[] result, int beginPos)
        {
            int oldpos = beginPos;
            byte[] tmp;
            int count = 4;
            if (version > 1)
            {
                count = _models.Length;
                tmp = BitConverter.GetBytes(count);
                tmp.CopyTo(result, beginPos);
                beginPos += sizeof(int);
            }

            for (int i = 0; i < count; i++)
            {
                beginPos += _models[i].Save(version, result, beginPos);
            }
            tmp = BitConverter.GetBytes(_activeGirl);
            tmp.CopyTo(result, beginPos);
            if (CurrentGirl != null)
            {
                tmp = BitConverter.GetBytes(CurrentGirl.guardTime);
            }
            else
            {
                tmp = BitConverter.GetBytes(0.0f);
            }
            tmp.CopyTo(result, beginPos + sizeof(int));
            beginPos += sizeof(int) * 2;
            return beginPos - oldpos;
        }
    }
}
