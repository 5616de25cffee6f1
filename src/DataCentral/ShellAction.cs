/*
 * Supplies the trigger system. TriggerManager maps each event to a set of trigger and action
 * pairs, and a Trigge call runs the action of every trigger under that event whose own Trigge
 * returns true, reporting whether any did. BaseTrigger caps firings at maxTimes, where -1 means no
 * cap, and can push a VisitEvent message when it fires. Each subclass checks its own condition
 * first (every nth call, a random draw, a compare delegate, an absent buff, low player HP, or all
 * members of a list) and reaches the base only when it holds, so only passing calls count against
 * the cap. ShellAction is an action that writes a dropshell count of 1 or 2 into the JSON it is
 * handed.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

namespace DataCentral
{
    class ShellAction : BaseAction
    {
        /// <summary>
        /// One generator shared by every ShellAction, so all draws come from a single sequence.
        /// </summary>
        static Random _rand = new Random();
        private float _du;
        public float du {
            get { return _du; }
            private set { _du = value; }
        }

        public ShellAction(float d)
        {
            du = d;
        }

        public override void OnResponse(ref JsonObject jo)
        {
            int shellnum;
            // du is the chance of a double drop: with du 0.25 a draw of 0.1 gives 2 and a draw of
            // 0.6 gives 1; du of 0 or less always gives 1, and du of 1 or more always gives 2.
            if (_rand.NextDouble() < du)
                shellnum = 2;
            else
                shellnum = 1;

            jo.Add("dropshell", shellnum);
        }
    }

    /// <summary>
    /// A trigger object can be registered only once per event, and it is the trigger that gates
    /// whether its action runs.
    /// </summary>
    class TriggerManager : ITriggerManager
    {
        //存储大类，触发器，触发操作
        Dictionary<TriggeEvent, Dictionary<ITrigger, ITriggerAction>> triggerActionDic = new Dictionary<TriggeEvent, Dictionary<ITrigger, ITriggerAction>>();

        #region ITriggerManager Members

        public void Add(TriggeEvent te, ITrigger iT, ITriggerAction iTA, TriggerTag tg)
        {
            if (!triggerActionDic.ContainsKey(te))
            {
                triggerActionDic.Add(te, new Dictionary<ITrigger, ITriggerAction>());
            }
            // Dictionary.Add throws if this trigger is already registered for this event, and in
            // that case the tag below is not set.
            triggerActionDic[te].Add(iT, iTA);
            iT.tag = tg;
        }

        public void Remove(TriggeEvent te, ITrigger iT)
        {
            if (triggerActionDic.ContainsKey(te))
            {
                triggerActionDic[te].Remove(iT);
            }
        }
		
		/// <summary>
		/// TriggerTag.Unknown works as a wildcard here: it drops the event's whole trigger map, not
		/// only the triggers tagged Unknown.
		/// </summary>
		public void Remove (TriggeEvent te, TriggerTag tg)
		{
			if(tg == TriggerTag.Unknown)
			{
				triggerActionDic.Remove(te);
				return;
			}
			
			if(!triggerActionDic.ContainsKey(te))
				return;
			
			// Matches are gathered first because removing from a Dictionary while enumerating it
			// breaks the enumerator.
			List<ITrigger> tempDelList = new List<ITrigger>();
			foreach(KeyValuePair<ITrigger, ITriggerAction> ita in triggerActionDic[te])
			{
				if(ita.Key.tag == tg)
				{
					tempDelList.Add(ita.Key);
				}
			}
			foreach(ITrigger iT in tempDelList)
			{
				triggerActionDic[te].Remove(iT);
			}
			tempDelList.Clear();
		}
		
		public void Remove (TriggerTag tg)
		{
			// The keys are copied because Remove(te, TriggerTag.Unknown) deletes entries from
			// triggerActionDic inside the loop.
			foreach(TriggeEvent te in new List<TriggeEvent>(triggerActionDic.Keys))
			{
				Remove(te, tg);
			}
		}
        public void Clear()
        {
            triggerActionDic.Clear() ;
        }

        /// <summary>
        /// Every trigger under the event is asked, not only the first that fires, so one event can
        /// run several actions; the result is true if at least one ran. Actions must not add or
        /// remove triggers for this same event while it runs, since that changes the dictionary
        /// being enumerated.
        /// </summary>
        public bool Trigge(TriggeEvent te)
        {
            bool ret = false;
            if (triggerActionDic.ContainsKey(te))
            {
                foreach (KeyValuePair<ITrigger, ITriggerAction> iTA in triggerActionDic[te])
                {
                    //trigger == true;   trigge action
                    if (iTA.Key.Trigge())
                    {
                        iTA.Value.OnResponse();
                        ret = true;
                    }  
                }
            }
            return ret;
        }

        /// <summary>
        /// Same pass, but every action that runs gets the same jo and can add to it, so later
        /// actions see what earlier ones wrote.
        /// </summary>
        public bool Trigge(TriggeEvent te, ref JsonObject jo)
        {
            bool ret = false;
            if (triggerActionDic.ContainsKey(te))
            {
                foreach (KeyValuePair<ITrigger, ITriggerAction> iTA in triggerActionDic[te])
                {
                    //trigger == true;   trigge action
                    if (iTA.Key.Trigge())
                    {
                        iTA.Value.OnResponse(ref jo);
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// arg reaches both each trigger's condition and its action, and info is passed by ref, so
        /// a change one action makes is seen by the actions after it.
        /// </summary>
        public bool Trigge(TriggeEvent te, ref double info, double arg)
        {
            bool ret = false;
            if (triggerActionDic.ContainsKey(te))
            {
                foreach (KeyValuePair<ITrigger, ITriggerAction> iTA in triggerActionDic[te])
                {
                    //trigger == true;   trigge action
                    if (iTA.Key.Trigge(arg))
                    {
                        iTA.Value.OnResponse(ref info, arg);
                        ret = true;
                    }
                }
            }
            return ret;
        }

        #endregion
    }

    class BaseTrigger : ITrigger
    {
        #region ITrigger Members

        /// <summary>
        /// Starts true and acts as an enable flag: while it is false every Trigge returns false
        /// without counting.
        /// </summary>
        private bool _isDel;
        public bool isDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }

        TriggerTag _tag;
        public TriggerTag tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        private int _maxTimes;
        private int _curTimes;

        public int maxTimes
        {
            get { return _maxTimes; }
            private set { _maxTimes = value; }
        }
        public int curTimes
        {
            get { return _curTimes; }
            private set { _curTimes = value; }
        }
        VisitEvent _vE;
        public VisitEvent vE
        {
            get { return _vE; }
            set { _vE = value; }
        }
        /// <summary>
        /// m becomes maxTimes; -1 removes the cap and 0 means the trigger can never fire.
        /// </summary>
        public BaseTrigger(int m)
        {
            isDel = true;
            maxTimes = m;
            curTimes = 0;
            vE = VisitEvent.Unknown;
        }
        public virtual bool Trigge(double arg = 0)
        {
            if (!isDel)
                return false;
            // With maxTimes 3 the first three passing calls return true and curTimes stops at 3;
            // every later call returns false.
            if ((maxTimes == -1) || (curTimes < maxTimes))
            {
                curTimes++;
                // Only when a VisitEvent has been assigned does a firing log it and push it
                // through Visitor.processMessage.
                if (vE != VisitEvent.Unknown)
                {
                    QualityManager.CFDebug("Notify:" + vE);
                    Visitor.processMessage(MessageType.Push, 0, vE, null);
                }
                return true;
            }
            return false;

        }

        #endregion
    }

    class TriggerSet : BaseTrigger, ITrigger
    {
        #region ITrigger Members

        List<ITrigger> trigList = new List<ITrigger>();
        public TriggerSet(int m)
            : base(m)
        {

        }

        private void Add(ITrigger iT)
        {
            trigList.Add(iT);
        }

        private void Remove(ITrigger iT)
        {
            trigList.Remove(iT);
        }
        private void Clear()
        {
            trigList.Clear();
        }

        /// <summary>
        /// Fires only if every member fires, checked in list order; the first member that fails
        /// ends the check, so members after it are never called, while members before it have
        /// already counted a firing. An empty list goes straight to the base cap.
        /// </summary>
        public override bool Trigge(double arg = 0)
        {
            //依次遍历vector中的action，未触发则退出触发
            if (!isDel)
                return false;
            foreach (ITrigger it in trigList)
            {
                if (it.Trigge(arg) == false)
                    return false;
            }
            return base.Trigge(arg);
        }

        #endregion
    }

    class CounterTrigger : BaseTrigger, ITrigger
    {
        #region ITrigger Members
        private int _num;
        private int _curNum;

        public int num
        {
            get { return _num; }
            private set { _num = value; }
        }

        public int curNum
        {
            get { return _curNum; }
            private set { _curNum = value; }
        }

        public CounterTrigger(int m, int n)
            : base(m)
        {
            num = n;
            curNum = 0;
        }

        /// <summary>
        /// curNum grows on every enabled call, even after the cap is reached, so with num 3 only
        /// calls 3, 6, 9 reach the base; a num of 0 makes the modulo throw DivideByZeroException.
        /// </summary>
        public override bool Trigge(double arg = 0)
        {
            if (!isDel)
                return false;
            curNum++;

            if ((curNum % num) == 0)
            {
                return base.Trigge(arg);

            }
            return false;
        }
        #endregion
    }

    class RandomTrigger : BaseTrigger, ITrigger
    {
        static Random _rand = new Random();
        #region ITrigger Members
        private double _du;
        public double du
        {
            get { return _du; }
            private set { _du = value; }
        }

        public RandomTrigger(int m, double d)
            : base(m)
        {
            du = d;
        }

        public override bool Trigge(double arg = 0)
        {
            if (!isDel)
                return false;
            // du is the chance per call, so 0.3 lets roughly three calls in ten through; failed
            // draws do not count toward maxTimes.
            if (_rand.NextDouble() < du)
            {
                return base.Trigge(arg);
            }
            return false;

        }
        #endregion
    }

    class CompareTrigger : BaseTrigger, ITrigger
    {
        #region ITrigger Members
        public delegate bool MyCompare(double arg);
        MyCompare _func;
        public MyCompare func
        {
            get { return _func; }
            private set { _func = value; }
        }
        public CompareTrigger(int m, MyCompare func)
            : base(m)
        {
            this.func = func;
        }
        public override bool Trigge(double arg = 0)
        {
            if (!isDel)
                return false;
            if (func(arg))
            {
                return base.Trigge(arg);
            }
            return false;

        }
        #endregion

    }

    class KingSunTrigger : CounterTrigger
    {
        #region ITrigger Members
        private int _atk;

        public int atk
        {
            get { return _atk; }
            private set { _atk = value; }
        }
        public KingSunTrigger(int m, int n, int ak)
            : base(m, n)
        {
            atk = ak;
        }

        public override bool Trigge(double arg = 0)
        {
            if (!isDel)
                return false;
            // While the hero holds the buff whose id is atk, the call returns before
            // CounterTrigger runs, so those calls do not advance curNum.
            if (Visitor.stageData.BuffManager.HasBuff(atk))
                return false;
            return base.Trigge(arg);

        }
        #endregion
    }

    class HPCompareTrigger : BaseTrigger
    {
        #region ITrigger Members
        private float _du;

        public float du
        {
            get { return _du; }
            private set { _du = value; }
        }
        public HPCompareTrigger(int m, float d)
            : base(m)
        {
            du = d;
        }
        public override bool Trigge(double arg = 0)
        {
            if (!isDel)
                return false;
            // du is a fraction of max HP: with MaxHP 200 and du 0.3 the trigger passes only while
            // HP is below 60.
            if (Visitor.PlayerModel.HP < Visitor.PlayerModel.MaxHP * du)
                return base.Trigge(arg);
            return false;

        }
        #endregion
    }

}
