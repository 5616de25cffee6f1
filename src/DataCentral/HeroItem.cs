 /*
  * Holds one hero's loadout: two weapons built from weapon ids, nine upgrade items whose levels
  * are persisted, and lock and selection flags, with name, cost, star and max HP read from
  * LocalData.Heroes by ID. Load and Save share one byte layout at a caller-given offset and each
  * returns 12. A set selection byte makes Load switch the sub weapon to weapon 5 through
  * UnlockMissile. Unlock and Select pass the work to Visitor.itemManager and do nothing while it
  * is null. WeaponModel wraps a weapon id and reads its name, description, damage and clip size
  * from LocalData.Weapons.
  */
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
        /// WeaponItems layout: slots 0–3 belong to wp1, slots 4–7 to wp2, and slot 8 holds the hero
        /// skill.
        /// </summary>
        public HeroItem(int hero , int wp1, int wp2 , int skill)
        {
            this.ID = hero;
            _wpOne = new WeaponModel(wp1);
            _wpTwo = new WeaponModel(wp2);
            fineSkillId = skill;
            WeaponItems = new WeaponItemModel[9];

            //Init
            for (int i = 0; i < 4; i++)
            {
                // Each slot index is cast straight to WeaponItemType, so slot i carries type i.
                WeaponItems[i] = new WeaponItemModel(hero, wp1,(WeaponItemType)i );
            }
            for (int i = 4; i < 8; i++)
            {
                WeaponItems[i] = new WeaponItemModel(hero, wp2, (WeaponItemType)i);
            }
            WeaponItems[8] = new WeaponItemModel(hero, skill, WeaponItemType.HeroSkill);

            // Reads through _hero, which the ID setter above has already filled; any hero with a
            // cost above 0 starts locked, a free one starts unlocked.
            _isLocked = (LocalData.Heroes[_hero].Cost > 0);
            IsSelected = false;
        }
        /// <summary>
        /// Swaps the sub weapon to weapon 5 and puts brand-new item objects in slots 4–7, so any
        /// level set on the old objects is gone.
        /// </summary>
        public void UnlockMissile(Action<JsonObject> fn)
        {
            _wpTwo = new WeaponModel(5);
            for (int i = 4; i < 8; i++)
            {
                WeaponItems[i] = new WeaponItemModel(ID, 5, (WeaponItemType)i);
            }
        }
            
        public WeaponItemModel[] WeaponItems
        {
            get { return _wpmList; }
            private set { _wpmList = value; }
        }

        public int ID
        {
            get { return _hero; }
            private set { _hero = value; }
        }

        public string Name
        {
            get { return LocalData.Heroes[ID].Name; }
        }

        public string Description
        {
            get { return LocalData.Heroes[ID].Description; }
        }

        /// <summary>
        /// IsSelected is stored in the field named _isGotMissile. A selected hero loads with weapon
        /// 5 as SubWeapon.
        /// </summary>
        public bool IsSelected
        {
            get { return _isGotMissile; }
            set { _isGotMissile = value; }
        }

        public int Price
        {
            get { return LocalData.Heroes[ID].Cost; }
        }

        public int Level
        {
            get { return LocalData.Heroes[ID].Star; }
        }

        public int HP
        {
            get { return LocalData.Heroes[ID].MaxHp; }
        }

        public string Icon
        {
            get { return string.Empty; }
        }

        public bool IsLocked
        {
            get { return _isLocked; }
            set { _isLocked = value; }
        }

        public IHeroWeapon MainWeapon
        {
            get { return _wpOne ; }
        }

        public IHeroWeapon SubWeapon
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
            get { return LocalData.Skills[fineSkillId].Description; }
        }

        public void Unlock(PaymentMethod pm, Action<JsonObject> action)
        {
            ItemManager im = Visitor.itemManager;
            if (im!= null)
            {
                im.UnlockHero(ID, pm, action);
            }
        }

        public void Select(Action<JsonObject> actioin)
        {
            ItemManager im = Visitor.itemManager;
            if (im != null)
            {
                im.SelectHero(ID, actioin);
            }
        }


        /// <summary>
        /// Reads one hero record at rIndex: bytes 0–6 are the levels of slots 0–6, byte 7 is slot
        /// 8's skill level, byte 8 is the lock flag, and byte 9 is the selection flag only when v
        /// is 3 or more; 12 is returned whatever v is.
        /// </summary>
        public int Load(int v , byte[] bys, int rIndex)
        {
            if (v >= 3)
            {
                // Done before the level bytes are applied because UnlockMissile replaces slots
                // 4–7; reading levels first would write them into objects that are then discarded.
                IsSelected = (bys[rIndex + 9] > 0);
                if (IsSelected)
                    UnlockMissile(null);
            }
            WeaponItems[0].Level = bys[rIndex];
            WeaponItems[1].Level = bys[rIndex + 1];
            WeaponItems[2].Level = bys[rIndex + 2];
            WeaponItems[3].Level = bys[rIndex + 3];
            WeaponItems[4].Level = bys[rIndex + 4];
            WeaponItems[5].Level = bys[rIndex + 5];
            WeaponItems[6].Level = bys[rIndex + 6];
            // Slot 7 has no byte in the record, so it comes back at level 0 on every load.
            WeaponItems[7].Level = 0 ;
            WeaponItems[8].Level = bys[rIndex + 7];

            IsLocked = bys[rIndex + 8] > 0;
            return 12;
        }


        #region ISavable Members

        /// <summary>
        /// Sets all nine item levels to 1 and energy to -1 for hero 0 or 6 for any other hero; lock
        /// and selection flags are left untouched.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < WeaponItems.Length; i++)
            {
                WeaponItems[i].Level = 1;
            }
            if (ID == 0)
                curEnegy = -1;
            else
                curEnegy = 6;
        }

        /// <summary>
        /// Writes the same layout Load reads: slot 8 goes to byte 7, slot 7 is skipped, and byte 9
        /// is written only when v is 3 or more. The byte cast keeps only the low 8 bits, so a level
        /// of 300 is stored as 44.
        /// </summary>
        public int Save(int v , byte[] bys, int wIndex)
        {
            bys[wIndex] = (byte)WeaponItems[0].Level;
            bys[wIndex + 1] = (byte)WeaponItems[1].Level;
            bys[wIndex + 2] = (byte)WeaponItems[2].Level;
            bys[wIndex + 3] = (byte)WeaponItems[3].Level;
            bys[wIndex + 4] = (byte)WeaponItems[4].Level;
            bys[wIndex + 5] = (byte)WeaponItems[5].Level;
            bys[wIndex + 6] = (byte)WeaponItems[6].Level;
            bys[wIndex + 7] = (byte)WeaponItems[8].Level;

            bys[wIndex + 8] = IsLocked ? (byte)1 : (byte)0;
            if (v >= 3)
                bys[wIndex + 9] = IsSelected ? (byte)1 : (byte)0;
            return 12;
        }

        #endregion
    }
    /// <summary>
    /// Every property except wp and genre looks the id up in LocalData.Weapons on each read; genre
    /// is the id itself.
    /// </summary>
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

        public string Name
        {
            get { return LocalData.Weapons[wp].Name; }

        }


        public string weaponDes
        {
            get { return LocalData.Weapons[wp].Description; }
        }

        public int Power
        {
            get { return (int)LocalData.Weapons[wp].Damage; }
        }

        public int Capacity
        {
            get { return LocalData.Weapons[wp].ClipSize; }
        }

        public string Icon
        {
            get { return string.Empty; }
        }
    }
}
