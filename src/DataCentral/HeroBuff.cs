/*
 * Describes one hero training option: its buff id, a ToneCoin cost derived from the buff's effect
 * value, and the description text shown for it.
 */
using System;
using UnityEngine;

namespace DataCentral
{
	public class HeroBuff
	{
        public HeroBuff(int buffId)
		{
			this.mBuffId=buffId;
			// Id -1 means no buff and keeps the cost at 0. Otherwise the cost is EffectValue times
			// CONSUME_RATIO, truncated; for example, 2.5 times 4 gives 10.
			if(buffId!=-1){
				this.ToneCoinCost=(int)(LocalData.Buffs[buffId].EffectValue*ConstValue.CONSUME_RATIO);
			}
			// Only -1, 4, 5 and 6 are accepted and any other id throws, though for ids other than
			// -1 the cost lookup above runs first.
			switch(buffId){
				case -1:
					this.m_description=StringList.HeroTrainingDesc[0];
					break;
				case 4:
					this.m_description=StringList.HeroTrainingDesc[1];
					break;
				case 5:
					this.m_description=StringList.HeroTrainingDesc[2];
					break;
				case 6:
					this.m_description=string.Empty;
					break;
				default:
					throw new ArgumentOutOfRangeException("buffId");
			}
		}
		
		private int id;
		public int mBuffId {
			get { return this.id; }
			private set { this.id=value; }
		}
		private int amount;
        public int ToneCoinCost
        {
            get { return this.amount; }
            private set { this.amount = value; }
        }

        private string description;
        public string m_description
        {
            get { return this.description;}
			private set { this.description=value; }
        }
    }
}
