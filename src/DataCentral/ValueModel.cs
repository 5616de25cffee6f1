/*
 * Holds an int only in masked form: each write draws a new random key and stores two masked
 * copies, and a read returns 0 whenever the two unmasked copies disagree.
 */
using System;

namespace DataCentral
{
    class ValueModel
    {
        private int _cachedValue;
        private int _cachedCode;
        private int _key;
        static Random _rand = new Random(DateTime.Now.Millisecond);
        public ValueModel()
        {
        }

        public int value
        {
            set { Encode(value); }
            get { return Decode(); }
        }

        private void Encode(int intValue)
        {
            _key = _rand.Next();
            _cachedValue = intValue ^ _key;
            // The second copy is masked with the key shifted right by 16, so the two stored words
            // differ even though they hold the same value.
            _cachedCode = intValue ^ (_key >> 16);
        }

        private int Decode()
        {
            int head = _cachedValue ^ _key;
            int rear = _cachedCode ^ (_key >> 16);
            if (head == rear)
                return head;
            return 0;
        }
    }
}
