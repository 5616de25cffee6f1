using System;
using SimpleJson;
namespace DataCentral
{
    /// <summary>
    /// 触发一个Buff的逻辑块
    /// </summary>
    internal class BuffAction : BaseAction
    {
        #region Private data

        private int mBuffID;
        #endregion

        #region Constructor
        public BuffAction(int buff)
        {
            BuffID = buff;
        }
        #endregion

        #region Push parameter

        /// <summary>
        /// 当前BUFF的ID The Cuurent buff id
        /// </summary>
        public int BuffID
        {
            get { return mBuffID; }
            private set { mBuffID = value; }
        }

        /// <summary>
        /// BUFF的类型 The BUFF type
        /// </summary>
        public BuffType Buff
        {
            get
            {
                // Bounds on BuffID are checked only when the list is indexed.
                return (BuffType)LocalData.Buffs[BuffID].EffectType;
            }
        }

        /// <summary>
        /// BUFF的持续时间 The BUFF duration time
        /// </summary>
        public float BuffTime
        {
            get
            {
                // The training entry's money and diamond fields are read here as the duration and
                // interval.
                return LocalData.Buffs[BuffID].EffectValue;
            }
        }

        /// <summary>
        /// BUFF的使用间隔 The time gap between two BUFF usage
        /// </summary>
        public float BuffInterval
        {
            get
            {
                return LocalData.Buffs[BuffID].DiamondPrice;
            }
        }
        #endregion

        #region protected method
        /// <summary>
        /// 用户主动使用的BUFF，由玩家选择关卡初期使用 Self-used BUFFs occured in mission initial selecting phase or from other functions
        /// </summary>
        public override void OnResponse()
        {
            Visitor.stageData.BuffManager.AddBuff(Buff, new BuffData(BuffID), DataCentral.BuffManager.BuffOverlay.Replace);
        }
        #endregion
    }
}
