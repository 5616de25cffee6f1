/*
 * Holds one girl's state: favor, whether she was met, when her free-try cooldown ends and how much
 * guard time she has left. Favor, capped at 105, sets a level from 0 to 9. The level picks both
 * the gift set she offers and which of her four Beauties image columns supplies her buffId.
 * GirlManager calls Meeting and Tryst when she is met, ReceiveGift for gifts, and OnUpdate each
 * frame to count the guard down; when the guard reaches zero she clears the manager's current girl
 * and pushes GuardLost. Only favor and the cooldown end are saved, as 12 bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;

/*
 * 姑娘模型
 */

namespace DataCentral
{
    class GirlModel : IGirlVisitor, ISavable
    {
        private GirlManager _manager;
        private int _id;
        /// <summary>
        /// Marks when the free try is available again; tryProcessTime counts down to it.
        /// </summary>
        private DateTime _tryCoolTime;
        private DateTime _lasttryCoolTime;
        private int _empathy;
        private bool _inCool;
        /// <summary>
        /// Seconds of guard left; the girl is guarding while this is above zero.
        /// </summary>
        private float _guardTime;

        public GirlModel(GirlManager manager, int id)
        {
            _manager = manager;
            _tryCoolTime = DateTime.MinValue;
            _lasttryCoolTime = DateTime.MinValue;
            this.ID = id;
            Favor = 0;
            IsMet = false;
        }

        public EventResultID Meeting()
        {
            IsMet = true;
            return EventResultID.Success;
        }

        /// <summary>
        /// For her own id, this starts the free-try cooldown and sets guardTime to BuffDuration
        /// seconds. For another id it only stamps _lasttryCoolTime to now. It always returns
        /// Success.
        /// </summary>
        public EventResultID Tryst(int girlid)
        {
            if (girlid == ID)
            {
                _tryCoolTime = DateTime.Now.AddSeconds(tryfreeTime);
                _lasttryCoolTime = DateTime.Now.AddSeconds(BuffDuration);
                guardTime = BuffDuration;
                return EventResultID.Success;
            }
            else
            {
                _lasttryCoolTime = DateTime.Now;
                return EventResultID.Success;
            }
        }

        /// <summary>
        /// Without a prior purchase, the gift's DiamondPrice is charged in ToneCoin with the item's
        /// Remark; otherwise the result is Success with no charge. A paid gift raises Favor by the
        /// item's Value, capped at MaxFavor. activeMatch reports a level rise: Favor 8 (level 1)
        /// plus a gift worth 3 gives 11, which is level 2, so it is true. The handler may be null.
        /// </summary>
        public EventResultID ReceiveGift(bool isBuyAuth, int giftId, Action<EventResultID, bool> handler)
        { 
            EventResultID retval = EventResultID.Failed;
            bool activeMatch = false;
            if (!isBuyAuth)
            {
                retval = Visitor.itemManager.ConsumeItem(ItemType.ToneCoin, LocalData.Items[giftId].DiamondPrice,
                    LocalData.Items[giftId].Remark);
                if (retval == EventResultID.Success)
                {
                    isBuyAuth = true;
                }
            }
            else
            {
                retval = EventResultID.Success;
            }
            if (isBuyAuth)
            {
                int oldLevel = Level;
                Favor = Favor + (int)LocalData.Items[giftId].Value;
                if (Favor > MaxFavor)
                {
                    Favor = MaxFavor;
                }
                int newLevel = Level;
                if (newLevel > oldLevel)
                {
                    activeMatch = true;
                }
            }
            if (handler != null)
            {
                handler(retval, activeMatch);
            }
            return retval;
        }

        /// <summary>
        /// Counts down only while guarding. On the frame the guard time drops to zero or below, the
        /// manager's current girl is cleared and GuardLost is pushed with message id 0. This
        /// happens once, because the next call no longer passes the isGuard check.
        /// </summary>
        public void OnUpdate(float deltaTime)
        {
            if (isGuard)
            {
                _guardTime -= deltaTime;
                if (!isGuard)
                {
                    _manager.CurrentGirl = null;
                    Visitor.processMessage(MessageType.Push, 0, VisitEvent.GuardLost, null);
                }
            }
        }

        public int ID
        {
            get { return _id; }
            private set { _id = value; }
        }

        public string Portrait
        {
            get { return "Girl_" + ID; }
        }

        public string Name
        {
            get { return LocalData.Beauties[ID].Name; }
        }

        public string Description
        {
            get { return LocalData.Beauties[ID].Profile; }
        }

        public string Greeting
        {
            get { return string.Empty; }
        }

        public int MaxFavor
        {
            get { return 105; }
        }

        public float BuffRate
        {
            get { return LocalData.Buffs[buffId].Probability; }
        }

        /// <summary>
        /// Favor bands: below 5 is level 0; then 5-9, 10-14, 15-24, 25-34, 35-44, 45-64, 65-84 and
        /// 85-104 give levels 1 to 8. Level 9 needs 105, exactly MaxFavor. Example: Favor 30 gives
        /// level 4.
        /// </summary>
        public int Level
        {
            get
            {
                if (this.Favor < 5)
                { return 0; }
                else if (this.Favor < 10)
                { return 1; }
                else if (this.Favor < 15)
                { return 2; }
                else if (this.Favor < 25)
                { return 3; }
                else if (this.Favor < 35)
                { return 4; }
                else if (this.Favor < 45)
                { return 5; }
                else if (this.Favor < 65)
                { return 6; }
                else if (this.Favor < 85)
                { return 7; }
                else if (this.Favor < 105)
                { return 8; }
                else
                { return 9; }
            }
        }

        public int Favor
        {
            get { return _empathy; }
            private set { _empathy = value; }
        }

        public bool isTrust
        {
            get { return true; }
        }

        /// <summary>
        /// Backed by the field named _inCool and set by Meeting. Neither Reset nor Load changes it,
        /// and Save does not write it.
        /// </summary>
        public bool IsMet
        {
            get { return _inCool; }
            private set { _inCool = value; }
        }

        public bool isGuard
        {
            get { return _guardTime > 0.0f; }
        }

        /// <summary>
        /// Levels in threes share one set of three ids counted from ConstValue.gift_inital: levels
        /// 0-2 use offsets 0-2, 3-5 use offsets 3-5 and 6-8 use offsets 6-8. Level 9 offers no
        /// gifts and returns null.
        /// </summary>
        public IGift[] Gifts
        {
            get
            {
                switch (Level)
                {
                    case 0:
                    case 1:
                    case 2:
                        return new Gift[] { new Gift(ConstValue.gift_inital + 0), new Gift(ConstValue.gift_inital + 1), new Gift(ConstValue.gift_inital + 2) };
                    case 3:
                    case 4:
                    case 5:
                        return new Gift[] { new Gift(ConstValue.gift_inital + 3), new Gift(ConstValue.gift_inital + 4), new Gift(ConstValue.gift_inital + 5) };
                    case 6:
                    case 7:
                    case 8:
                        return new Gift[] { new Gift(ConstValue.gift_inital + 6), new Gift(ConstValue.gift_inital + 7), new Gift(ConstValue.gift_inital + 8) };
                    case 9:
                        return null;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        public int tryfreeTime
        {
            get { return ConstValue.freeTryCoolTime; }
        }

        /// <summary>
        /// Whole seconds until _tryCoolTime, truncated by the cast; 0 once that time has passed.
        /// </summary>
        public int tryProcessTime
        {
            get
            {
                if (_tryCoolTime < DateTime.Now)
                {
                    return 0;
                }
                else
                {
                    return (int)(_tryCoolTime - DateTime.Now).TotalSeconds;
                }
            }
        }

        public int BuffDuration
        {
            get { return ConstValue.tryCoolTime; }
        }

        public float guardTime
        {
            get { return _guardTime; }
            set { _guardTime = value; }
        }

        /// <summary>
        /// The same level bands as Gifts choose the Image1 to Image4 column of her Beauties row.
        /// That value is then used as an index into LocalData.Buffs.
        /// </summary>
        public int buffId
        {
            get
            {
                switch (Level)
                {
                    case 0:
                    case 1:
                    case 2:
                        return LocalData.Beauties[ID].Image1;
                    case 3:
                    case 4:
                    case 5:
                        return LocalData.Beauties[ID].Image2;
                    case 6:
                    case 7:
                    case 8:
                        return LocalData.Beauties[ID].Image3;
                    case 9:
                        return LocalData.Beauties[ID].Image4;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        public string buffName
        {
            get { return LocalData.Buffs[buffId].Name; }
        }

        public string buffInfo
        {
            get { return LocalData.Buffs[buffId].Description; }
        }

        /// <summary>
        /// Reads Favor, then the cooldown end stored by ToBinary at offset 4. It always reports 12
        /// bytes, the same as Save writes, so GirlManager can step through the models.
        /// </summary>
        public int Load(int version, byte[] confused, int beginPos)
        {
            int oldpos = beginPos;
            Favor = BitConverter.ToInt32(confused, beginPos);
            _tryCoolTime = DateTime.FromBinary(BitConverter.ToInt64(confused, beginPos + sizeof(int)));
            _lasttryCoolTime = DateTime.MinValue;
            return sizeof(Int64) + sizeof(Int32);
        }

        public void Reset()
        {
            Favor = 0;
            _tryCoolTime = DateTime.MinValue;
            _lasttryCoolTime = DateTime.MinValue;
        }

        public int Save(int version, byte[] result, int beginPos)
        {
            int oldpos = beginPos;
            byte[] tmp = BitConverter.GetBytes(Favor);
            tmp.CopyTo(result, beginPos);
            // The 64-bit ToBinary form is what FromBinary in Load turns back into the cooldown
            // end.
            tmp = BitConverter.GetBytes(_tryCoolTime.ToBinary());
            tmp.CopyTo(result, beginPos + sizeof(int));
            return sizeof(Int64) + sizeof(Int32);
        }
    }
}
