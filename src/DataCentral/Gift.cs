/*
 * Describes one gift item by reading its name, price, favor value and description from
 * LocalData.Items for the fixed id it was built with. It also derives an icon name from that id.
 */
using UnityEngine;

/*
 * 礼物
 * 礼物的ID是固定的，id 21-29
 */
namespace DataCentral
{
    /// <summary>
    /// The id indexes LocalData.Items directly, so it must be a valid key there.
    /// </summary>
    class Gift : IGift
    {
        private int _id;

        public Gift(int id)
        {
            this.ID = id;
        }
 
        public int ID 
        {
            get { return _id; }
            private set { _id = value; }
        }

        public string Icon 
        {
            // Icons are numbered from the id minus 20 and padded to two digits: id 21 gives
            // gift_01 and id 29 gives gift_09.
            get { return string.Format("gift_{0:D2}", ID - 20); }
        }

        public string Name 
        {
            get { return LocalData.Items[ID].Name; }
        }

        public int Price 
        { 
            get { return LocalData.Items[ID].DiamondPrice; }
        }

        public int Favor
        { 
            // This is the same cast Value that GirlModel.ReceiveGift adds to a girl's Favor.
            get { return (int)LocalData.Items[ID].Value; }
        }

        public string Description 
        {
            get { return LocalData.Items[ID].Description; }
        }
    }
}
