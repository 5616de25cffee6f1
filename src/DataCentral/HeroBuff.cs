using System;
using UnityEngine;

namespace DataCentral
{
	public class HeroBuff
	{
        public HeroBuff(int buffId)
		{
			this.bcu=buffId;
			// -1 means no buff, so it skips the table lookup and its amount stays zero.
			if(buffId!=-1){
				this.ࠏ=(int)(LocalData.ࢡ[buffId].ࠃ*ConstValue.ࡦ);
			}
			switch(buffId){
				case -1:
					this.bcv=StringList.ࢼ[0];
					break;
				case 4:
					this.bcv=StringList.ࢼ[1];
					break;
				case 5:
					this.bcv=StringList.ࢼ[2];
					break;
				case 6:
					this.bcv=string.Empty;
					break;
				// Ids other than -1, 4, 5 and 6 throw here, but only after the amount lookup above
				// has already read the table.
				default:
					throw new ArgumentOutOfRangeException("buffId");
			}
		}
		
		private int id;
		public int bcu {
			get { return this.id; }
			private set { this.id=value; }
		}
		private int amount;
        public int ࠏ
        {
            get { return this.amount; }
            private set { this.amount = value; }
        }

        private string description;
        public string bcv
        {
            get { return this.description;}
			private set { this.description=value; }
        }
    }
}
