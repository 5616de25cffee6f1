using UnityEngine;

namespace DataCentral
{
    /// <summary>
    /// One active power-up. It is built either from a buff table row by ID, or from an environment
    /// level with ID -1 that never times out.
    /// </summary>
    class BuffData
    {
        public int ID
        {
            get { return mID; }
            private set { mID = value; }
        }

        public BuffType Type
        {
            get { return mType; }
            private set { mType = value; }
        }

        /// <summary>
        /// 提升/减少 的数值，不计算百分比。
        /// </summary>
        public float AdditionalOffsetValue
        {
            get { return mAdditionalOffsetValue; }
            private set { mAdditionalOffsetValue = value; }
        }
        /// <summary>
        /// 计算百分比的提升值
        /// </summary>
        public float RatioForce
        {
            get { return mRatioForce; }
            private set { mRatioForce = value; }
        }

        /// <summary>
        /// A value of -1 marks a buff that never expires. BuffManager.OnUpdate skips it, and
        /// AddBuff replaces it instead of extending it.
        /// </summary>
        public float RemainTime
        {
            get { return mRemainTime; }
            set { mRemainTime = value; }
        }

        /// <summary>
        /// Every buff reports AddTime, whatever its type or ID.
        /// </summary>
        public BuffManager.BuffOverlay BuffOverlay
        {
            get { return BuffManager.BuffOverlay.AddTime; }
        }

        private int mID;
        private BuffType mType;
        private float mAdditionalOffsetValue;
        private float mRatioForce;
        private float mRemainTime;

        /// <summary>
        /// 带有ID的对象，ID唯一标识类型。此时，时间即为剩余时间。
        /// </summary>
        /// <param name="id"></param>
        public BuffData(int id)
        {
            ID = id;

            // The id must exist in LocalData.Buffs. RemoveBuff(int) and HasBuff(int) also
            // build a BuffData to find the type, so they carry the same requirement.
            LocalData.BuffData data = LocalData.Buffs[id];
            Type = (BuffType)data.EffectType;
            RemainTime = data.Duration;

            AdditionalOffsetValue = 0f;
            RatioForce = data.EffectValue;
        }

        /// <summary>
        /// 没有ID的对象，只能通过RemoveBuff(BuffType type)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="grade">等级，从gameData里面读取出来</param>
        public BuffData(int type, int grade)
        {
            // The strength grows linearly with grade. For example, a base of 0.1 plus 0.05 per
            // grade at grade 2 gives 0.2.
            float v = LocalData.Skills[type].BaseValue + LocalData.Skills[type].ValuePerLevel * grade;

            ID = -1;

            // Only types 0, 1 and 2 are mapped; any other value throws. MultiLevel takes v as a
            // flat offset, while the other two take it as a ratio; DamageOff's ratio is negative,
            // as it reduces the damage taken.
            switch (type)
            {
                case 0:
                    Type = BuffType.MoneyAdd;
                    AdditionalOffsetValue = 0;
                    RatioForce = v;
                    break;
                case 1:
                    Type = BuffType.DamageOff;
                    AdditionalOffsetValue = 0;
                    RatioForce = -v;
                    break;
                case 2:
                    Type = BuffType.MultiLevel;
                    AdditionalOffsetValue = v;
                    RatioForce = 0;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }

            // -1 keeps this buff permanent, so it leaves only through RemoveBuff(BuffType) or
            // Reset.
            RemainTime = -1;
        }
    }
}
