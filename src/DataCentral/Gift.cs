using UnityEngine;

/*
 * 礼物
 * 礼物的ID是固定的，id 20-28
 */
namespace DataCentral
{
    /// <summary>
    /// The id indexes LocalData.giftProfiles directly, so it must be a valid key there.
    /// </summary>
    class Gift : IGift
    {
        private int _id;

        public Gift(int id)
        {
            this.id = id;
        }
 
        public int id 
        {
            get { return _id; }
            private set { _id = value; }
        }

        public string thumb 
        {
            // The gift id is offset by 20 and padded to two digits, e.g. id 23 gives "gift_03".
            get { return string.Format("gift_{0:D2}", id - 20); }
        }

        public string name 
        {
            get { return LocalData.giftProfiles[id].name; }
        }

        public int price 
        { 
            get { return LocalData.giftProfiles[id].buyCost; }
        }

        public int addEmpathy
        { 
            get { return (int)LocalData.giftProfiles[id].addEmpathy; }
        }

        public string desc 
        {
            get { return LocalData.giftProfiles[id].desc; }
        }
    }
}
