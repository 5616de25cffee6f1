/*
 * A trigger action that, with a set chance, rewrites a damage value in one of six ways picked by
 * ChangeType and then caps it at the base damage. Only the damage overload of OnResponse is
 * overridden; the other two throw through BaseAction.
 */
using System;
using SimpleJson;
namespace DataCentral
{
    /// <summary>
    /// 针对数据的修改操作
    /// </summary>
    internal class ChangeAction : BaseAction
    {
        #region Private data
        private int mChangeType;
        private float mUnit;
        private float mChance;
        
        /// <summary>
        /// One static generator is shared by every instance, so all change actions draw from the
        /// same random sequence.
        /// </summary>
        private static Random r = new Random();
        #endregion

        #region Constructor

        public ChangeAction(int type, float val, float chance)
        {
            ChangeType = type;
            ChangeVal = val;
            ChangeChance = chance;
        }
        #endregion

        #region Push parameters

        public int ChangeType
        {
            get { return mChangeType; }
            private set { mChangeType = value; }
        }

        public float ChangeVal
        {
            get { return mUnit; }
            private set { mUnit = value; }
        }

        public float ChangeChance
        {
            get { return mChance; }
            private set { mChance = value; }
        }
        #endregion

        #region Protected method

        public override void OnResponse(ref double damage, double basedamage)
        {
            // NextDouble is in [0,1) and the change applies when the roll is not above
            // ChangeChance, so a chance of 1 always applies. Types 1–6 set to the value, add it,
            // use value×base, add value×base, scale the current damage, or add value×current.
            // Example: type 4, value 0.5, base 100, damage 30 gives 80.
            switch (ChangeType)
            {
                case 1:
                    damage = (r.NextDouble() > ChangeChance) ? (damage) : (ChangeVal);
                    break;
                case 2:
                    damage = (r.NextDouble() > ChangeChance) ? (damage) : (ChangeVal + damage);
                    break;
                case 3:
                    damage = (r.NextDouble() > ChangeChance) ? (damage) : (ChangeVal * basedamage);
                    break;
                case 4:
                    damage = (r.NextDouble() > ChangeChance) ? (damage) : (ChangeVal * basedamage + damage);
                    break;
                case 5:
                    damage = (r.NextDouble() > ChangeChance) ? (damage) : (ChangeVal * damage);
                    break;
                case 6:
                    damage = (r.NextDouble() > ChangeChance) ? (damage) : (ChangeVal * damage + damage);
                    break;
                default:
                    // Any ChangeType outside 1–6 throws, even when the roll would have kept the
                    // damage.
                    throw new NotSupportedException();
            }
            // The cap applies on every call, rolled or not. Example: type 6, value 1, damage 80,
            // base 100 gives 160, which is cut to 100.
            if (damage > basedamage) damage = basedamage;
        }
        #endregion
    }
}
