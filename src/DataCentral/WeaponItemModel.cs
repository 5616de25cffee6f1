/*
 * Describes one upgradable weapon stat or hero skill for a hero, reading current and next-level
 * values and costs from static level tables. HeroId picks the table, Type picks the column, and
 * Level indexes the rows: row Level-1 is the current level and row Level is the next one. IsMax
 * guards the next-level lookups so they do not read past the end of the table. Upgrade passes the
 * purchase to the visitor's item manager.
 */
using System;
using SimpleJson;
using UnityEngine;

namespace DataCentral
{
	class WeaponItemModel : IWeaponItem
	{
		/// <summary>
		/// Level starts at 1 because Value reads row Level-1; a Level of 0 would index row -1.
		/// </summary>
		public WeaponItemModel(int id, int heroId, WeaponItemType type)
		{
			Id = id;
			HeroId = heroId;
			Type = type;
			Level = 1;
		}
		
		public int Id { get; private set; }

		public int HeroId { get; private set; }

		public WeaponItemType Type { get; private set; }

		public int Level { get; set; }

		#region 魔炮级别表
		/// <summary>
		/// Only HeroId 0, 1, 2, 3 and 5 have tables; any other id throws, so reading a table-driven
		/// stat for such a hero throws too.
		/// </summary>
		private LocalData.GatlingData[] Gatling
		{
			get
			{
				switch (this.HeroId)
				{
					case 0:
						return LocalData.GatlingLevels;
					case 1:
						return LocalData.ShotgunLevels;
					case 2:
						return LocalData.HellfireGatlingLevels;
					case 3:
						return LocalData.BazookaLevels;
					case 5:
						return LocalData.HurricaneBazookaLevels;
				}
				throw new NotImplementedException();
				
			}
		}
		#endregion

		/// <summary>
		/// Table-driven types are maxed once no row Level remains. CannonShell is maxed by the
		/// visitor's Shell stock, not Level. HeroSkill is capped at the skill's MaxLevel.
		/// </summary>
		public bool IsMax
		{
			get
			{
				switch (Type)
				{
					case WeaponItemType.GunPower:
						return Level >= this.Gatling.Length;
					case WeaponItemType.GunSpeed:
						return Level >= this.Gatling.Length;
					case WeaponItemType.GunAmmo:
						return Level >= this.Gatling.Length;
					case WeaponItemType.GunReload:
						return Level >= this.Gatling.Length;
					case WeaponItemType.CannonPower:
						return Level >= this.Gatling.Length;
					case WeaponItemType.CannonReload:
						return Level >= this.Gatling.Length;
					case WeaponItemType.CannonRadius:
						return Level >= this.Gatling.Length;
					case WeaponItemType.CannonShell:
						return Visitor.Items.Shell >= ItemManager.MAX_SHELL;
					case WeaponItemType.HeroSkill:
						return Level >= LocalData.Skills[HeroId].MaxLevel;
				}
				return false;
			}
		}

		#region 升级费用

		/// <summary>
		/// With 1-based Level, row Level belongs to the next level, so at Level 1 the cost comes
		/// from row 1. CannonShell always uses row 0's CountCost, whatever the Level.
		/// </summary>
		public int NextLvCost
		{
			get
			{
				switch (Type)
				{
					case WeaponItemType.GunPower:
						return !IsMax ? Gatling[Level].DamageCost : 0;
					case WeaponItemType.GunSpeed:
						return !IsMax ? Gatling[Level].FireIntervalCost : 0;
					case WeaponItemType.GunAmmo:
						return !IsMax ? Gatling[Level].ClipSizeCost : 0;
					case WeaponItemType.GunReload:
						return !IsMax ? Gatling[Level].ReloadTimeCost : 0;

					case WeaponItemType.CannonPower:
						return !IsMax ? Gatling[Level].DamageCost : 0;
					case WeaponItemType.CannonReload:
						return !IsMax ? Gatling[Level].ReloadTimeCost : 0;
					case WeaponItemType.CannonRadius:
						return !IsMax ? Gatling[Level].RadiusCost : 0;
					case WeaponItemType.CannonShell:
						return !IsMax ? Gatling[0].CountCost : 0;

					case WeaponItemType.HeroSkill:
						// The cost grows with (Level-1)^2.5 and is truncated to int. At Level 1 it
						// is just BaseCost; at Level 5, 4^2.5 = 32, so the cost is BaseCost +
						// 32*CostPerLevel.
						return !IsMax ? LocalData.Skills[HeroId].BaseCost + (int)(LocalData.Skills[HeroId].CostPerLevel * Math.Pow((Level - 1), 2.5)) : 0;

				}

				throw new NotImplementedException();
			}
		}

		#endregion
		#region 当前级别


		/// <summary>
		/// Table stats read the current row, Level-1; CannonShell reports the live Shell stock
		/// instead of a level value.
		/// </summary>
		public float Value
		{
			get
			{
				switch (Type)
				{
					case WeaponItemType.GunPower:
						return Gatling[Level-1].Damage;
					case WeaponItemType.GunSpeed:
						return Gatling[Level-1].FireInterval;
					case WeaponItemType.GunAmmo:
						return Gatling[Level-1].ClipSize;
					case WeaponItemType.GunReload:
						return Gatling[Level-1].ReloadTime;

					case WeaponItemType.CannonPower:
						return Gatling[Level-1].Damage;
					case WeaponItemType.CannonReload:
						return Gatling[Level-1].ReloadTime;
					case WeaponItemType.CannonRadius:
						return Gatling[Level-1].Radius;
					case WeaponItemType.CannonShell:
						return Visitor.Items.Shell;

					case WeaponItemType.HeroSkill:
						// The skill value is linear in Level: with BaseValue 0.1 and ValuePerLevel
						// 0.05 it is 0.15 at Level 1.
						return LocalData.Skills[HeroId].BaseValue + LocalData.Skills[HeroId].ValuePerLevel * Level;


				}
				throw new NotImplementedException();


			}
		}

		#endregion
		#region 下一级别

		/// <summary>
		/// Uses the same row rule as NextLvCost; guarded types report 0 once maxed.
		/// </summary>
		public float NextLvValue
		{
			get
			{
				switch (Type)
				{
					case WeaponItemType.GunPower:
						return !IsMax ? Gatling[Level].Damage : 0;
					case WeaponItemType.GunSpeed:
						return !IsMax ? Gatling[Level].FireInterval : 0;
					case WeaponItemType.GunAmmo:
						return !IsMax ? Gatling[Level].ClipSize : 0;
					case WeaponItemType.GunReload:
						return !IsMax ? Gatling[Level].ReloadTime : 0;

					case WeaponItemType.CannonPower:
						return !IsMax ? Gatling[Level].Damage : 0;
					case WeaponItemType.CannonReload:
						return !IsMax ? Gatling[Level].ReloadTime : 0;
					case WeaponItemType.CannonRadius:
						return !IsMax ? Gatling[Level].Radius : 0;
					case WeaponItemType.CannonShell:
						// Not guarded by IsMax. This always adds row 0's Count to the
						// current Shell stock.
						return Visitor.Items.Shell + Gatling[0].Count;

					case WeaponItemType.HeroSkill:
						return !IsMax ? LocalData.Skills[HeroId].BaseValue + LocalData.Skills[HeroId].ValuePerLevel * (Level + 1) : 0;
				}
				throw new NotImplementedException();
			}
		}

		#endregion
		/// <summary>
		/// Gun and cannon stats share label slots in StringList.WeaponName, so GunPower and
		/// CannonPower show the same label.
		/// </summary>
		public string Name
		{
			get
			{
				switch (Type)
				{
					case WeaponItemType.GunPower:
						return StringList.WeaponName[0]; //攻击力
					case WeaponItemType.GunSpeed:
						return StringList.WeaponName[1]; //射速
					case WeaponItemType.GunAmmo:
						return StringList.WeaponName[3]; //弹药
					case WeaponItemType.GunReload:
						return StringList.WeaponName[2]; //装填

					case WeaponItemType.CannonPower:
						return StringList.WeaponName[0]; //攻击力
					case WeaponItemType.CannonReload:
						return StringList.WeaponName[2]; //装填
					case WeaponItemType.CannonRadius:
						return StringList.WeaponName[4]; //爆炸半径
					case WeaponItemType.CannonShell:
						return StringList.SalesItemsName[3]; //终极炮弹

					case WeaponItemType.HeroSkill:
						return LocalData.Skills[HeroId].Name;

					default:
						return "Error Name";
				}
			}

		}

		/// <summary>
		/// Depends on the numeric order of WeaponItemType: values up to GunReload get the gun
		/// prefix, values up to CannonShell get the cannon prefix, and any later value keeps the
		/// bare name.
		/// </summary>
		public string FullName
		{
			get
			{
				if (Type <= WeaponItemType.GunReload)
				{
					return StringList.WeaponType[0] + this.Name; //自动
				}
				if (Type <= WeaponItemType.CannonShell)
				{
					return StringList.WeaponType[1] + this.Name; //火炮
				}
				return this.Name;
			}
		}

		/// <summary>
		/// Fills the placeholders in the skill description from Value. Heroes 0 and 1 show it as a
		/// percentage, so 0.15 becomes 15. Hero 2 splits it into whole and hundredths parts, so
		/// 3.25 gives 3 and 25. Any other HeroId throws IndexOutOfRangeException.
		/// </summary>
		public string Info
		{
			get
			{
				string str = LocalData.Skills[HeroId].Description;
				switch (HeroId)
				{
					case 0: 
					{
						return string.Format(str, Value * 100);
					}
					case 1: 
					{
						return string.Format(str, Value * 100);
					}

					case 2: 
					{
						return string.Format(str, Math.Floor(Value), Math.Floor( (Value - Math.Floor(Value)) * 100));
					}
				}
				throw new IndexOutOfRangeException();
			}
		}

		#region IWeaponItem implementation

		/// <summary>
		/// When there is no item manager the call does nothing and action is never invoked.
		/// </summary>
		public void Upgrade(PaymentMethod method, Action<JsonObject> action)
		{
			var manager = Visitor.itemManager;
			if (manager != null)
			{
				manager.Upgrade(this.Id, this.Type, method, action);
			}
		}

		public void UpgradeMax()
		{
		}

		#endregion
	}
}
