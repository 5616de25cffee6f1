/*
 * Keeps the active buffs grouped by BuffType, one list per type, and folds them into stat values.
 * AddBuff and RemoveBuff(int) match entries by ID inside a type's list and push BuffAdded or
 * BuffRemoved through Visitor. OnUpdate counts timed buffs down and removes expired ones through
 * RemoveBuff(int). GetBuffValue sums all buffs of a type into a flat offset and a ratio and
 * applies them to a base value; the int overload rounds that result.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJson;

namespace DataCentral
{
    class BuffManager
    {
        public enum BuffOverlay
        {
            Forbidden = 0,
            Replace,
            AddValue,
            AddTime,
        }

        /// <summary>
        /// Lists are created on first add and stay in the dictionary when emptied; only
        /// RemoveBuff(BuffType) and Reset drop them.
        /// </summary>
        private Dictionary<BuffType, List<BuffData>> mBuffs;

        public BuffManager()
        {
            mBuffs = new Dictionary<BuffType, List<BuffData>>();
        }

        /// <summary>
        /// Returns true on every path. A buff whose ID is already in the type's list is merged
        /// instead of added. Only a new entry pushes BuffAdded, carrying the buff's ID, which is −1
        /// for grade-based buffs.
        /// </summary>
        public bool AddBuff(BuffType type, BuffData value, BuffOverlay overlayType)
        {
            if (mBuffs.ContainsKey(type))
            {
                BuffData d = null;
                foreach (var i in mBuffs[type])
                    if (i.ID == value.ID)
                    {
                        d = i;
                        break;
                    }

                if (d != null)
                {
                    // A RemainTime of −1 marks a buff with no time limit, so the stored one is
                    // swapped for the new value. A timed one gets the new duration added: 3 s left
                    // plus a new 5 s gives 8 s.
                    if (d.RemainTime == -1)
                    {
                        mBuffs[type].Remove(d);
                        mBuffs[type].Add(value);
                    }
                    else
                        d.RemainTime += value.RemainTime;
                }
                else
                {
                    mBuffs[type].Add(value);

                    JsonObject argument = new JsonObject();
                    argument.Add("buffid", value.ID);
                    Visitor.processMessage(MessageType.Push, 0u, VisitEvent.BuffAdded, argument);
                }
            }
            else
            {
                List<BuffData> l = new List<BuffData>();
                l.Add(value);
                mBuffs.Add(type, l);

                JsonObject argument = new JsonObject();
                argument.Add("buffid", value.ID);
                Visitor.processMessage(MessageType.Push, 0u, VisitEvent.BuffAdded, argument);
            }

            return true;
        }

        /// <summary>
        /// The type comes from the table entry for id, so the buff is found only in that type's
        /// list. The first entry with that ID is removed and BuffRemoved is pushed; nothing happens
        /// if none matches.
        /// </summary>
        public void RemoveBuff(int id)
        {
            BuffData info = new BuffData(id);

            if (mBuffs.ContainsKey(info.Type))
            {
                BuffData b = null;
                foreach (var i in mBuffs[info.Type])
                    if (i.ID == info.ID)
                    {
                        b = i;
                        break;
                    }

                if (b != null)
                {
                    mBuffs[info.Type].Remove(b);

                    JsonObject argument = new JsonObject();
                    argument.Add("buffid", b.ID);
                    Visitor.processMessage(MessageType.Push, 0u, VisitEvent.BuffRemoved, argument);
                }
            }
        }

        /// <summary>
        /// Drops the whole list without pushing BuffRemoved; this is how grade-based buffs with ID
        /// −1 are removed.
        /// </summary>
        public void RemoveBuff(BuffType type)
        {
            mBuffs.Remove(type);
        }

        public void Reset()
        {
            mBuffs.Clear();
        }

        public bool HasBuff(int id)
        {
            BuffData data = new DataCentral.BuffData(id);

            if (mBuffs.ContainsKey(data.Type))
            {
                BuffData b = null;
                foreach (var i in mBuffs[data.Type])
                    if (i.ID == data.ID)
                    {
                        b = i;
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// time is the time elapsed since the last call. Entries are walked from the back, so
        /// removing one keeps the indexes still to be visited valid. A buff with 0.3 s left and
        /// time 0.5 is removed; one with 2 s left drops to 1.5 s.
        /// </summary>
        public void OnUpdate(float time)
        {
            foreach (var i in mBuffs.Values)
            {
                for (int j = i.Count - 1; j >= 0; j--)
                {
                    if (i[j].RemainTime == -1)
                        continue;

                    if (i[j].RemainTime <= time)
                    {
                        RemoveBuff(i[j].ID);
                    }
                    else
                        i[j].RemainTime -= time;
                }
            }
        }

        /// <summary>
        /// 任何buff参数都必须为正数
        /// 从最后结果来看，若AdditionalOffsetValue，则在原有基础上加上就可以
        /// 若RatioValue，则在原有基础上乘以BufferValue。
        /// 若基数process=1并且AdditionalOffsetValue=0,且RatioValue=1。结果就为1，那么就获取不到buff增益了
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public float GetBuffValue(BuffType type, float value)
        {
            // Offsets start at 0 and ratios at 1, and each buff adds to both, so two DamageOff
            // buffs of −0.2 give rtov 0.6.
            float add = 0;
            float rtov = 1f;
            if (mBuffs.ContainsKey(type))
            foreach (var i in mBuffs[type])
            {
                add += i.AdditionalOffsetValue;
                rtov += i.RatioForce;
            }

            if (type == BuffType.DamageOff)
            {
                // The offset is subtracted before the ratio applies: value 100, add 0 and rtov 0.6
                // give 60. A negative result, from ratios summing below −1, is clamped to 0.
                float result = (value - add) * rtov;

                return result > 0 ? result : 0;
            }
            else if (type == BuffType.ReloadUp || type == BuffType.SpeedUp)
            {
                // Here a larger ratio shrinks the value: a ratio of 0.25 turns 100 into 100 / 1.25
                // = 80.
                return (value - add) / rtov;
            }
            else
                return (value + add) * rtov;
        }

        /// <summary>
        /// 结果位上个函数+0.5处理后去掉小数部分
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int GetBuffValue(BuffType type, int value)
        {
            // Rounds half up: 7.5 becomes 8, and −2.5 becomes −2, since Floor(−2.0) is −2.
            return (int)System.Math.Floor(GetBuffValue(type, (float)value) + 0.5);
        }
    }
}
