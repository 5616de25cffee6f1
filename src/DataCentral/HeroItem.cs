 using System;
using SimpleJson;

namespace DataCentral
{
    class HeroItem : IHeroItem ,ISavable
    {
        WeaponModel _wpOne;
        WeaponModel _wpTwo;
        WeaponItemModel[] _wpmList;
        int _hero;
        bool _isGotMissile;
        bool _isLocked;
        int _fineSkillId;
        int _curEnegy;

        /// <summary>
        /// wpmList layout: slots 0–3 belong to wp1, slots 4–7 to wp2, and slot 8 holds the hero
        /// skill.
        /// </summary>
        public HeroItem(int hero , int wp1, int wp2 , int skill)
        {
            this.hero = hero;
            _wpOne = new WeaponModel(wp1);
            _wpTwo = new WeaponModel(wp2);
            fineSkillId = skill;
            wpmList = new WeaponItemModel[9];

            //Init
            for (int i = 0; i < 4; i++)
            {
                wpmList[i] = new WeaponItemModel(hero, wp1,(WeaponItemType)i );
            }
            for (int i = 4; i < 8; i++)
            {
                wpmList[i] = new WeaponItemModel(hero, wp2, (WeaponItemType)i);
            }
            wpmList[8] = new WeaponItemModel(hero, skill, WeaponItemType.HeroSkill);

            // A hero that costs anything starts locked.
            _isLocked = (LocalData.heroData[_hero].cost > 0);
            isSelected = false;
        }
        public void UnlockMissile(Action<JsonObject> fn)
        {
            // Weapon 5 replaces the second weapon and its four upgrade slots. The fn argument is
            // not used.
            _wpTwo = new WeaponModel(5);
            for (int i = 4; i < 8; i++)
            {
                wpmList[i] = new WeaponItemModel(hero, 5, (WeaponItemType)i);
            }
        }
            
        public WeaponItemModel[] wpmList
        {
            get { return _wpmList; }
            private set { _wpmList = value; }
        }

        public int hero
        {
            get { return _hero; }
            private set { _hero = value; }
        }

        public string name
        {
            get { return LocalData.heroData[hero].name; }
        }

        public string des
        {
            get { return LocalData.heroData[hero].des; }
        }

        /// <summary>
        /// isSelected is stored in the field named _isGotMissile. A selected hero loads with weapon
        /// 5 as wp2.
        /// </summary>
        public bool isSelected
        {
            get { return _isGotMissile; }
            set { _isGotMissile = value; }
        }

        public int cost
        {
            get { return LocalData.heroData[hero].cost; }
        }

        public bool isLocked
        {
            get { return _isLocked; }
            set { _isLocked = value; }
        }

        public IHeroWeapon wp1
        {
            get { return _wpOne ; }
        }

        public IHeroWeapon wp2
        {
            get { return _wpTwo; }
        }

        public int fineSkillId
        {
            get { return _fineSkillId; }
            private set { _fineSkillId = value; }
        }

        public int curEnegy
        {
            get { return _curEnegy; }
            private set { _curEnegy = value; }
        }

        public string skillDes
        {
            get { return StringList.texts[3]; }
        }

        public void Unlock(PaymentMethod pm, Action<JsonObject> action)
        {
            ItemManager im = Visitor.gm as ItemManager;
            if (im!= null)
            {
                im.UnlockHero(hero, pm, action);
            }
        }

        public void Select(Action<JsonObject> actioin)
        {
            ItemManager im = Visitor.gm as ItemManager;
            if (im != null)
            {
                im.SelectHero(hero, actioin);
            }
        }


        /// <summary>
        /// Reads the layout that Save writes. Slot 7 is not stored and always resets to 0. The byte
        /// at offset 9 is read only for v &gt;= 3. The record always advances 12 bytes, and offsets
        /// 10–11 are unused.
        /// </summary>
        public int Load(int v , byte[] bys, int rIndex)
        {
            wpmList[0].data = bys[rIndex];
            wpmList[1].data = bys[rIndex + 1];
            wpmList[2].data = bys[rIndex + 2];
            wpmList[3].data = bys[rIndex + 3];
            wpmList[4].data = bys[rIndex + 4];
            wpmList[5].data = bys[rIndex + 5];
            wpmList[6].data = bys[rIndex + 6];
            wpmList[7].data = 0 ;
            wpmList[8].data = bys[rIndex + 7];

            isLocked = bys[rIndex + 8] > 0;

            if (v >= 3)
            {
                isSelected = (bys[rIndex + 9] > 0);
                if (isSelected)
                    _wpTwo = new WeaponModel(5);
            }
            return 12;
        }


        #region ISavable Members

        public void Reset()
        {
            for (int i = 0; i < wpmList.Length; i++)
            {
                wpmList[i].data = 1;
            }
            // Hero 0 starts with energy -1, and every other hero starts with 6.
            if (hero == 0)
                curEnegy = -1;
            else
                curEnegy = 6;
        }

        public int Save(int v , byte[] bys, int wIndex)
        {
            // Each data value is truncated to a byte, so values above 255 wrap.
            bys[wIndex] = (byte)wpmList[0].data;
            bys[wIndex + 1] = (byte)wpmList[1].data;
            bys[wIndex + 2] = (byte)wpmList[2].data;
            bys[wIndex + 3] = (byte)wpmList[3].data;
            bys[wIndex + 4] = (byte)wpmList[4].data;
            bys[wIndex + 5] = (byte)wpmList[5].data;
            bys[wIndex + 6] = (byte)wpmList[6].data;
            bys[wIndex + 7] = (byte)wpmList[8].data;

            bys[wIndex + 8] = isLocked ? (byte)1 : (byte)0;
            if (v >= 3)
                bys[wIndex + 9] = isSelected ? (byte)1 : (byte)0;
            return 12;
        }

        #endregion
    }
    class WeaponModel : IHeroWeapon
    {
        int _wp;
        public WeaponModel(int wp)
        {
            this.wp = wp;
        }

        public int wp
        {
            get { return _wp; }
            private set { _wp = value; }
        }

        public int genre
        {
            get { return wp; }
        }

        public string weaponName
        {
            get { return LocalData.weaponData[wp].name; }

        }


        public string weaponDes
        {
            get { return LocalData.weaponData[wp].des; }
        }
    }
}
