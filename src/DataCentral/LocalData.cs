/*
 * Holds the game's fixed configuration as static arrays of small value-type rows, all built from
 * literal constructor calls the first time LocalData is touched. The only logic is in the row
 * constructors, and each one copies its arguments into the public fields in declaration order.
 * Rows are linked only through integer columns whose values line up with positions in other
 * arrays: Items.PackageId matches the Packages index, Packages.ItemId1 to ItemId3 match the Items
 * index, and AchievementData.PrerequisiteId matches an earlier Achievements index. Every row type
 * that carries text holds it three times, as Name, NameTw and NameEn, with matching Description or
 * Profile triples.
 */
using UnityEngine;

namespace DataCentral
{
	/// <summary>
	/// The class is static, so every array below is shared by the whole process and built in one
	/// go: the first read of any field runs all the initializers here in textual order, the sixty
	/// stage tables included. The static readonly modifier fixes only each array reference. The
	/// elements are mutable struct slots, so LocalData.Heroes[0].MaxHp = 200 compiles and changes
	/// the row that every later reader sees, while var h = LocalData.Heroes[0] takes a copy whose
	/// edits stay local.
	/// </summary>
	internal static class LocalData
	{
		/// <summary>
		/// Three rows at indices 0 to 2, and the Id column repeats the index. WeaponId is 0, 1 and
		/// 2 in turn, the first three positions of Weapons, whose NameEn entries are Gatling,
		/// Splattering shotgun and Hellfire Gattling gun. Row 0 has Cost 0 and the other two have
		/// Cost 999; all three have CostType 0. NameEn and DescriptionEn are empty on every row,
		/// while the simplified and traditional texts are filled in.
		/// </summary>
		public static readonly LocalData.HeroData[] Heroes = new LocalData.HeroData[]
		{
			new LocalData.HeroData("肌肉男", "肌肉男", string.Empty, 0, 3, 150, 30, 0, 0, 0, "一名久经沙场的佣兵，使用加特林重型机枪将敌人统统消灭。", "一名久經沙場的傭兵，使用加特林重型機槍將敵人統統消滅。", string.Empty),
			new LocalData.HeroData("暴力女", "暴力女", string.Empty, 1, 3, 100, 20, 999, 1, 0, "拥有强大战斗力的女战士，能凭借一把散弹枪与整支敌军连队周旋。", "擁有強大戰鬥力的女戰士，能憑藉一把散彈槍與整支敵軍連隊周旋。", string.Empty),
			new LocalData.HeroData("冷酷男", "冷酷男", string.Empty, 2, 5, 200, 40, 999, 2, 0, "同时操控两把加特林的冷血杀人狂，任何强大的军队都会在他面前战栗。", "同時操控兩把加特林的冷血殺人狂，任何強大的軍隊都會在他面前戰慄。", string.Empty)
		};

		/// <summary>
		/// Seven rows. Type is 1 for the first three, 2 for the two bazookas and the grenade, and 3
		/// for the bomb. Rows 0 and 2 share every number and differ only in their names. Level,
		/// CostType and Piercing are 0, Cost is -1 and Range is 999 on every row. After Cost the
		/// arguments run Damage, FireInterval, Range, SplashRadius, SplashAngle, ClipSize,
		/// ReloadTime, BulletsPerShot, so row 3 reads Damage 1000, FireInterval 1, SplashRadius 6,
		/// SplashAngle 60, ClipSize 1 and ReloadTime 3.5.
		/// </summary>
		public static readonly LocalData.WeaponData[] Weapons = new LocalData.WeaponData[]
		{
			new LocalData.WeaponData("加特林", "加特林", "Gatling", 1, 0, 0, -1, 10f, 0.25f, 999f, 0f, 0f, 50, 2.5f, 1, 0, 0f, 0f, string.Empty, string.Empty, string.Empty),
			new LocalData.WeaponData("散弹枪", "散彈槍", "Splattering shotgun", 1, 0, 0, -1, 20f, 1.25f, 999f, 2f, 0f, 8, 3f, 1, 0, 0f, 0f, string.Empty, string.Empty, string.Empty),
			new LocalData.WeaponData("地狱火加特林", "地獄火加特林", "Hellfire Gattling gun", 1, 0, 0, -1, 10f, 0.25f, 999f, 0f, 0f, 50, 2.5f, 1, 0, 0f, 0f, string.Empty, string.Empty, string.Empty),
			new LocalData.WeaponData("火箭筒", "火箭筒", "Bazooka", 2, 0, 0, -1, 1000f, 1f, 999f, 6f, 60f, 1, 3.5f, 1, 0, 0f, 0f, string.Empty, string.Empty, string.Empty),
			new LocalData.WeaponData("轰炸", "轟炸", "Bomb", 3, 0, 0, -1, 999999f, 0f, 999f, 999f, 0f, 1, 5f, 1, 0, 0f, 0f, string.Empty, string.Empty, string.Empty),
			new LocalData.WeaponData("飓风火箭筒", "颶風火箭筒", "Hurricane bazooka", 2, 0, 0, -1, 700f, 1f, 999f, 6f, 60f, 1, 3.25f, 1, 0, 0f, 0f, string.Empty, string.Empty, string.Empty),
			new LocalData.WeaponData("流弹", "流彈", "Grenade", 2, 0, 0, -1, 4f, 5f, 999f, 6f, 60f, 1, 5f, 1, 0, 0f, 0f, string.Empty, string.Empty, string.Empty)
		};

		/// <summary>
		/// Each Description holds a placeholder followed by a percent sign, so the value put into
		/// it should already be scaled to percent. A BaseValue of 0.05 would read "5". Splattering
		/// also takes the whole bullet count as {0}, before its percent in {1}.
		/// </summary>
		public static readonly LocalData.SkillData[] Skills = new LocalData.SkillData[]
		{
			new LocalData.SkillData("金币增加", "金幣增加", "Gold increased", 1, 3, 0f, 0f, 17, 4, 0.05f, 0.05f, 3000, 1000, 1, "增加{0}%金币获取", "增加{0}%金幣獲取", "Gold+ {0}%"),
			new LocalData.SkillData("伤害减免增加", "傷害減免增加", "Further reduce damage taken", 1, 3, 0f, 0f, 15, 4, 0.04f, 0.04f, 3000, 1500, 1, "受到伤害减少{0}%", "受到傷害減少{0}%", "Damage taken- {0}%     "),
			new LocalData.SkillData("霰射", "霰射", "Splattering", 1, 3, 0f, 0f, 18, 4, 1f, 0.15f, 5000, 4000, 1, "一次发射{0}颗子弹，{1}%再发射一颗", "一次發射{0}顆子彈，{1}%再發射一顆", "Fire {0} cartridges, {1}% chance to fire another one")
		};

		/// <summary>
		/// Twenty-one rows whose Level equals their index, 0 to 20, so GatlingLevels[n] is the row
		/// for level n. Every cost column is 0 on Level 0. Damage climbs from 5 to 1321 and
		/// ClipSize from 50 to 630. FireInterval falls from 0.153 to 0.05, and ReloadTime drops by
		/// 0.1 per row from 2.5 to 0.5. Range and Radius stay at 1 at no cost, and Count is 0
		/// throughout. Level 4, for instance, pairs Damage 23 with DamageCost 13300 and ClipSize
		/// 102 with ClipSizeCost 10600.
		/// </summary>
		public static readonly LocalData.GatlingData[] GatlingLevels = new LocalData.GatlingData[]
		{
			new LocalData.GatlingData(0, 5, 0, 0.153f, 0, 50, 0, 2.5f, 0, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(1, 8, 2200, 0.139f, 1350, 60, 1650, 2.4f, 1200, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(2, 12, 4000, 0.127f, 2900, 72, 3200, 2.3f, 2500, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(3, 17, 7600, 0.117f, 5600, 86, 6100, 2.2f, 4900, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(4, 23, 13300, 0.109f, 9600, 102, 10600, 2.1f, 8400, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(5, 31, 21200, 0.101f, 15100, 120, 16800, 2f, 13200, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(6, 41, 31700, 0.095f, 22200, 140, 25000, 1.9f, 19500, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(7, 54, 45100, 0.089f, 31200, 162, 35400, 1.8f, 27400, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(8, 70, 61700, 0.084f, 42200, 186, 48200, 1.7f, 37100, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(9, 90, 81900, 0.08f, 55500, 212, 63700, 1.6f, 48900, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(10, 116, 106100, 0.075f, 71400, 240, 82300, 1.5f, 62900, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(11, 149, 134800, 0.072f, 90200, 270, 104300, 1.4f, 79500, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(12, 191, 168500, 0.068f, 112200, 302, 130200, 1.3f, 99000, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(13, 244, 207900, 0.065f, 137900, 336, 160400, 1.2f, 121700, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(14, 311, 253600, 0.063f, 167600, 372, 195400, 1.1f, 148000, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(15, 396, 306400, 0.06f, 201900, 410, 235800, 1f, 178300, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(16, 504, 367100, 0.058f, 241300, 450, 282200, 0.9f, 213100, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(17, 642, 436700, 0.056f, 286400, 492, 335400, 0.8f, 252900, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(18, 817, 516300, 0.054f, 337900, 536, 396200, 0.7f, 298400, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(19, 1039, 607000, 0.052f, 396500, 582, 465500, 0.6f, 350200, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(20, 1321, 710200, 0.05f, 463100, 630, 544300, 0.5f, 409100, 1f, 0, 1f, 0, 0, 0)
		};

		/// <summary>
		/// Same layout as GatlingLevels: Level equals the index from 0 to 20, and every cost is 0
		/// at Level 0. Radius is 3 on every row, where GatlingLevels and HellfireGatlingLevels use
		/// 1. ReloadTime follows the same 2.5 to 0.5 ladder. Damage runs from 25 to 6344, ClipSize
		/// from 10 to 160, and FireInterval from 0.666 down to 0.206. Level 10, for example, holds
		/// Damage 452 at DamageCost 110100 and ClipSize 60 at ClipSizeCost 85400.
		/// </summary>
		public static readonly LocalData.GatlingData[] ShotgunLevels = new LocalData.GatlingData[]
		{
			new LocalData.GatlingData(0, 25, 0, 0.666f, 0, 10, 0, 2.5f, 0, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(1, 35, 2400, 0.6f, 1450, 13, 1750, 2.4f, 1250, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(2, 48, 4300, 0.545f, 3000, 16, 3300, 2.3f, 2600, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(3, 65, 8000, 0.5f, 5800, 20, 6300, 2.2f, 5000, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(4, 87, 13800, 0.461f, 9900, 24, 10900, 2.1f, 8600, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(5, 116, 21900, 0.428f, 15500, 29, 17300, 2f, 13500, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(6, 153, 32700, 0.4f, 22800, 34, 25700, 1.9f, 19900, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(7, 201, 46500, 0.375f, 32100, 40, 36400, 1.8f, 28000, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(8, 264, 63700, 0.352f, 43600, 46, 49700, 1.7f, 38100, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(9, 346, 84700, 0.333f, 57500, 53, 65900, 1.6f, 50400, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(10, 452, 110100, 0.315f, 74200, 60, 85400, 1.5f, 65100, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(11, 590, 140400, 0.3f, 94100, 68, 108700, 1.4f, 82600, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(12, 770, 176200, 0.285f, 117500, 76, 136200, 1.3f, 103300, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(13, 1004, 218300, 0.272f, 145000, 85, 168500, 1.2f, 127500, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(14, 1308, 267400, 0.26f, 177000, 94, 206200, 1.1f, 155700, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(15, 1703, 324500, 0.25f, 214200, 104, 250000, 1f, 188500, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(16, 2216, 390600, 0.24f, 257200, 114, 300700, 0.9f, 226400, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(17, 2883, 466900, 0.23f, 306700, 125, 359100, 0.8f, 270100, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(18, 3750, 554700, 0.222f, 363700, 136, 426300, 0.7f, 320400, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(19, 4878, 655600, 0.214f, 429100, 148, 503500, 0.6f, 378100, 1f, 0, 3f, 0, 0, 0),
			new LocalData.GatlingData(20, 6344, 771200, 0.206f, 503900, 160, 591900, 0.5f, 444100, 1f, 0, 3f, 0, 0, 0)
		};

		/// <summary>
		/// FireInterval and ReloadTime match GatlingLevels row for row, but they are separate
		/// literals, so editing one table's ladder leaves the other unchanged. Damage starts at 15
		/// against 5 there, and ClipSize at 100 against 50; at Level 20 they reach 3355 and 2210.
		/// The cost columns are independent numbers too: at Level 2, FireIntervalCost is 3000 here
		/// and 2900 in GatlingLevels.
		/// </summary>
		public static readonly LocalData.GatlingData[] HellfireGatlingLevels = new LocalData.GatlingData[]
		{
			new LocalData.GatlingData(0, 15, 0, 0.153f, 0, 100, 0, 2.5f, 0, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(1, 22, 2200, 0.139f, 1350, 120, 1650, 2.4f, 1200, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(2, 31, 4200, 0.127f, 3000, 149, 3300, 2.3f, 2800, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(3, 42, 8200, 0.117f, 5900, 187, 6400, 2.2f, 5500, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(4, 56, 14400, 0.109f, 10300, 234, 11200, 2.1f, 9600, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(5, 74, 23300, 0.101f, 16400, 290, 18100, 2f, 15200, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(6, 97, 35300, 0.095f, 24500, 355, 27300, 1.9f, 22700, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(7, 127, 51000, 0.089f, 35000, 429, 39300, 1.8f, 32300, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(8, 165, 70900, 0.084f, 48200, 512, 54500, 1.7f, 44400, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(9, 214, 95800, 0.08f, 64700, 604, 73500, 1.6f, 59400, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(10, 276, 126500, 0.075f, 84900, 705, 96900, 1.5f, 77900, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(11, 356, 164100, 0.072f, 109600, 815, 125500, 1.4f, 100400, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(12, 458, 209600, 0.068f, 139400, 934, 160200, 1.3f, 127600, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(13, 589, 264500, 0.065f, 175300, 1062, 202000, 1.2f, 160300, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(14, 756, 330300, 0.063f, 218300, 1199, 252100, 1.1f, 199400, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(15, 970, 408900, 0.06f, 269600, 1345, 311900, 1f, 246000, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(16, 1244, 502500, 0.058f, 330600, 1500, 383100, 0.9f, 301400, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(17, 1595, 613600, 0.056f, 402900, 1664, 467600, 0.8f, 367100, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(18, 2044, 745200, 0.054f, 488500, 1837, 567600, 0.7f, 444900, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(19, 2619, 900700, 0.052f, 589600, 2019, 685800, 0.6f, 536800, 1f, 0, 1f, 0, 0, 0),
			new LocalData.GatlingData(20, 3355, 1084300, 0.05f, 708900, 2210, 825300, 0.5f, 645100, 1f, 0, 1f, 0, 0, 0)
		};

		/// <summary>
		/// Level equals the index from 0 to 20. FireInterval, ClipSize and Range stay at 1 with
		/// cost 0. ReloadTime drops by 0.1 per row from 3 to 1.5 at Level 15, then by 0.15 per row
		/// to 0.75 at Level 20. Radius grows by 0.15 per row, 5.5 + 20 × 0.15 = 8.5 at the top.
		/// Count 6 and CountCost 3000 appear only on the Level 0 row; every later row has 0 in
		/// both.
		/// </summary>
		public static readonly LocalData.GatlingData[] BazookaLevels = new LocalData.GatlingData[]
		{
			new LocalData.GatlingData(0, 3500, 0, 1f, 0, 1, 0, 3f, 0, 1f, 0, 5.5f, 0, 6, 3000),
			new LocalData.GatlingData(1, 4400, 1320, 1f, 0, 1, 0, 2.9f, 1080, 1f, 0, 5.65f, 1200, 0, 0),
			new LocalData.GatlingData(2, 5400, 2900, 1f, 0, 1, 0, 2.8f, 2300, 1f, 0, 5.8f, 2500, 0, 0),
			new LocalData.GatlingData(3, 6600, 6400, 1f, 0, 1, 0, 2.7f, 5100, 1f, 0, 5.95f, 5500, 0, 0),
			new LocalData.GatlingData(4, 7900, 12400, 1f, 0, 1, 0, 2.6f, 9800, 1f, 0, 6.1f, 10700, 0, 0),
			new LocalData.GatlingData(5, 9400, 21400, 1f, 0, 1, 0, 2.5f, 16900, 1f, 0, 6.25f, 18600, 0, 0),
			new LocalData.GatlingData(6, 11200, 34100, 1f, 0, 1, 0, 2.4f, 26900, 1f, 0, 6.4f, 29700, 0, 0),
			new LocalData.GatlingData(7, 13200, 51400, 1f, 0, 1, 0, 2.3f, 40500, 1f, 0, 6.55f, 44900, 0, 0),
			new LocalData.GatlingData(8, 15500, 74300, 1f, 0, 1, 0, 2.2f, 58500, 1f, 0, 6.7f, 65000, 0, 0),
			new LocalData.GatlingData(9, 18200, 104100, 1f, 0, 1, 0, 2.1f, 81900, 1f, 0, 6.85f, 91200, 0, 0),
			new LocalData.GatlingData(10, 21300, 142400, 1f, 0, 1, 0, 2f, 112000, 1f, 0, 7f, 124900, 0, 0),
			new LocalData.GatlingData(11, 24800, 191100, 1f, 0, 1, 0, 1.9f, 150300, 1f, 0, 7.15f, 167800, 0, 0),
			new LocalData.GatlingData(12, 28900, 252700, 1f, 0, 1, 0, 1.8f, 198700, 1f, 0, 7.3f, 222100, 0, 0),
			new LocalData.GatlingData(13, 33600, 330100, 1f, 0, 1, 0, 1.7f, 259500, 1f, 0, 7.45f, 290300, 0, 0),
			new LocalData.GatlingData(14, 39000, 426900, 1f, 0, 1, 0, 1.6f, 335600, 1f, 0, 7.6f, 375700, 0, 0),
			new LocalData.GatlingData(15, 45200, 547600, 1f, 0, 1, 0, 1.5f, 430400, 1f, 0, 7.75f, 482200, 0, 0),
			new LocalData.GatlingData(16, 52300, 697700, 1f, 0, 1, 0, 1.35f, 548300, 1f, 0, 7.9f, 614700, 0, 0),
			new LocalData.GatlingData(17, 60500, 884000, 1f, 0, 1, 0, 1.2f, 694600, 1f, 0, 8.05f, 779100, 0, 0),
			new LocalData.GatlingData(18, 69900, 1114800, 1f, 0, 1, 0, 1.05f, 875800, 1f, 0, 8.2f, 982800, 0, 0),
			new LocalData.GatlingData(19, 80700, 1400300, 1f, 0, 1, 0, 0.9f, 1100000, 1f, 0, 8.35f, 1234800, 0, 0),
			new LocalData.GatlingData(20, 93200, 1753100, 1f, 0, 1, 0, 0.75f, 1377100, 1f, 0, 8.5f, 1546300, 0, 0)
		};

		/// <summary>
		/// Shares the ReloadTime and Radius ladders and the Level 0 Count of 6 with BazookaLevels,
		/// but Damage runs higher: 4200 against 3500 at Level 0, and 114800 against 93200 at Level
		/// 20. The Level 1 row matches BazookaLevels cost for cost (1320, 1080, 1200). From Level 2
		/// on the costs differ, for example ReloadTimeCost 2500 here against 2300 there.
		/// </summary>
		public static readonly LocalData.GatlingData[] HurricaneBazookaLevels = new LocalData.GatlingData[]
		{
			new LocalData.GatlingData(0, 4200, 0, 1f, 0, 1, 0, 3f, 0, 1f, 0, 5.5f, 0, 6, 3000),
			new LocalData.GatlingData(1, 5300, 1320, 1f, 0, 1, 0, 2.9f, 1080, 1f, 0, 5.65f, 1200, 0, 0),
			new LocalData.GatlingData(2, 6500, 2900, 1f, 0, 1, 0, 2.8f, 2500, 1f, 0, 5.8f, 2600, 0, 0),
			new LocalData.GatlingData(3, 7900, 6600, 1f, 0, 1, 0, 2.7f, 5600, 1f, 0, 5.95f, 5900, 0, 0),
			new LocalData.GatlingData(4, 9500, 12900, 1f, 0, 1, 0, 2.6f, 10800, 1f, 0, 6.1f, 11500, 0, 0),
			new LocalData.GatlingData(5, 11400, 22500, 1f, 0, 1, 0, 2.5f, 18700, 1f, 0, 6.25f, 20100, 0, 0),
			new LocalData.GatlingData(6, 13600, 36400, 1f, 0, 1, 0, 2.4f, 30000, 1f, 0, 6.4f, 32500, 0, 0),
			new LocalData.GatlingData(7, 16100, 55700, 1f, 0, 1, 0, 2.3f, 45600, 1f, 0, 6.55f, 49700, 0, 0),
			new LocalData.GatlingData(8, 19000, 81800, 1f, 0, 1, 0, 2.2f, 66700, 1f, 0, 6.7f, 73000, 0, 0),
			new LocalData.GatlingData(9, 22300, 116600, 1f, 0, 1, 0, 2.1f, 94800, 1f, 0, 6.85f, 104100, 0, 0),
			new LocalData.GatlingData(10, 26100, 162400, 1f, 0, 1, 0, 2f, 131700, 1f, 0, 7f, 145100, 0, 0),
			new LocalData.GatlingData(11, 30500, 222200, 1f, 0, 1, 0, 1.9f, 179900, 1f, 0, 7.15f, 198600, 0, 0),
			new LocalData.GatlingData(12, 35500, 299800, 1f, 0, 1, 0, 1.8f, 242400, 1f, 0, 7.3f, 268000, 0, 0),
			new LocalData.GatlingData(13, 41300, 400000, 1f, 0, 1, 0, 1.7f, 323000, 1f, 0, 7.45f, 357600, 0, 0),
			new LocalData.GatlingData(14, 47900, 528900, 1f, 0, 1, 0, 1.6f, 426700, 1f, 0, 7.6f, 472900, 0, 0),
			new LocalData.GatlingData(15, 55500, 694300, 1f, 0, 1, 0, 1.5f, 559700, 1f, 0, 7.75f, 620800, 0, 0),
			new LocalData.GatlingData(16, 64300, 906000, 1f, 0, 1, 0, 1.35f, 729800, 1f, 0, 7.9f, 810100, 0, 0),
			new LocalData.GatlingData(17, 74400, 1176500, 1f, 0, 1, 0, 1.2f, 947200, 1f, 0, 8.05f, 1052000, 0, 0),
			new LocalData.GatlingData(18, 86000, 1521600, 1f, 0, 1, 0, 1.05f, 1224500, 1f, 0, 8.2f, 1360700, 0, 0),
			new LocalData.GatlingData(19, 99400, 1961500, 1f, 0, 1, 0, 0.9f, 1578000, 1f, 0, 8.35f, 1754200, 0, 0),
			new LocalData.GatlingData(20, 114800, 2521900, 1f, 0, 1, 0, 0.75f, 2028200, 1f, 0, 8.5f, 2255400, 0, 0)
		};

		/// <summary>
		/// Only five rows, and Level runs from 1 to 5 instead of from 0, so the row for level n
		/// sits at index n - 1: GrenadeLevels[0].Level is 1 and GrenadeLevels[4].Level is 5. Every
		/// cost column is 0. ClipSize is 9999 throughout. FireInterval and ReloadTime drop from 5
		/// to 3.75 after the first row. Radius rises from 6 to 7.8 at the fourth row, Range from
		/// 2.5 to 3.5 only on the last, and Count is 1 on every row.
		/// </summary>
		public static readonly LocalData.GatlingData[] GrenadeLevels = new LocalData.GatlingData[]
		{
			new LocalData.GatlingData(1, 3, 0, 5f, 0, 9999, 0, 5f, 0, 2.5f, 0, 6f, 0, 1, 0),
			new LocalData.GatlingData(2, 3, 0, 3.75f, 0, 9999, 0, 3.75f, 0, 2.5f, 0, 6f, 0, 1, 0),
			new LocalData.GatlingData(3, 5, 0, 3.75f, 0, 9999, 0, 3.75f, 0, 2.5f, 0, 6f, 0, 1, 0),
			new LocalData.GatlingData(4, 5, 0, 3.75f, 0, 9999, 0, 3.75f, 0, 2.5f, 0, 7.8f, 0, 1, 0),
			new LocalData.GatlingData(5, 5, 0, 3.75f, 0, 9999, 0, 3.75f, 0, 3.5f, 0, 7.8f, 0, 1, 0)
		};

		/// <summary>
		/// Eighteen rows at indices 0 to 17. The EnemyType values in the stage and wave tables
		/// below fall in this same range, and index 17 is used only by TutorialStage. Type is 1 or
		/// 2 and Model is -1 on every row, and rows 0, 1 and 17 share all their numbers. Read row 4
		/// by position: Hp 960, HpGrowth 240, Attack 23, AttackRange 8, AttackInterval 9, MoveSpeed
		/// 3, AttackGrowth 1, Accuracy 60, Armor 5, Gold 3000, Score 2500. The comma after the last
		/// row is legal C# and adds no element.
		/// </summary>
		public static readonly LocalData.EnemyData[] Enemies = new LocalData.EnemyData[]
		{
			new LocalData.EnemyData("士兵", "士兵", "Soldier", 1, -1, 4, 2, 0.13f, 3f, 3f, 3f, 0.16f, 15f, 0f, 20, 10, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("伞兵", "傘兵", "Paratrooper", 1, -1, 4, 2, 0.13f, 3f, 3f, 3f, 0.16f, 15f, 0f, 20, 10, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("军官", "軍官", "Military officer", 1, -1, 20, 10, 0.65f, 3f, 5f, 3f, 0.3f, 30f, 0f, 75, 40, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("登陆艇", "登陸艇", "Landing Craft", 2, -1, 500, 124, 13f, 0f, 0f, 7f, 0f, 0f, 0f, 600, 1500, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("巡洋舰", "巡洋艦", "Cruiser", 2, -1, 960, 240, 23f, 8f, 9f, 3f, 1f, 60f, 5f, 3000, 2500, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("装甲运兵车", "裝甲運兵車", "Troop Crawler", 2, -1, 180, 45, 6f, 0f, 0f, 5f, 0f, 0f, 0f, 175, 150, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("轻型坦克", "輕型坦克", "Light Tank", 2, -1, 150, 40, 5f, 7f, 6f, 6f, 0.5f, 60f, 0f, 150, 80, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("轰炸机", "轟炸機", "Bomber", 2, -1, 120, 40, 4f, 0f, 5f, 7f, 1f, 60f, 4f, 300, 500, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("中型坦克", "中型坦克", "Medium tank", 2, -1, 250, 60, 8f, 9f, 6f, 4f, 0.6f, 60f, 4f, 250, 150, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("重型坦克", "重型坦克", "Heavy tank", 2, -1, 350, 85, 10f, 12f, 7f, 3f, 0.75f, 60f, 5f, 400, 300, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("超级坦克", "超級坦克", "Super tank", 2, -1, 400, 95, 11f, 15f, 8f, 3f, 1f, 30f, 5f, 600, 500, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("自爆兵", "自爆兵", "Bomb carrying fanatics", 1, -1, 12, 6, 0.39f, 15f, 10f, 4f, 1f, 15f, 5f, 90, 80, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("火箭筒兵", "火箭筒兵", "Bazooka soldier", 1, -1, 30, 15, 0.95f, 7f, 7f, 3f, 0.4f, 40f, 4f, 120, 60, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("重机枪兵", "重機槍兵", "Machine gun soldier", 1, -1, 40, 20, 1.3f, 5f, 3f, 2f, 0.4f, 40f, 0f, 150, 80, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("红色高速兵", "紅色高速兵", "Red Fast Soldier", 1, -1, 4, 2, 0.13f, 3f, 2f, 5f, 0.25f, 15f, 0f, 30, 20, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("黄色肉盾兵", "黃色肉盾兵", "Yellow Shield Soldier", 1, -1, 20, 10, 0.65f, 5f, 3f, 2f, 0.25f, 15f, 0f, 35, 30, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("堡垒战车", "堡壘戰車", "Armored Fight Vehicle", 2, -1, 2600, 635, 80f, 12f, 8f, 3f, 0.8f, 30f, 5f, 5000, 4000, string.Empty, string.Empty, string.Empty),
			new LocalData.EnemyData("气球", "气球", "Balloon", 1, -1, 4, 2, 0.13f, 3f, 3f, 3f, 0.16f, 15f, 0f, 20, 10, string.Empty, string.Empty, string.Empty),
		};

		/// <summary>
		/// 43 rows. The first seven have zero prices, IconId -1 and UsesPerStage -1, and differ in
		/// EffectType, EffectValue and Duration; Duration is 30 or 10 on four of them and -1 on the
		/// last three. Nine families of four rows follow, Lv.1 to Lv.4 in order, all priced 1200
		/// and 7200. Within a family only TriggerValue or EffectValue moves: Bulletproof Field
		/// TriggerValue goes 20, 18, 15, 12, and First Aid EffectValue goes 0.3, 0.45, 0.6, 0.8.
		/// </summary>
		public static readonly LocalData.BuffData[] Buffs = new LocalData.BuffData[]
		{
			new LocalData.BuffData("伤害减免", "傷害減免", "Reduce damage taken", 0, 0, -1, 0, -1f, -1, 0, 2, -0.5f, 30, 1f, string.Empty, string.Empty, string.Empty),
			new LocalData.BuffData("威力加强", "威力加強", "Power increase", 0, 0, -1, 0, -1f, -1, 0, 0, 0.5f, 30, 1f, string.Empty, string.Empty, string.Empty),
			new LocalData.BuffData("射速加倍", "射速加倍", "Rate of fire doubled", 0, 0, -1, 0, -1f, -1, 0, 1, 0.5f, 30, 1f, string.Empty, string.Empty, string.Empty),
			new LocalData.BuffData("伤害豁免", "傷害豁免", "Immune to damage", 0, 0, -1, 0, -1f, -1, 0, 2, -1f, 10, 1f, string.Empty, string.Empty, string.Empty),
			new LocalData.BuffData("50%全能力", "50%全能力", "50% full capacity", 0, 0, -1, 0, -1f, -1, 0, 3, 0.5f, -1, 1f, string.Empty, string.Empty, string.Empty),
			new LocalData.BuffData("100%全能力", "100%全能力", "100% full capacity", 0, 0, -1, 0, -1f, -1, 0, 3, 1f, -1, 1f, string.Empty, string.Empty, string.Empty),
			new LocalData.BuffData("金钱翻倍", "金錢翻倍", "Gold doubled", 0, 0, -1, 0, -1f, -1, 0, 4, 1f, -1, 1f, string.Empty, string.Empty, string.Empty),
			new LocalData.BuffData("防弹力场", "防彈力場Lv.1", "Bulletproof Field Lv.1", 1200, 7200, 13, 6, 20f, -1, 1, 2, -1f, 10, 1f, "被击中20次后，10秒内不可被伤害，持续时间结束后将重新计算。能力发动期间受到攻击不会加入计算次数。", "被擊中20次([FF0000]Lv.2->18次[-])後，10秒內不可被傷害，持續時間結束後將重新計算。能力發動期間受到攻擊不會加入計算次數。", "After being hit 20([FF0000]Lv.2->18[-])  times, player will avoid damage for 10 seconds."),
			new LocalData.BuffData("防弹力场Lv.2", "防彈力場Lv.2", "Bulletproof Field Lv.2", 1200, 7200, 13, 6, 18f, -1, 1, 2, -1f, 10, 1f, "被击中18次([FF0000]Lv.3->15次[-])后，10秒内不可被伤害，持续时间结束后将重新计算。能力发动期间受到攻击不会加入计算次数。", "被擊中18次([FF0000]Lv.3->15次[-])後，10秒內不可被傷害，持續時間結束後將重新計算。能力發動期間受到攻擊不會加入計算次數。", "After being hit 18([FF0000]Lv.3->15[-])  times, player will avoid damage for 10 seconds."),
			new LocalData.BuffData("防弹力场Lv.3", "防彈力場Lv.3", "Bulletproof Field Lv.3", 1200, 7200, 13, 6, 15f, -1, 1, 2, -1f, 10, 1f, "被击中15次([FF0000]Lv.4->12次[-])后，10秒内不可被伤害，持续时间结束后将重新计算。能力发动期间受到攻击不会加入计算次数。", "被擊中15次([FF0000]Lv.4->12次[-])後，10秒內不可被傷害，持續時間結束後將重新計算。能力發動期間受到攻擊不會加入計算次數。", "After being hit 15([FF0000]Lv.4->12[-])  times, player will avoid damage for 10 seconds."),
			new LocalData.BuffData("防弹力场Lv.4", "防彈力場Lv.4", "Bulletproof Field Lv.4", 1200, 7200, 13, 6, 12f, -1, 1, 2, -1f, 10, 1f, "被击中12次([FF0000]Max[-])后，10秒内不可被伤害，持续时间结束后将重新计算。能力发动期间受到攻击不会加入计算次数。", "被擊中12次([FF0000]Max[-])後，10秒內不可被傷害，持續時間結束後將重新計算。能力發動期間受到攻擊不會加入計算次數。", "After being hit 12([FF0000]Max[-])  times, player will avoid damage for 10 seconds."),
			new LocalData.BuffData("致死打击", "致死打擊Lv.1", "Lethal Strike Lv.1", 1200, 7200, 14, 4, 0.04f, -1, 2, 1, 9999f, 0, 1f, "4%几率打出致命一击，造成巨大伤害。", "4%([FF0000]Lv.2->5%[-])幾率打出致命一擊，造成巨大傷害。", "4%([FF0000]Lv.2->5%[-])chance for a critical strike that deals significant damage. "),
			new LocalData.BuffData("致死打击Lv.2", "致死打擊Lv.2", "Lethal Strike Lv.2", 1200, 7200, 14, 4, 0.05f, -1, 2, 1, 9999f, 0, 1f, "5%([FF0000]Lv.3->6%[-])几率打出致命一击，造成巨大伤害。", "5%([FF0000]Lv.3->6%[-])幾率打出致命一擊，造成巨大傷害。", "5%([FF0000]Lv.3->6%[-])chance for a critical strike that deals significant damage. "),
			new LocalData.BuffData("致死打击Lv.3", "致死打擊Lv.3", "Lethal Strike Lv.3", 1200, 7200, 14, 4, 0.06f, -1, 2, 1, 9999f, 0, 1f, "6%([FF0000]Lv.4->8%[-])几率打出致命一击，造成巨大伤害。", "6%([FF0000]Lv.4->8%[-])幾率打出致命一擊，造成巨大傷害。", "6%([FF0000]Lv.4->8%[-])chance for a critical strike that deals significant damage. "),
			new LocalData.BuffData("致死打击Lv.4", "致死打擊Lv.4", "Lethal Strike Lv.4", 1200, 7200, 14, 4, 0.08f, -1, 2, 1, 9999f, 0, 1f, "8%([FF0000]Max[-])几率打出致命一击，造成巨大伤害。", "8%([FF0000]Max[-])幾率打出致命一擊，造成巨大傷害。", "8%([FF0000]Max[-])chance for a critical strike that deals significant damage. "),
			new LocalData.BuffData("濒死急救", "瀕死急救Lv.1", "First Aid Lv.1", 1200, 7200, 15, 1, -1f, 1, 2, 3, 0.3f, 0, 1f, "当HP为0时，能够自动复活，并恢复30%的HP。每关只能复活一次。", "當HP為0時，能夠自動復活，並恢復30%([FF0000]Lv.2->45%[-])的HP。每關只能復活一次。", "When  HP is 0 , player revives automatically, and restores 30%([FF0000]Lv.2->45%[-]) of HP. Character can only be revived once in a level."),
			new LocalData.BuffData("濒死急救Lv.2", "瀕死急救Lv.2", "First Aid Lv.2", 1200, 7200, 15, 1, -1f, 1, 2, 3, 0.45f, 0, 1f, "当HP为0时，能够自动复活，并恢复45%([FF0000]Lv.3->60%[-])的HP。每关只能复活一次。", "當HP為0時，能夠自動復活，並恢復45%([FF0000]Lv.3->60%[-])的HP。每關只能復活一次。", "When  HP is 0 , player revives automatically, and restores 45%([FF0000]Lv.3->60%[-]) of HP. Character can only be revived once in a level."),
			new LocalData.BuffData("濒死急救Lv.3", "瀕死急救Lv.3", "First Aid Lv.3", 1200, 7200, 15, 1, -1f, 1, 2, 3, 0.6f, 0, 1f, "当HP为0时，能够自动复活，并恢复60%([FF0000]Lv.4->80%[-])的HP。每关只能复活一次。", "當HP為0時，能夠自動復活，並恢復60%([FF0000]Lv.4->80%[-])的HP。每關只能復活一次。", "When  HP is 0 , player revives automatically, and restores 60%([FF0000]Lv.4->80%[-]) of HP. Character can only be revived once in a level."),
			new LocalData.BuffData("濒死急救Lv.4", "瀕死急救Lv.4", "First Aid Lv.4", 1200, 7200, 15, 1, -1f, 1, 2, 3, 0.8f, 0, 1f, "当HP为0时，能够自动复活，并恢复80%([FF0000]Max[-])的HP。每关只能复活一次。", "當HP為0時，能夠自動復活，並恢復80%([FF0000]Max%[-])的HP。每關只能復活一次。", "When  HP is 0 , player revives automatically, and restores 80%([FF0000]Max[-]) of HP. Character can only be revived once in a level."),
			new LocalData.BuffData("理财专家", "理財專家Lv.1", "Financial Expert Lv.1", 1200, 7200, 17, 4, 0.08f, -1, 2, 5, 10f, 0, 1f, "敌人被消灭后，有8%几率掉落10倍的金钱。", "敵人被消滅後，有8%([FF0000]Lv.2->11%[-])幾率掉落10倍的金錢。", "When an enemy is killed, there is a  8%([FF0000]Lv.2->11%[-]) chance to drop 10  times gold."),
			new LocalData.BuffData("理财专家Lv.2", "理財專家Lv.2", "Financial Expert Lv.2", 1200, 7200, 17, 4, 0.11f, -1, 2, 5, 10f, 0, 1f, "敌人被消灭后，有11%([FF0000]Lv.3->14%[-])几率掉落10倍的金钱。", "敵人被消滅後，有11%([FF0000]Lv.3->14%[-])幾率掉落10倍的金錢。", "When an enemy is killed, there is a  11%([FF0000]Lv.3->14%[-]) chance to drop 10  times gold."),
			new LocalData.BuffData("理财专家Lv.3", "理財專家Lv.3", "Financial Expert Lv.3", 1200, 7200, 17, 4, 0.14f, -1, 2, 5, 10f, 0, 1f, "敌人被消灭后，有14%([FF0000]Lv.4->20%[-])几率掉落10倍的金钱。", "敵人被消滅後，有14%([FF0000]Lv.4->20%[-])幾率掉落10倍的金錢。", "When an enemy is killed, there is a  14%([FF0000]Lv.4->20%[-]) chance to drop 10  times gold."),
			new LocalData.BuffData("理财专家Lv.4", "理財專家Lv.4", "Financial Expert Lv.4", 1200, 7200, 17, 4, 0.2f, -1, 2, 5, 10f, 0, 1f, "敌人被消灭后，有20%([FF0000]Max[-])几率掉落10倍的金钱。", "敵人被消滅後，有20%([FF0000]Max[-])幾率掉落10倍的金錢。", "When an enemy is killed, there is a  20%([FF0000]Max[-]) chance to drop 10  times gold."),
			new LocalData.BuffData("暴力反击", "暴力反擊Lv.1", "Violent Counterattack Lv.1", 1200, 7200, 16, 4, 0.45f, -1, 3, 2, 1f, 0, 0.2f, "消灭坦克后，有45%的几率获得1~2枚炮弹(80%几率获得1枚，20%几率获得2枚)。", "消滅坦克後，有45%([FF0000]Lv.2->60%[-])的幾率獲得1~2枚炮彈(80%幾率獲得1枚，20%幾率獲得2枚)。", string.Empty),
			new LocalData.BuffData("暴力反击Lv.2", "暴力反擊Lv.2", "Violent Counterattack Lv.2", 1200, 7200, 16, 4, 0.6f, -1, 3, 2, 1f, 0, 0.2f, "消灭坦克后，有60%([FF0000]Lv.3->75%[-])的几率获得1~2枚炮弹(80%几率获得1枚，20%几率获得2枚)。", "消滅坦克後，有60%([FF0000]Lv.3->75%[-])的幾率獲得1~2枚炮彈(80%幾率獲得1枚，20%幾率獲得2枚)。", string.Empty),
			new LocalData.BuffData("暴力反击Lv.3", "暴力反擊Lv.3", "Violent Counterattack Lv.3", 1200, 7200, 16, 4, 0.75f, -1, 3, 2, 1f, 0, 0.2f, "消灭坦克后，有75%([FF0000]Lv.4->100%[-])的几率获得1~2枚炮弹(80%几率获得1枚，20%几率获得2枚)。", "消滅坦克後，有75%([FF0000]Lv.4->100%[-])的幾率獲得1~2枚炮彈(80%幾率獲得1枚，20%幾率獲得2枚)。", string.Empty),
			new LocalData.BuffData("暴力反击Lv.4", "暴力反擊Lv.4", "Violent Counterattack Lv.4", 1200, 7200, 16, 4, 1f, -1, 3, 2, 1f, 0, 0.2f, "消灭坦克后，有100%([FF0000]Max[-])的几率获得1~2枚炮弹(80%几率获得1枚，20%几率获得2枚)。", "消滅坦克後，有100%([FF0000]Max[-])的幾率獲得1~2枚炮彈(80%幾率獲得1枚，20%幾率獲得2枚)。", string.Empty),
			new LocalData.BuffData("拼死一搏", "拼死一搏Lv.1", "Last Resort Lv.1", 1200, 7200, 14, 7, 0.3f, -1, 2, 5, 1.5f, 0, 1f, "当血量低于30%后，枪械威力增加50%([FF0000]Lv.2->100%[-])。", "當血量低於30%([FF0000]Lv.2->30%[-])後，槍械威力增加50%([FF0000]Lv.2->100%[-])。", string.Empty),
			new LocalData.BuffData("拼死一搏Lv.2", "拼死一搏Lv.2", "Last Resort Lv.2", 1200, 7200, 14, 7, 0.3f, -1, 2, 5, 2f, 0, 1f, "当血量低于30%([FF0000]Lv.3->30%[-])后，枪械威力增加100%([FF0000]Lv.3->150%[-])。", "當血量低於30%([FF0000]Lv.3->30%[-])後，槍械威力增加100%([FF0000]Lv.3->150%[-])。", string.Empty),
			new LocalData.BuffData("拼死一搏Lv.3", "拼死一搏Lv.3", "Last Resort Lv.3", 1200, 7200, 14, 7, 0.3f, -1, 2, 5, 2.5f, 0, 1f, "当血量低于30%([FF0000]Lv.4->40%[-])后，枪械威力增加150%([FF0000]Lv.4->200%[-])。", "當血量低於30%([FF0000]Lv.4->40%[-])後，槍械威力增加150%([FF0000]Lv.4->200%[-])。", string.Empty),
			new LocalData.BuffData("拼死一搏Lv.4", "拼死一搏Lv.4", "Last Resort Lv.4", 1200, 7200, 14, 7, 0.4f, -1, 2, 5, 3f, 0, 1f, "当血量低于40%([FF0000]Max[-])后，枪械威力增加200%([FF0000]Max[-])。", "當血量低於40%([FF0000]Max[-])後，槍械威力增加200%([FF0000]Max[-])。", string.Empty),
			new LocalData.BuffData("炮火领域", "炮火領域Lv.1", "Gunfire Field Lv.1", 1200, 7200, -1, 0, -1f, -1, 1, 8, 0.2f, 0, 1f, "火炮攻击范围增加20%。", "火炮攻擊範圍增加20%([FF0000]Lv.2->30%[-])。", string.Empty),
			new LocalData.BuffData("炮火领域Lv.2", "炮火領域Lv.2", "Gunfire Field Lv.2", 1200, 7200, -1, 0, -1f, -1, 1, 8, 0.3f, 0, 1f, "火炮攻击范围增加30%([FF0000]Lv.3->40%[-])。", "火炮攻擊範圍增加30%([FF0000]Lv.3->40%[-])。", string.Empty),
			new LocalData.BuffData("炮火领域Lv.3", "炮火領域Lv.3", "Gunfire Field Lv.3", 1200, 7200, -1, 0, -1f, -1, 1, 8, 0.4f, 0, 1f, "火炮攻击范围增加40%([FF0000]Lv.4->50%[-])。", "火炮攻擊範圍增加40%([FF0000]Lv.4->50%[-])。", string.Empty),
			new LocalData.BuffData("炮火领域Lv.4", "炮火領域Lv.4", "Gunfire Field Lv.4", 1200, 7200, -1, 0, -1f, -1, 1, 8, 0.5f, 0, 1f, "火炮攻击范围增加50%([FF0000]Max[-])。", "火炮攻擊範圍增加50%([FF0000]Max[-])。", string.Empty),
			new LocalData.BuffData("战斗狂热", "戰鬥狂熱Lv.1", "Battle Frenzy Lv.1", 1200, 7200, 18, 4, 0.15f, -1, 3, 1, 5f, 0, 1f, "杀死敌人后有15%几率回一定血量。消灭人类单位回复1点生命，消灭机械单位回复5点生命。 ", "殺死敵人後有15%([FF0000]Lv.2->25%[-])幾率回一定血量。消滅人類單位回復1點生命，消滅機械單位回復5點生命。 ", string.Empty),
			new LocalData.BuffData("战斗狂热Lv.2", "戰鬥狂熱Lv.2", "Battle Frenzy Lv.2", 1200, 7200, 18, 4, 0.25f, -1, 3, 1, 5f, 0, 1f, "杀死敌人后有25%([FF0000]Lv.3->35%[-])几率回一定血量。消灭人类单位回复1点生命，消灭机械单位回复5点生命。 ", "殺死敵人後有25%([FF0000]Lv.3->35%[-])幾率回一定血量。消滅人類單位回復1點生命，消滅機械單位回復5點生命。 ", string.Empty),
			new LocalData.BuffData("战斗狂热Lv.3", "戰鬥狂熱Lv.3", "Battle Frenzy Lv.3", 1200, 7200, 18, 4, 0.35f, -1, 3, 1, 5f, 0, 1f, "杀死敌人后有35%([FF0000]Lv.4->50%[-])几率回一定血量。消灭人类单位回复1点生命，消灭机械单位回复5点生命。 ", "殺死敵人後有35%([FF0000]Lv.4->50%[-])幾率回一定血量。消滅人類單位回復1點生命，消滅機械單位回復5點生命。 ", string.Empty),
			new LocalData.BuffData("战斗狂热Lv.4", "戰鬥狂熱Lv.4", "Battle Frenzy Lv.4", 1200, 7200, 18, 4, 0.5f, -1, 3, 1, 5f, 0, 1f, "杀死敌人后有50%([FF0000]Max[-])几率回一定血量。消灭人类单位回复1点生命，消灭机械单位回复5点生命。 ", "殺死敵人後有50%([FF0000]Max[-])幾率回一定血量。消滅人類單位回復1點生命，消滅機械單位回復5點生命。 ", string.Empty),
			new LocalData.BuffData("疯狂流弹Lv.1", "瘋狂流彈Lv.1", "Crazy Stray Bullet Lv.1", 1200, 7200, -1, 0, -1f, -1, 0, 0, 2f, 0, 1f, "强化流弹攻击，增加33%发射速度([FF0000]Lv.2->+100%威力[-])。", "強化流彈攻擊，增加33%發射速度([FF0000]Lv.2->+100%威力[-])。", string.Empty),
			new LocalData.BuffData("疯狂流弹Lv.2", "瘋狂流彈Lv.2", "Crazy Stray Bullet Lv.2", 1200, 7200, -1, 0, -1f, -1, 0, 0, 3f, 0, 1f, "强化流弹攻击，增加33%发射速度和100%威力([FF0000]Lv.3->+100%威力和30%攻击范围[-])。", "強化流彈攻擊，增加33%發射速度和100%威力([FF0000]Lv.3->+100%威力和30%攻擊範圍[-])。", string.Empty),
			new LocalData.BuffData("疯狂流弹Lv.3", "瘋狂流彈Lv.3", "Crazy Stray Bullet Lv.3", 1200, 7200, -1, 0, -1f, -1, 0, 0, 4f, 0, 1f, "强化流弹攻击，增加33%发射速度、100%威力和30%攻击范围([FF0000]Lv.4->每次发射的流弹数量增加1枚[-])。", "強化流彈攻擊，增加33%發射速度、100%威力和30%攻擊範圍([FF0000]Lv.4->每次發射的流彈數量增加1枚[-])。", string.Empty),
			new LocalData.BuffData("疯狂流弹Lv.4", "瘋狂流彈Lv.4", "Crazy Stray Bullet Lv.4", 1200, 7200, -1, 0, -1f, -1, 0, 0, 5f, 0, 1f, "强化流弹攻击，增加33%发射速度、100%威力和30%攻击范围，并且每次发射的流弹数量增加1枚。", "強化流彈攻擊，增加33%發射速度、100%威力和30%攻擊範圍，並且每次發射的流彈數量增加1枚。", string.Empty)
		};

		/// <summary>
		/// Four rows whose four image columns are consecutive numbers, each row starting four above
		/// the previous one: row 0 uses 7 to 10, row 1 uses 11 to 14, row 2 uses 15 to 18 and row 3
		/// uses 19 to 22. In the constructor the profile strings come after the image columns, so
		/// each row ends with three profile texts rather than descriptions.
		/// </summary>
		public static readonly LocalData.BeautyData[] Beauties = new LocalData.BeautyData[]
		{
			new LocalData.BeautyData("艾米", "艾米", "Amy", 7, 8, 9, 10, "23岁 调酒师", "23歲 調酒師", "23 years old   Bartender"),
			new LocalData.BeautyData("英格丽德", "英格麗德", "Ingrid", 11, 12, 13, 14, "30岁 战地记者", "30歲 戰地記者", "30 years old   War correspondent"),
			new LocalData.BeautyData("露西亚", "露西亞", "Lucia ", 15, 16, 17, 18, "25岁 歌手", "25歲 歌手", "25 years old   Singer"),
			new LocalData.BeautyData("雪莉", "雪麗", "Shirley", 19, 20, 21, 22, "20岁 舞女", "20歲 舞女", "20 years old   Dancer")
		};

		/// <summary>
		/// Thirty-four rows. Rows 0 and 1 carry no value, drop rate or price. DropRate is nonzero
		/// only on rows 2 and 5 to 11, from 0.004 to 0.1. GoldPrice is set only on row 2, to 3000.
		/// PackageId is -1 on rows without a package; elsewhere it equals the Packages index of the
		/// same-named entry, so row 12 has PackageId 0 and row 33 has 13. Rows 21 to 30 have
		/// Discount 0 where the rest have 1.
		/// </summary>
		public static readonly LocalData.ItemData[] Items = new LocalData.ItemData[]
		{
			new LocalData.ItemData("钻石", "鑽石", "Diamond", 0f, 0f, 0, 0, false, 1f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("金钱", "金錢", "Gold", 0f, 0f, 0, 0, false, 1f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("炮弹", "炮彈", "Shell", 1f, 0.04f, 3000, 0, false, 1f, -1, "获得炮弹", string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("轰炸", "轟炸", "Bomb", 0f, 0f, 0, 10, false, 1f, -1, "轰炸全场，消灭战场上的敌人", "呼叫我方空军消灭战场上所有敌人。", "呼叫我方空軍消滅戰場上所有敵人。", "Call the air force to eliminate all the enemies on the battlefield."),
			new LocalData.ItemData("医疗包", "醫療包", "Medipack", 1f, 0f, 0, 10, false, 1f, -1, "按百分比恢复血量", "立刻恢复所有的生命值。", "立刻恢復所有的生命值。", "Instantly restores all HP."),
			new LocalData.ItemData("小医疗包", "小醫療包", "Small Medipack ", 0.2f, 0.045f, 0, 0, false, 1f, -1, "按百分比恢复血量", string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("弹匣", "彈匣", string.Empty, 300f, 0.04f, 0, 0, false, 1f, -1, "弹匣装满并增加额外的子弹", string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("威力加倍", "威力加倍", "Power Up", 1f, 0.1f, 0, 0, false, 1f, -1, "威力加倍", string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("射速加倍", "射速加倍", "Fire Rate Up", 1f, 0.1f, 0, 0, false, 1f, -1, "射速加倍", string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("伤害减免", "傷害減免", string.Empty, 1f, 0.1f, 0, 0, false, 1f, -1, "伤害减免", string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("钻石包", "鑽石包", string.Empty, 1f, 0.02f, 0, 0, false, 1f, 6, "获得1颗钻石", string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("钻石包2", "鑽石包2", string.Empty, 2f, 0.004f, 0, 0, false, 1f, 7, "获得2颗钻石", string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("迷你军备包", "迷你軍備包", string.Empty, 0f, 0f, 0, 20, true, 1f, 0, "包含了7000根金条，2个轰炸和10发炮弹", "7000根金条，2个轰炸和10发炮弹", "9000金條，1個轟炸和6發炮彈", "9000  gold bars, 1 bomb strikes and 6 shells"),
			new LocalData.ItemData("标准军备包", "標準軍備包", string.Empty, 0f, 0f, 0, 55, false, 1f, 1, "包含了10000金条，2个医疗包和12发炮弹", "10000金条，2个医疗包和12发炮弹", "10000金條，2個醫療包和12發炮彈", "10000 gold bars, 2 med kits, 12 shells"),
			new LocalData.ItemData("大型军备包", "大型軍備包", string.Empty, 0f, 0f, 0, 130, true, 1f, 2, "包含了49999金条，4个轰炸,2个医疗包和40发炮弹", "49999金条，4个轰炸,2个医疗包和40发炮弹", "30000金條，3個轟炸,3個醫療包和24發炮彈", "30000 gold bar, 3 bomb, 3 med kits and 24 shells"),
			new LocalData.ItemData("豪华军备包", "豪華軍備包", string.Empty, 0f, 0f, 0, 420, true, 1f, 3, "包含了99999金条，8个轰炸,4个医疗包和100发炮弹", "99999金条，8个轰炸,4个医疗包和100发炮弹", "100000金條，10個轟炸,10個醫療包和100發炮彈", "100000 gold bars, 10 bomb strikes, 10 med kits and 100 shells"),
			new LocalData.ItemData("轰炸x3", "轟炸x3", "Bomb x 3", 0f, 0f, 0, 50, true, 1f, 4, string.Empty, "请求空中支援，可以消灭所有敌方单位", "呼叫我方空軍消滅戰場上所有敵人。", "Call the air force to eliminate all the enemies."),
			new LocalData.ItemData("医疗包x2", "醫療包x2", "Medipack x 2", 0f, 0f, 0, 50, true, 1f, 5, string.Empty, "可以对伤口快速处理，立即回复生命值！", "立刻恢復所有的生命值。", "Instantly restores all HP."),
			new LocalData.ItemData("一些金条", "一些金條", string.Empty, 0f, 0f, 0, 10, true, 1f, 8, string.Empty, "立即获得10000根金条！", "兌換10000金條!", "Redeem  10000 gold bars"),
			new LocalData.ItemData("一大把金条", "一大把金條", string.Empty, 0f, 0f, 0, 50, false, 1f, 9, string.Empty, "兑换55000金条", "兌換55000金條", "Redeem  55000 gold bars "),
			new LocalData.ItemData("一箱子金条", "一箱子金條", string.Empty, 0f, 0f, 0, 100, false, 1f, 10, string.Empty, "兑换120000金条", "兌換120000金條", "Redeem  120000 gold bars "),
			new LocalData.ItemData("红玫瑰", "紅玫瑰", string.Empty, 5f, 0f, 0, 10, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("威士忌", "威士卡", string.Empty, 10f, 0f, 0, 15, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("钻戒", "鑽戒", string.Empty, 15f, 0f, 0, 25, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("紫罗兰", "紫羅蘭", string.Empty, 5f, 0f, 0, 15, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("法国香槟", "法國香檳", string.Empty, 10f, 0f, 0, 22, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("珍珠项链", "珍珠項鍊", string.Empty, 15f, 0f, 0, 36, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("蓝色妖姬", "藍色妖姬", string.Empty, 5f, 0f, 0, 20, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("人头马XO", "人頭馬XO", string.Empty, 10f, 0f, 0, 30, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("黄金手镯", "黃金手鐲", string.Empty, 15f, 0f, 0, 50, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("宝石小箱", "寶石小箱", string.Empty, 0f, 0f, 0, 50, false, 0f, -1, string.Empty, string.Empty, string.Empty, string.Empty),
			new LocalData.ItemData("军备包", "軍備包", string.Empty, 0f, 0f, 0, 420, false, 1f, 11, "50000金条，2个轰炸,2个医疗包和20发炮弹", "50000金条，2个轰炸,2个医疗包和20发炮弹", "50000金條，2個轟炸,2個醫療包和20發炮彈", "50000 gold bars, 2 bomb strikes, 2 med kits and 20 shells"),
			new LocalData.ItemData("新手军备包", "新手軍備包", string.Empty, 0f, 0f, 0, 420, true, 1f, 12, "70000金条，4个轰炸,3个医疗包和99发炮弹", "70000金条，4个轰炸,3个医疗包和99发炮弹", "50000金條，2個轟炸,2個醫療包和20發炮彈", "50000 gold bars, 2 bomb strikes, 2 med kits and 20 shells"),
			new LocalData.ItemData("5元军备包", "5元军备包", string.Empty, 0f, 0f, 0, 420, true, 1f, 13, "29999金条，3个轰炸,1个医疗包和30发炮弹", "29999金条，3个轰炸,1个医疗包和30发炮弹", "50000金條，2個轟炸,2個醫療包和20發炮彈", "50000 gold bars, 2 bomb strikes, 2 med kits and 20 shells")
		};

		/// <summary>
		/// Fourteen rows, whose index is the value the same-named Items row holds in PackageId.
		/// Each row has Gold, Diamonds and three item slots, and an empty slot is ItemId -1 with
		/// count 0. ItemId 2, 3 and 4 are the Items positions whose NameEn is Shell, Bomb and
		/// Medipack. So Packages[2] reads 49999 gold plus Bomb ×4, Medipack ×2 and Shell ×40, which
		/// the matching Items row also spells out as text. Rows 6 and 7 give only Diamonds, 1 and
		/// 2; rows 8 to 10 give only Gold.
		/// </summary>
		public static readonly LocalData.PackageData[] Packages = new LocalData.PackageData[]
		{
			new LocalData.PackageData("迷你军备包", "迷你軍備包", "Mini Arms Pack", 7000, 0, 3, 2, 2, 10, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("标准军备包", "標準軍備包", "Standard Arms Pack", 10000, 0, 4, 2, 2, 12, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("大型军备包", "大型軍備包", "Large Arms Pack", 49999, 0, 3, 4, 4, 2, 2, 40, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("豪华军备包", "豪華軍備包", "Luxury Arms Pack", 99999, 0, 3, 8, 4, 4, 2, 100, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("轰炸x3", "轟炸x3", "Bomb x 3", 0, 0, 3, 3, -1, 0, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("医疗包x2", "醫療包x2", "Medipack x 2", 0, 0, 4, 2, -1, 0, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("钻石包", "鑽石包", "Diamond Pack", 0, 1, -1, 0, -1, 0, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("钻石包2", "鑽石包2", "Diamond Pack 2", 0, 2, -1, 0, -1, 0, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("一些金条", "一些金條", "Some gold bars", 10000, 0, -1, 0, -1, 0, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("一大把金条", "一大把金條", "A bunch of gold bars", 55000, 0, -1, 0, -1, 0, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("一箱子金条", "一箱子金條", "A box of gold bars", 120000, 0, -1, 0, -1, 0, -1, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("军备包", "軍備包", "Arms Pack", 50000, 0, 3, 2, 4, 2, 2, 20, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("新手军备包", "新手軍備包", "Arms Pack", 70000, 0, 3, 4, 4, 3, 2, 99, string.Empty, string.Empty, string.Empty),
			new LocalData.PackageData("5元军备包", "5元軍備包", "Arms Pack", 29999, 0, 3, 3, 4, 1, 2, 30, string.Empty, string.Empty, string.Empty)
		};

		/// <summary>
		/// Six rows, each pairing an Amount with a Price. The description strings repeat the Amount
		/// as text, so both must be edited together. Amount per unit of Price grows down the table:
		/// 80 / 0.99 is about 81, 900 / 4.99 about 180, and 15000 / 49.99 about 300. Price is a
		/// float, so a value like 0.99 is stored as the nearest binary fraction, not exactly.
		/// </summary>
		public static readonly LocalData.ToneCoinData[] ToneCoins = new LocalData.ToneCoinData[]
		{
			new LocalData.ToneCoinData("一些钻石", "一些鑽石", "A few diamonds", "包含80颗钻石", "包含80顆鑽石", "Contains 80 diamonds", 80, 0.99f),
			new LocalData.ToneCoinData("一小堆钻石", "一小堆鑽石", "Pile of diamonds", "包含320颗钻石", "包含320顆鑽石", "Contains 320 diamonds", 320, 1.99f),
			new LocalData.ToneCoinData("一包钻石", "一包鑽石", "Bag of diamonds", "包含900颗钻石", "包含900顆鑽石", "Contains 900 diamonds", 900, 4.99f),
			new LocalData.ToneCoinData("一大箱钻石", "一大箱鑽石", "Sack of diamonds", "包含2100颗钻石", "包含2100顆鑽石", "Contains 2100 diamonds", 2100, 9.99f),
			new LocalData.ToneCoinData("一大车钻石", "一大車鑽石", "Box of diamonds", "包含5000颗钻石", "包含5000顆鑽石", "Contains 5000 diamonds", 5000, 19.99f),
			new LocalData.ToneCoinData("一仓库钻石", "一倉庫鑽石", "Chest of diamonds", "包含15000颗钻石", "包含15000顆鑽石", "Contains 15000 diamonds", 15000, 49.99f)
		};

		/// <summary>
		/// One hundred rows whose Id and Level both equal the index, 0 to 99. Reward starts at 0,
		/// rises by 250 to Id 1, then by steps between 280 and 490 that grow overall; Id 10 holds
		/// 2990 and Id 11 holds 3310, a step of 320. Scene is 0, 1 or 2 in runs mostly five Ids
		/// long, such as 2 for Ids 6 to 10 and 1 for Ids 16 to 20. Ids 51 to 53 and 54 to 56 are
		/// runs of three, and Ids 57 to 99 are all 0.
		/// </summary>
		public static readonly LocalData.StageinfoData[] StageInfos = new LocalData.StageinfoData[]
		{
			new LocalData.StageinfoData(0, 0, 0, 0),
			new LocalData.StageinfoData(1, 1, 0, 250),
			new LocalData.StageinfoData(2, 2, 0, 530),
			new LocalData.StageinfoData(3, 3, 0, 810),
			new LocalData.StageinfoData(4, 4, 0, 1110),
			new LocalData.StageinfoData(5, 5, 0, 1410),
			new LocalData.StageinfoData(6, 6, 2, 1720),
			new LocalData.StageinfoData(7, 7, 2, 2030),
			new LocalData.StageinfoData(8, 8, 2, 2340),
			new LocalData.StageinfoData(9, 9, 2, 2660),
			new LocalData.StageinfoData(10, 10, 2, 2990),
			new LocalData.StageinfoData(11, 11, 0, 3310),
			new LocalData.StageinfoData(12, 12, 0, 3650),
			new LocalData.StageinfoData(13, 13, 0, 3980),
			new LocalData.StageinfoData(14, 14, 0, 4320),
			new LocalData.StageinfoData(15, 15, 0, 4660),
			new LocalData.StageinfoData(16, 16, 1, 5000),
			new LocalData.StageinfoData(17, 17, 1, 5350),
			new LocalData.StageinfoData(18, 18, 1, 5700),
			new LocalData.StageinfoData(19, 19, 1, 6060),
			new LocalData.StageinfoData(20, 20, 1, 6410),
			new LocalData.StageinfoData(21, 21, 2, 6770),
			new LocalData.StageinfoData(22, 22, 2, 7130),
			new LocalData.StageinfoData(23, 23, 2, 7490),
			new LocalData.StageinfoData(24, 24, 2, 7860),
			new LocalData.StageinfoData(25, 25, 2, 8230),
			new LocalData.StageinfoData(26, 26, 0, 8600),
			new LocalData.StageinfoData(27, 27, 0, 8970),
			new LocalData.StageinfoData(28, 28, 0, 9350),
			new LocalData.StageinfoData(29, 29, 0, 9730),
			new LocalData.StageinfoData(30, 30, 0, 10110),
			new LocalData.StageinfoData(31, 31, 1, 10490),
			new LocalData.StageinfoData(32, 32, 1, 10880),
			new LocalData.StageinfoData(33, 33, 1, 11260),
			new LocalData.StageinfoData(34, 34, 1, 11650),
			new LocalData.StageinfoData(35, 35, 1, 12040),
			new LocalData.StageinfoData(36, 36, 0, 12440),
			new LocalData.StageinfoData(37, 37, 0, 12830),
			new LocalData.StageinfoData(38, 38, 0, 13230),
			new LocalData.StageinfoData(39, 39, 0, 13630),
			new LocalData.StageinfoData(40, 40, 0, 14030),
			new LocalData.StageinfoData(41, 41, 2, 14430),
			new LocalData.StageinfoData(42, 42, 2, 14840),
			new LocalData.StageinfoData(43, 43, 2, 15240),
			new LocalData.StageinfoData(44, 44, 2, 15650),
			new LocalData.StageinfoData(45, 45, 2, 16060),
			new LocalData.StageinfoData(46, 46, 0, 16470),
			new LocalData.StageinfoData(47, 47, 0, 16890),
			new LocalData.StageinfoData(48, 48, 0, 17300),
			new LocalData.StageinfoData(49, 49, 0, 17720),
			new LocalData.StageinfoData(50, 50, 0, 18140),
			new LocalData.StageinfoData(51, 51, 2, 18560),
			new LocalData.StageinfoData(52, 52, 2, 18980),
			new LocalData.StageinfoData(53, 53, 2, 19400),
			new LocalData.StageinfoData(54, 54, 1, 19830),
			new LocalData.StageinfoData(55, 55, 1, 20260),
			new LocalData.StageinfoData(56, 56, 1, 20690),
			new LocalData.StageinfoData(57, 57, 0, 21120),
			new LocalData.StageinfoData(58, 58, 0, 21550),
			new LocalData.StageinfoData(59, 59, 0, 21980),
			new LocalData.StageinfoData(60, 60, 0, 22420),
			new LocalData.StageinfoData(61, 61, 0, 22850),
			new LocalData.StageinfoData(62, 62, 0, 23290),
			new LocalData.StageinfoData(63, 63, 0, 23730),
			new LocalData.StageinfoData(64, 64, 0, 24170),
			new LocalData.StageinfoData(65, 65, 0, 24610),
			new LocalData.StageinfoData(66, 66, 0, 25060),
			new LocalData.StageinfoData(67, 67, 0, 25500),
			new LocalData.StageinfoData(68, 68, 0, 25950),
			new LocalData.StageinfoData(69, 69, 0, 26400),
			new LocalData.StageinfoData(70, 70, 0, 26850),
			new LocalData.StageinfoData(71, 71, 0, 27300),
			new LocalData.StageinfoData(72, 72, 0, 27760),
			new LocalData.StageinfoData(73, 73, 0, 28210),
			new LocalData.StageinfoData(74, 74, 0, 28670),
			new LocalData.StageinfoData(75, 75, 0, 29120),
			new LocalData.StageinfoData(76, 76, 0, 29580),
			new LocalData.StageinfoData(77, 77, 0, 30040),
			new LocalData.StageinfoData(78, 78, 0, 30500),
			new LocalData.StageinfoData(79, 79, 0, 30960),
			new LocalData.StageinfoData(80, 80, 0, 31430),
			new LocalData.StageinfoData(81, 81, 0, 31890),
			new LocalData.StageinfoData(82, 82, 0, 32360),
			new LocalData.StageinfoData(83, 83, 0, 32830),
			new LocalData.StageinfoData(84, 84, 0, 33300),
			new LocalData.StageinfoData(85, 85, 0, 33770),
			new LocalData.StageinfoData(86, 86, 0, 34240),
			new LocalData.StageinfoData(87, 87, 0, 34710),
			new LocalData.StageinfoData(88, 88, 0, 35190),
			new LocalData.StageinfoData(89, 89, 0, 35660),
			new LocalData.StageinfoData(90, 90, 0, 36140),
			new LocalData.StageinfoData(91, 91, 0, 36620),
			new LocalData.StageinfoData(92, 92, 0, 37100),
			new LocalData.StageinfoData(93, 93, 0, 37580),
			new LocalData.StageinfoData(94, 94, 0, 38060),
			new LocalData.StageinfoData(95, 95, 0, 38550),
			new LocalData.StageinfoData(96, 96, 0, 39030),
			new LocalData.StageinfoData(97, 97, 0, 39520),
			new LocalData.StageinfoData(98, 98, 0, 40000),
			new LocalData.StageinfoData(99, 99, 0, 40490)
		};

		/// <summary>
		/// Same jagged shape as the StageN tables: the outer array holds waves, and each wave is an
		/// array of StageData rows. Here there are four waves of one row each, for EnemyType 17, 6,
		/// 0 and 0, with Counts 5, 1, 30 and 8. The third wave has Interval 0.05 and the fourth 2.
		/// Every row has StartDelay 0 and PathId -1.
		/// </summary>
		public static readonly LocalData.StageData[][] TutorialStage = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(17, 1, 5, 0f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(6, 1, 1, 0f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 1, 30, 0f, 0.05f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 1, 8, 0f, 2f, -1)
			}
		};

		/// <summary>
		/// Each StageN field is its own jagged array, and no table here indexes them by number, so
		/// stage N is chosen by field name. Stage1 is two waves of one row each: EnemyType 0, Level
		/// 1, Count 4 then 5, StartDelay 0, Interval 1.5, PathId -1. Constructor order is
		/// EnemyType, Level, Count, StartDelay, Interval, PathId, so the two floats sit between
		/// Count and PathId.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage1 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 1, 4, 0f, 1.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 1, 5, 0f, 1.5f, -1)
			}
		};

		/// <summary>
		/// The first wave is a lone EnemyType 7 row on PathId 2. The second repeats it beside six
		/// EnemyType 0 enemies with StartDelay 2. Across these stage tables, rows of EnemyType 3,
		/// 4, 5 and 7 carry a PathId of 0 or more, and rows of the other types carry -1.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage2 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 2, 1, 0f, 1f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 2, 6, 2f, 1.5f, -1),
				new LocalData.StageData(7, 2, 1, 0f, 1f, 2)
			}
		};

		/// <summary>
		/// Both waves pair EnemyType 0 with an EnemyType 7 row on PathId 2. Between the waves the
		/// type 0 Count goes from 6 to 8 and the type 7 Interval from 1 to 7.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage3 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 3, 6, 2f, 1.5f, -1),
				new LocalData.StageData(7, 3, 1, 0f, 1f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 3, 8, 2f, 1.5f, -1),
				new LocalData.StageData(7, 3, 1, 0f, 7f, 2)
			}
		};

		/// <summary>
		/// Level is stored in each row rather than taken from the stage, so a row can differ from
		/// its stage number: the type 7 row in the first wave carries Level 3 inside Stage4. The
		/// stage tables' first EnemyType 3 rows are here, on PathId 0, and the second wave adds two
		/// EnemyType 6 with StartDelay 8.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage4 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 4, 7, 0f, 1.5f, -1),
				new LocalData.StageData(3, 4, 1, 2f, 5f, 0),
				new LocalData.StageData(7, 3, 1, 0f, 1f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 4, 8, 0f, 1.5f, -1),
				new LocalData.StageData(3, 4, 2, 2f, 3f, 0),
				new LocalData.StageData(6, 4, 2, 8f, 4f, -1)
			}
		};

		/// <summary>
		/// Three waves, growing from two rows to four. The third wave has two EnemyType 0 rows of
		/// 12, the second starting 0.5 later, and three type 3 enemies on PathId 0. Every wave
		/// keeps one type 7 row on PathId 2.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage5 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, 5, 1, 0f, 3f, 0),
				new LocalData.StageData(7, 5, 1, 0f, 7f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, 5, 1, 0f, 3f, 0),
				new LocalData.StageData(3, 5, 2, 4f, 1f, 0),
				new LocalData.StageData(7, 5, 1, 0f, 7f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 5, 12, 0f, 1f, -1),
				new LocalData.StageData(0, 5, 12, 0.5f, 1f, -1),
				new LocalData.StageData(3, 5, 3, 0f, 1f, 0),
				new LocalData.StageData(7, 5, 1, 0f, 7f, 2)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 2 rows are here; they start late, at StartDelay 5 and
		/// 6, with Intervals 3 and 2.5. No row in this stage sets a PathId.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage6 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 6, 10, 0f, 1.2f, -1),
				new LocalData.StageData(2, 6, 1, 5f, 3f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 6, 12, 0f, 1f, -1),
				new LocalData.StageData(2, 6, 2, 6f, 2.5f, -1)
			}
		};

		/// <summary>
		/// Each wave has rows of EnemyType 0, 2 and 7. From the first wave to the second, the type
		/// 2 Count goes from 2 to 3 and the type 7 Interval from 1.2 to 7.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage7 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 7, 9, 0f, 1.2f, -1),
				new LocalData.StageData(2, 7, 2, 3f, 4f, -1),
				new LocalData.StageData(7, 7, 1, 0f, 1.2f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 7, 10, 0f, 1.2f, -1),
				new LocalData.StageData(2, 7, 3, 4f, 3f, -1),
				new LocalData.StageData(7, 7, 1, 0f, 7f, 2)
			}
		};

		/// <summary>
		/// The second wave has a type 2 row carrying Level 7 inside Stage8. Each wave has one
		/// EnemyType 6 enemy, at StartDelay 8 in the first wave and 10 in the second.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage8 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 8, 10, 0f, 1.2f, -1),
				new LocalData.StageData(6, 8, 1, 8f, 3f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 8, 10, 0f, 1.2f, -1),
				new LocalData.StageData(2, 7, 2, 5f, 3f, -1),
				new LocalData.StageData(7, 8, 1, 0f, 7f, 2),
				new LocalData.StageData(6, 8, 1, 10f, 5f, -1)
			}
		};

		/// <summary>
		/// Both waves split EnemyType 0 into two rows, the second starting 0.5 later, with
		/// EnemyType 2 between them. The second wave adds two type 6 enemies delayed by 5.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage9 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 9, 7, 0f, 1.5f, -1),
				new LocalData.StageData(2, 9, 4, 2f, 3f, -1),
				new LocalData.StageData(0, 9, 8, 0.5f, 1.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 9, 8, 0f, 1.5f, -1),
				new LocalData.StageData(6, 9, 2, 5f, 5f, -1),
				new LocalData.StageData(2, 9, 4, 2f, 3f, -1),
				new LocalData.StageData(0, 9, 10, 0.5f, 1.5f, -1)
			}
		};

		/// <summary>
		/// Three waves. The second holds two identical EnemyType 0 rows, kept as separate entries,
		/// and its type 7 row has Count 2. The last wave is a single row of one EnemyType 16, the
		/// first of that type in the stage tables.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage10 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 10, 10, 0f, 1.2f, -1),
				new LocalData.StageData(2, 10, 4, 2f, 3f, -1),
				new LocalData.StageData(6, 10, 1, 10f, 5f, -1),
				new LocalData.StageData(7, 10, 1, 0f, 7f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 10, 10, 0f, 1.8f, -1),
				new LocalData.StageData(0, 10, 10, 0f, 1.8f, -1),
				new LocalData.StageData(2, 10, 4, 3f, 4f, -1),
				new LocalData.StageData(6, 10, 1, 5f, 5f, -1),
				new LocalData.StageData(6, 10, 2, 11f, 0.5f, -1),
				new LocalData.StageData(7, 10, 2, 0f, 7f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(16, 10, 1, 1f, 0.5f, -1)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 5 rows are here, on PathId 0 in the first wave and 1
		/// in the second. In both waves the second type 0 row starts at StartDelay 12.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage11 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 11, 8, 0f, 1f, -1),
				new LocalData.StageData(5, 11, 1, 6f, 6f, 0),
				new LocalData.StageData(0, 11, 8, 12f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 11, 10, 0f, 1f, -1),
				new LocalData.StageData(5, 11, 2, 1f, 6f, 1),
				new LocalData.StageData(0, 11, 10, 12f, 1f, -1),
				new LocalData.StageData(7, 11, 2, 5f, 7f, 2)
			}
		};

		/// <summary>
		/// The second wave places type 3 rows on PathId 1 and PathId 5 and a type 5 row on PathId
		/// 1. Its type 0 Count grows from 12 to 15.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage12 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 12, 12, 0f, 1f, -1),
				new LocalData.StageData(2, 12, 4, 3f, 4f, -1),
				new LocalData.StageData(3, 12, 2, 0f, 1f, 0)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 12, 15, 0f, 1f, -1),
				new LocalData.StageData(5, 12, 3, 2f, 5f, 1),
				new LocalData.StageData(3, 12, 2, 0f, 2f, 1),
				new LocalData.StageData(3, 12, 1, 10f, 2f, 5)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 11 rows are here: one enemy at StartDelay 7 in the
		/// first wave, two at 6 in the second. EnemyType 2 is split into two rows of two, one early
		/// and one starting at 9 or 10.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage13 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 13, 15, 0f, 1f, -1),
				new LocalData.StageData(2, 13, 2, 3f, 1.5f, -1),
				new LocalData.StageData(11, 13, 1, 7f, 6f, -1),
				new LocalData.StageData(2, 13, 2, 10f, 1.5f, -1),
				new LocalData.StageData(7, 13, 2, 0f, 7f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 13, 15, 0f, 1f, -1),
				new LocalData.StageData(11, 13, 2, 6f, 6f, -1),
				new LocalData.StageData(2, 13, 2, 2f, 1.5f, -1),
				new LocalData.StageData(2, 13, 2, 9f, 1.5f, -1),
				new LocalData.StageData(6, 13, 1, 13f, 5f, -1),
				new LocalData.StageData(7, 13, 2, 0f, 7f, 2)
			}
		};

		/// <summary>
		/// Both waves carry EnemyType 11 rows with Level 13 inside Stage14. The second wave splits
		/// type 11 into two rows starting at 3 and at 10.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage14 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 14, 18, 0f, 1f, -1),
				new LocalData.StageData(11, 13, 2, 5f, 5f, -1),
				new LocalData.StageData(5, 14, 2, 4f, 8f, 1),
				new LocalData.StageData(6, 14, 1, 8f, 5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 14, 18, 0f, 1f, -1),
				new LocalData.StageData(5, 14, 2, 4f, 2f, 1),
				new LocalData.StageData(6, 14, 2, 14f, 2f, -1),
				new LocalData.StageData(11, 13, 2, 3f, 2f, -1),
				new LocalData.StageData(11, 13, 2, 10f, 2f, -1)
			}
		};

		/// <summary>
		/// The third wave has eight rows: type 0 rows of 15 and 25 at Interval 0.33, type 3 rows on
		/// PathId 1, and type 6 rows late at StartDelay 13 and 18. Its type 11 row carries Level
		/// 13.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage15 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, 15, 2, 0f, 2f, 4),
				new LocalData.StageData(3, 15, 2, 8f, 1f, 1),
				new LocalData.StageData(7, 15, 2, 0f, 7f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 15, 10, 0f, 0.8f, -1),
				new LocalData.StageData(0, 15, 12, 12f, 0.66f, -1),
				new LocalData.StageData(3, 15, 2, 0f, 2f, 1),
				new LocalData.StageData(3, 15, 2, 8f, 1f, 4),
				new LocalData.StageData(3, 15, 2, 12f, 1f, 5),
				new LocalData.StageData(7, 15, 2, 0f, 7f, 2)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 15, 1, 0f, 7f, 2),
				new LocalData.StageData(0, 15, 15, 0f, 0.33f, -1),
				new LocalData.StageData(0, 15, 25, 10f, 0.33f, -1),
				new LocalData.StageData(11, 13, 4, 3f, 4f, -1),
				new LocalData.StageData(3, 15, 2, 3f, 0.5f, 1),
				new LocalData.StageData(3, 15, 2, 8f, 0.5f, 1),
				new LocalData.StageData(6, 15, 2, 13f, 0.5f, -1),
				new LocalData.StageData(6, 15, 1, 18f, 0.5f, -1)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 14 rows are here, 15 and then 20 at Interval 0.8,
		/// beside one or two type 7 and four or six type 2.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage16 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 16, 15, 0f, 0.8f, -1),
				new LocalData.StageData(7, 16, 1, 0f, 7f, 2),
				new LocalData.StageData(2, 16, 4, 3f, 4f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 16, 20, 0f, 0.8f, -1),
				new LocalData.StageData(7, 16, 2, 0f, 7f, 2),
				new LocalData.StageData(2, 16, 6, 3f, 3f, -1)
			}
		};

		/// <summary>
		/// Two waves mixing EnemyType 0, 11, 5 and 2. The second adds two type 6 at StartDelay 13
		/// and lowers the type 0 Interval from 1 to 0.8.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage17 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 17, 20, 0f, 1f, -1),
				new LocalData.StageData(11, 17, 2, 5f, 10f, -1),
				new LocalData.StageData(5, 17, 2, 3f, 5f, 1),
				new LocalData.StageData(2, 17, 4, 2f, 3f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 17, 25, 0f, 0.8f, -1),
				new LocalData.StageData(11, 17, 3, 5f, 5f, -1),
				new LocalData.StageData(5, 17, 2, 4f, 3f, 1),
				new LocalData.StageData(2, 17, 4, 2f, 4f, -1),
				new LocalData.StageData(6, 17, 2, 13f, 5f, -1)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 12 and 8 rows are here. The first wave's type 8 row
		/// has Interval 0, and the second wave's type 5 row uses PathId 0 with Interval 8.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage18 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 18, 20, 0f, 1f, -1),
				new LocalData.StageData(12, 18, 2, 5f, 5f, -1),
				new LocalData.StageData(11, 18, 2, 5f, 10f, -1),
				new LocalData.StageData(8, 18, 1, 12f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 18, 25, 0f, 1f, -1),
				new LocalData.StageData(11, 18, 3, 5f, 5f, -1),
				new LocalData.StageData(12, 18, 2, 5f, 3f, -1),
				new LocalData.StageData(12, 18, 2, 15f, 3f, -1),
				new LocalData.StageData(5, 18, 2, 5f, 8f, 0),
				new LocalData.StageData(8, 18, 1, 10f, 5f, -1)
			}
		};

		/// <summary>
		/// The second wave's type 6 row carries Level 18 inside Stage19. Several Count 1 rows have
		/// Interval 0, such as the type 6 row and the first type 11 row of the first wave.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage19 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 19, 18, 0f, 1f, -1),
				new LocalData.StageData(5, 19, 2, 6f, 1f, 1),
				new LocalData.StageData(6, 19, 1, 15f, 0f, -1),
				new LocalData.StageData(11, 19, 1, 2f, 0f, -1),
				new LocalData.StageData(11, 19, 2, 9f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 19, 22, 0f, 1f, -1),
				new LocalData.StageData(7, 19, 2, 5f, 7f, 2),
				new LocalData.StageData(5, 19, 2, 5f, 1f, 1),
				new LocalData.StageData(6, 18, 1, 15f, 5f, -1),
				new LocalData.StageData(5, 19, 1, 18f, 1f, 1),
				new LocalData.StageData(11, 19, 3, 2f, 5f, -1),
				new LocalData.StageData(12, 19, 3, 9f, 2.5f, -1)
			}
		};

		/// <summary>
		/// Three waves; the first holds a type 0 row of Count 1. The third pairs 30 type 0 and 30
		/// type 14 at Interval 0.66, with the type 14 row starting 0.5 later, and ends with one
		/// type 16 at StartDelay 22.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage20 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 20, 1, 0f, 1f, -1),
				new LocalData.StageData(7, 20, 1, 0f, 7f, 2),
				new LocalData.StageData(11, 20, 3, 3f, 5f, -1),
				new LocalData.StageData(5, 20, 2, 3f, 5f, 1),
				new LocalData.StageData(6, 20, 1, 16f, 10f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 20, 12, 0f, 2f, -1),
				new LocalData.StageData(7, 20, 1, 0f, 7f, 2),
				new LocalData.StageData(14, 20, 12, 1f, 2f, -1),
				new LocalData.StageData(11, 20, 2, 3f, 2f, -1),
				new LocalData.StageData(11, 20, 2, 14f, 2f, -1),
				new LocalData.StageData(2, 20, 4, 5f, 4f, -1),
				new LocalData.StageData(5, 20, 2, 3f, 5f, 1),
				new LocalData.StageData(6, 20, 2, 10f, 10f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 20, 30, 0f, 0.66f, -1),
				new LocalData.StageData(14, 20, 30, 0.5f, 0.66f, -1),
				new LocalData.StageData(11, 20, 2, 4f, 1f, -1),
				new LocalData.StageData(11, 20, 1, 19f, 1f, -1),
				new LocalData.StageData(12, 20, 4, 2f, 4f, -1),
				new LocalData.StageData(16, 20, 1, 22f, 0.5f, -1)
			}
		};

		/// <summary>
		/// From here the type 7 rows use PathId 3 where earlier stages used 2. The third wave puts
		/// a type 5 row on PathId 10, and each wave has one type 8 enemy.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage21 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 21, 18, 0f, 0.8f, -1),
				new LocalData.StageData(2, 21, 5, 5f, 2.5f, -1),
				new LocalData.StageData(8, 21, 1, 12f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 21, 18, 0f, 0.8f, -1),
				new LocalData.StageData(5, 21, 3, 3f, 4f, 1),
				new LocalData.StageData(8, 21, 1, 12f, 0f, -1),
				new LocalData.StageData(7, 21, 1, 0f, 10f, 3)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 21, 35, 0f, 0.66f, -1),
				new LocalData.StageData(7, 21, 2, 0f, 7f, 3),
				new LocalData.StageData(12, 21, 3, 8f, 0.5f, -1),
				new LocalData.StageData(5, 21, 2, 2f, 1f, 1),
				new LocalData.StageData(5, 21, 2, 12f, 1f, 10),
				new LocalData.StageData(8, 21, 1, 20f, 0f, -1)
			}
		};

		/// <summary>
		/// Type 5 rows use PathId 10 and 19. The third wave has 25 type 0 and 10 type 11 enemies
		/// and three type 7 on PathId 3.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage22 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 22, 15, 0f, 1f, -1),
				new LocalData.StageData(11, 22, 6, 1.5f, 2f, -1),
				new LocalData.StageData(2, 22, 5, 3f, 2.5f, -1),
				new LocalData.StageData(5, 22, 1, 5f, 4f, 19),
				new LocalData.StageData(7, 22, 1, 0f, 7f, 3)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 22, 15, 0f, 1f, -1),
				new LocalData.StageData(11, 22, 6, 2f, 2f, -1),
				new LocalData.StageData(5, 22, 2, 4f, 4f, 10),
				new LocalData.StageData(5, 22, 1, 12f, 4f, 19),
				new LocalData.StageData(7, 22, 2, 0f, 7f, 3),
				new LocalData.StageData(12, 22, 2, 10f, 2f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 22, 25, 0f, 0.8f, -1),
				new LocalData.StageData(11, 22, 10, 3f, 1.5f, -1),
				new LocalData.StageData(5, 22, 2, 7f, 1f, 10),
				new LocalData.StageData(5, 22, 2, 16f, 1f, 19),
				new LocalData.StageData(7, 22, 3, 0f, 7f, 3),
				new LocalData.StageData(12, 22, 2, 10f, 2f, -1)
			}
		};

		/// <summary>
		/// The third wave's type 7 row has Interval 0 and Count 2. EnemyType 0 and 14 rows of 20
		/// each start 0.66 apart at Interval 1.33.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage23 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 23, 25, 0f, 0.8f, -1),
				new LocalData.StageData(6, 23, 3, 5f, 2f, -1),
				new LocalData.StageData(6, 23, 3, 15f, 2f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 23, 25, 0f, 0.8f, -1),
				new LocalData.StageData(12, 23, 3, 5f, 6.5f, -1),
				new LocalData.StageData(7, 23, 2, 0f, 7f, 3),
				new LocalData.StageData(6, 23, 3, 3f, 2f, -1),
				new LocalData.StageData(6, 23, 3, 15f, 2f, -1),
				new LocalData.StageData(8, 23, 1, 21f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 23, 20, 0f, 1.33f, -1),
				new LocalData.StageData(14, 23, 20, 0.66f, 1.33f, -1),
				new LocalData.StageData(12, 23, 2, 5f, 2f, -1),
				new LocalData.StageData(12, 23, 2, 15f, 1f, -1),
				new LocalData.StageData(6, 23, 4, 3f, 1f, -1),
				new LocalData.StageData(6, 23, 4, 12f, 1f, -1),
				new LocalData.StageData(8, 23, 2, 20f, 1f, -1),
				new LocalData.StageData(7, 23, 2, 0f, 0f, 3)
			}
		};

		/// <summary>
		/// Each wave launches three EnemyType 5 rows staggered by StartDelay 1 or 0.5, sharing one
		/// Interval per wave (9, 7, then 8). The third wave puts all three on PathId 10 and adds
		/// two type 8 at StartDelay 18.5.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage24 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 24, 1, 0f, 7f, 3),
				new LocalData.StageData(5, 24, 3, 0f, 9f, 0),
				new LocalData.StageData(5, 24, 3, 1f, 9f, 0),
				new LocalData.StageData(5, 24, 3, 2f, 9f, 0),
				new LocalData.StageData(6, 24, 2, 4f, 1f, -1),
				new LocalData.StageData(6, 24, 2, 12f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 24, 1, 0f, 8f, 3),
				new LocalData.StageData(5, 24, 4, 0f, 7f, 1),
				new LocalData.StageData(5, 24, 4, 1f, 7f, 0),
				new LocalData.StageData(5, 24, 4, 2f, 7f, 1),
				new LocalData.StageData(6, 24, 2, 1f, 1f, -1),
				new LocalData.StageData(6, 24, 3, 10f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 24, 2, 0f, 7f, 3),
				new LocalData.StageData(5, 24, 4, 0f, 8f, 10),
				new LocalData.StageData(5, 24, 4, 0.5f, 8f, 10),
				new LocalData.StageData(5, 24, 4, 1f, 8f, 10),
				new LocalData.StageData(6, 24, 3, 1.5f, 1f, -1),
				new LocalData.StageData(6, 24, 4, 9.5f, 1f, -1),
				new LocalData.StageData(8, 24, 2, 18.5f, 1f, -1)
			}
		};

		/// <summary>
		/// Four waves, the last with nine rows: type 0 and type 14 rows of 30 each, 0.33 apart, and
		/// type 5 rows on PathIds 10 and 18 at StartDelay 9, 17 and 24. The second wave's type 6
		/// row carries Level 24.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage25 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 25, 15, 0f, 0.8f, -1),
				new LocalData.StageData(12, 25, 3, 3f, 4f, -1),
				new LocalData.StageData(7, 25, 1, 0f, 7f, 3),
				new LocalData.StageData(5, 25, 1, 2f, 1f, 1),
				new LocalData.StageData(5, 25, 2, 10f, 1f, 1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 25, 20, 0f, 0.8f, -1),
				new LocalData.StageData(12, 25, 3, 3f, 4f, -1),
				new LocalData.StageData(11, 25, 4, 2f, 3.5f, -1),
				new LocalData.StageData(7, 25, 2, 0f, 7f, 3),
				new LocalData.StageData(5, 25, 2, 2f, 1f, 10),
				new LocalData.StageData(5, 25, 1, 12f, 1f, 18),
				new LocalData.StageData(6, 24, 2, 13f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 25, 15, 0f, 1.2f, -1),
				new LocalData.StageData(11, 25, 5, 2f, 3f, -1),
				new LocalData.StageData(14, 25, 10, 0.5f, 1.5f, -1),
				new LocalData.StageData(7, 25, 1, 0f, 7f, 3),
				new LocalData.StageData(5, 25, 2, 2f, 1f, 1),
				new LocalData.StageData(5, 25, 2, 12f, 1f, 10),
				new LocalData.StageData(6, 25, 3, 4f, 5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 25, 30, 0f, 0.66f, -1),
				new LocalData.StageData(14, 25, 30, 0.33f, 0.66f, -1),
				new LocalData.StageData(2, 25, 6, 2f, 2f, -1),
				new LocalData.StageData(6, 25, 3, 3f, 0.5f, -1),
				new LocalData.StageData(5, 25, 3, 9f, 0.5f, 10),
				new LocalData.StageData(12, 25, 6, 15f, 2f, -1),
				new LocalData.StageData(5, 25, 2, 17f, 0.5f, 10),
				new LocalData.StageData(8, 25, 3, 20f, 0.5f, -1),
				new LocalData.StageData(5, 25, 2, 24f, 0.5f, 18)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 4 row is here, once in the third wave on PathId 9 with
		/// Interval 0. The first two waves use type 3 rows with Interval 0.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage26 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 26, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 26, 3, 0f, 0f, 0),
				new LocalData.StageData(3, 26, 4, 10f, 0f, 1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 26, 2, 0f, 7f, 3),
				new LocalData.StageData(2, 26, 7, 7f, 3f, -1),
				new LocalData.StageData(3, 26, 3, 0f, 0f, 1),
				new LocalData.StageData(3, 26, 4, 10f, 0f, 1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 26, 30, 5f, 0.66f, -1),
				new LocalData.StageData(3, 26, 3, 0f, 0.5f, 10),
				new LocalData.StageData(3, 26, 3, 8f, 0.5f, 10),
				new LocalData.StageData(3, 26, 3, 16f, 0.5f, 11),
				new LocalData.StageData(4, 26, 1, 0f, 0f, 9)
			}
		};

		/// <summary>
		/// Each wave pairs a type 0 row with a type 14 row of the same Count and timing. The third
		/// wave reaches 40 plus 40 and adds type 12, 11, 7 and two type 8 rows.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage27 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 27, 20, 0f, 1f, -1),
				new LocalData.StageData(14, 27, 20, 0f, 1f, -1),
				new LocalData.StageData(2, 27, 10, 3f, 1.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 27, 25, 1f, 0.8f, -1),
				new LocalData.StageData(14, 27, 25, 1f, 0.8f, -1),
				new LocalData.StageData(12, 27, 7, 3f, 2.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 27, 40, 0f, 0.6f, -1),
				new LocalData.StageData(14, 27, 40, 0f, 0.6f, -1),
				new LocalData.StageData(12, 27, 9, 3f, 2.5f, -1),
				new LocalData.StageData(11, 27, 5, 3f, 5f, -1),
				new LocalData.StageData(7, 27, 2, 0f, 7f, 3),
				new LocalData.StageData(8, 27, 1, 5f, 1f, -1),
				new LocalData.StageData(8, 27, 2, 15f, 1f, -1)
			}
		};

		/// <summary>
		/// Type 3 rows here use PathIds 18, 5, 10, 20 and 19. The third wave has two type 3 rows
		/// with the same StartDelay 2 and Interval 10, on PathId 10 and PathId 19.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage28 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 28, 15, 0f, 0.8f, -1),
				new LocalData.StageData(2, 28, 3, 2f, 3f, -1),
				new LocalData.StageData(7, 28, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 28, 3, 2f, 1f, 18),
				new LocalData.StageData(3, 28, 2, 10f, 1f, 5)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 28, 15, 0f, 0.8f, -1),
				new LocalData.StageData(7, 28, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 28, 3, 2f, 1f, 10),
				new LocalData.StageData(3, 28, 2, 12f, 0f, 5),
				new LocalData.StageData(3, 28, 1, 18f, 0f, 20)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 28, 15, 0f, 1.33f, -1),
				new LocalData.StageData(14, 28, 15, 0f, 1.33f, -1),
				new LocalData.StageData(12, 28, 6, 3f, 3f, -1),
				new LocalData.StageData(7, 28, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 28, 2, 2f, 10f, 10),
				new LocalData.StageData(3, 28, 2, 2f, 10f, 19),
				new LocalData.StageData(3, 28, 1, 3f, 1f, 20),
				new LocalData.StageData(3, 28, 2, 13f, 2f, 20)
			}
		};

		/// <summary>
		/// Type 5 rows come in groups of four at StartDelay 0, 0.5, 1 and 1.5 with a shared
		/// Interval. The second wave's type 6 and type 8 rows come in pairs, one StartDelay apart,
		/// at Interval 11.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage29 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 29, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 29, 18, 2f, 0.66f, -1),
				new LocalData.StageData(5, 29, 2, 0f, 6f, 1),
				new LocalData.StageData(5, 29, 2, 0.5f, 6f, 10),
				new LocalData.StageData(5, 29, 2, 1f, 6f, 1),
				new LocalData.StageData(5, 29, 2, 1.5f, 6f, 10),
				new LocalData.StageData(8, 29, 2, 2f, 6f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 29, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 29, 18, 2f, 0.66f, -1),
				new LocalData.StageData(5, 29, 2, 0f, 8f, 10),
				new LocalData.StageData(5, 29, 2, 0.5f, 8f, 10),
				new LocalData.StageData(5, 29, 2, 1f, 8f, 18),
				new LocalData.StageData(5, 29, 2, 1.5f, 8f, 18),
				new LocalData.StageData(6, 29, 1, 2f, 11f, -1),
				new LocalData.StageData(6, 29, 1, 3f, 11f, -1),
				new LocalData.StageData(8, 29, 1, 10f, 11f, -1),
				new LocalData.StageData(8, 29, 1, 11f, 11f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 29, 30, 2f, 0.5f, -1),
				new LocalData.StageData(5, 29, 2, 0f, 9f, 10),
				new LocalData.StageData(5, 29, 2, 0.5f, 9f, 10),
				new LocalData.StageData(5, 29, 2, 1f, 9f, 18),
				new LocalData.StageData(5, 29, 2, 1.5f, 9f, 10),
				new LocalData.StageData(5, 29, 2, 2f, 9f, 18),
				new LocalData.StageData(8, 29, 2, 1.5f, 15f, -1),
				new LocalData.StageData(5, 29, 2, 2f, 9f, 22),
				new LocalData.StageData(8, 29, 2, 2.5f, 15f, -1)
			}
		};

		/// <summary>
		/// Four waves. The fourth mixes type 5 rows on PathIds 10 and 18, type 3 rows with Interval
		/// 0 on PathIds 10 and 20, and one type 4 on PathId 8.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage30 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 30, 15, 3f, 0.8f, -1),
				new LocalData.StageData(2, 30, 4, 6f, 3f, -1),
				new LocalData.StageData(12, 30, 3, 10f, 2f, -1),
				new LocalData.StageData(7, 30, 1, 0f, 7f, 3),
				new LocalData.StageData(6, 30, 3, 0f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 30, 20, 3f, 0.8f, -1),
				new LocalData.StageData(2, 30, 6, 6f, 2f, -1),
				new LocalData.StageData(5, 30, 3, 0f, 1f, 10),
				new LocalData.StageData(6, 30, 2, 3f, 1f, -1),
				new LocalData.StageData(7, 30, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 30, 3, 0f, 1f, 18),
				new LocalData.StageData(3, 30, 2, 5f, 1f, 5)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 30, 20, 3f, 0.8f, -1),
				new LocalData.StageData(11, 30, 6, 5f, 2f, -1),
				new LocalData.StageData(6, 30, 4, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 80, 40, 3f, 0.25f, -1),
				new LocalData.StageData(2, 30, 12, 2f, 1.2f, -1),
				new LocalData.StageData(5, 30, 4, 5f, 0.5f, 10),
				new LocalData.StageData(3, 30, 2, 0f, 0f, 10),
				new LocalData.StageData(3, 30, 2, 2f, 0f, 20),
				new LocalData.StageData(5, 30, 4, 5f, 0.1f, 18),
				new LocalData.StageData(3, 30, 2, 10f, 0f, 20),
				new LocalData.StageData(4, 30, 1, 10f, 1f, 8)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 15 rows are here, 10 to 20 per wave at Interval 1 to
		/// 2. Each wave also has type 8 rows of Count 1 to 3.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage31 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 31, 30, 0f, 0.66f, -1),
				new LocalData.StageData(15, 31, 10, 0.5f, 2f, -1),
				new LocalData.StageData(2, 31, 6, 3f, 3f, -1),
				new LocalData.StageData(8, 31, 3, 12f, 2.8f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 31, 20, 0f, 1f, -1),
				new LocalData.StageData(15, 31, 20, 0.5f, 1f, -1),
				new LocalData.StageData(7, 31, 1, 0f, 7f, 3),
				new LocalData.StageData(12, 31, 5, 3f, 4f, -1),
				new LocalData.StageData(8, 31, 1, 12f, 0.8f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 31, 40, 0f, 0.66f, -1),
				new LocalData.StageData(15, 31, 20, 0.4f, 1.2f, -1),
				new LocalData.StageData(7, 31, 2, 0f, 7f, 3),
				new LocalData.StageData(11, 31, 4, 5f, 7f, -1),
				new LocalData.StageData(12, 31, 5, 3f, 6f, -1),
				new LocalData.StageData(8, 31, 3, 8f, 8f, -1)
			}
		};

		/// <summary>
		/// Every wave opens with a type 7 row delayed by 5 on PathId 3. The third wave splits type
		/// 2, 5 and 8 each into an early row and a row starting at 20 or 24.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage32 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 32, 2, 5f, 7f, 3),
				new LocalData.StageData(0, 32, 25, 0f, 0.8f, -1),
				new LocalData.StageData(5, 32, 3, 3f, 1f, 10),
				new LocalData.StageData(8, 32, 2, 6f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 32, 2, 5f, 7f, 3),
				new LocalData.StageData(0, 32, 25, 0f, 0.8f, -1),
				new LocalData.StageData(11, 32, 4, 2f, 4f, -1),
				new LocalData.StageData(5, 32, 3, 3f, 1f, 18),
				new LocalData.StageData(8, 32, 3, 10f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 32, 2, 5f, 7f, 3),
				new LocalData.StageData(0, 32, 25, 0f, 1.33f, -1),
				new LocalData.StageData(15, 32, 25, 0.5f, 1.33f, -1),
				new LocalData.StageData(2, 32, 5, 2f, 2f, -1),
				new LocalData.StageData(2, 32, 4, 24f, 2f, -1),
				new LocalData.StageData(5, 32, 3, 3f, 4f, 10),
				new LocalData.StageData(5, 32, 3, 20f, 1f, 18),
				new LocalData.StageData(8, 32, 2, 4f, 6f, -1),
				new LocalData.StageData(8, 32, 2, 20f, 1f, -1)
			}
		};

		/// <summary>
		/// Mostly type 5 rows at StartDelay 5, 6, 7 and 8 with Interval 12 or 9. The first wave
		/// uses PathIds 1 and 10, the second only 10, and the third adds 18 and 19.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage33 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 33, 1, 0f, 7f, 3),
				new LocalData.StageData(5, 33, 2, 0f, 1f, 1),
				new LocalData.StageData(5, 33, 2, 5f, 12f, 1),
				new LocalData.StageData(5, 33, 2, 6f, 12f, 1),
				new LocalData.StageData(5, 33, 2, 7f, 12f, 10),
				new LocalData.StageData(5, 33, 1, 8f, 12f, 10),
				new LocalData.StageData(8, 33, 1, 20f, 10f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 33, 2, 0f, 7f, 3),
				new LocalData.StageData(5, 33, 2, 0f, 1f, 10),
				new LocalData.StageData(5, 33, 2, 5f, 12f, 10),
				new LocalData.StageData(5, 33, 2, 6f, 12f, 10),
				new LocalData.StageData(5, 33, 2, 7f, 12f, 10),
				new LocalData.StageData(5, 33, 1, 8f, 12f, 10),
				new LocalData.StageData(8, 33, 1, 20f, 11f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 33, 1, 0f, 7f, 3),
				new LocalData.StageData(5, 33, 1, 0f, 9f, 1),
				new LocalData.StageData(5, 33, 3, 5f, 9f, 1),
				new LocalData.StageData(5, 33, 3, 6f, 9f, 10),
				new LocalData.StageData(5, 33, 2, 7f, 9f, 10),
				new LocalData.StageData(5, 33, 2, 8f, 9f, 18),
				new LocalData.StageData(5, 33, 1, 9f, 9f, 19),
				new LocalData.StageData(8, 33, 1, 18f, 2f, -1),
				new LocalData.StageData(8, 33, 2, 26f, 1f, -1)
			}
		};

		/// <summary>
		/// Waves open with type 6 or 8 rows at Interval 0.5, then add type 14 or 15 in batches of
		/// 25 to 30. The third wave places a further type 8 row at StartDelay 20.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage34 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(6, 34, 2, 0f, 0.5f, -1),
				new LocalData.StageData(6, 34, 3, 2f, 0.5f, -1),
				new LocalData.StageData(14, 34, 30, 2f, 0.66f, -1),
				new LocalData.StageData(2, 34, 8, 5f, 2f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(6, 34, 3, 0f, 0.5f, -1),
				new LocalData.StageData(8, 34, 2, 2f, 0.5f, -1),
				new LocalData.StageData(7, 34, 2, 0f, 7f, 3),
				new LocalData.StageData(15, 34, 25, 2f, 1f, -1),
				new LocalData.StageData(2, 34, 8, 5f, 2f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(8, 34, 2, 0f, 0.5f, -1),
				new LocalData.StageData(8, 34, 2, 2f, 0.5f, -1),
				new LocalData.StageData(8, 34, 3, 20f, 0.5f, -1),
				new LocalData.StageData(7, 34, 2, 0f, 7f, 3),
				new LocalData.StageData(14, 34, 30, 2f, 1f, -1),
				new LocalData.StageData(15, 34, 30, 2.5f, 1f, -1),
				new LocalData.StageData(12, 34, 7, 4f, 3f, -1)
			}
		};

		/// <summary>
		/// The large type 0, 14 and 15 rows of the first three waves carry Level 30 inside Stage35.
		/// The fourth wave ends with one type 16 at StartDelay 22.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage35 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 30, 30, 0f, 0.8f, -1),
				new LocalData.StageData(2, 35, 6, 2f, 3f, -1),
				new LocalData.StageData(7, 35, 2, 0f, 7f, 3),
				new LocalData.StageData(5, 35, 2, 4f, 0.5f, 10),
				new LocalData.StageData(5, 35, 2, 18f, 0.5f, 10)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 30, 30, 0f, 0.8f, -1),
				new LocalData.StageData(2, 35, 5, 2f, 3f, -1),
				new LocalData.StageData(7, 35, 2, 0f, 7f, 3),
				new LocalData.StageData(5, 35, 3, 10f, 0.5f, 10),
				new LocalData.StageData(5, 35, 2, 20f, 0.5f, 18),
				new LocalData.StageData(8, 35, 1, 22f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(15, 30, 30, 0f, 0.8f, -1),
				new LocalData.StageData(7, 35, 2, 0f, 7f, 3),
				new LocalData.StageData(5, 35, 3, 5f, 0.5f, 18),
				new LocalData.StageData(5, 35, 2, 14f, 0.5f, 18),
				new LocalData.StageData(8, 35, 2, 23f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 35, 40, 0f, 0.5f, -1),
				new LocalData.StageData(15, 35, 40, 0f, 0.5f, -1),
				new LocalData.StageData(2, 35, 7, 2f, 1.5f, -1),
				new LocalData.StageData(11, 35, 6, 5f, 1.5f, -1),
				new LocalData.StageData(12, 35, 7, 13f, 1f, -1),
				new LocalData.StageData(5, 35, 4, 10f, 0.5f, 10),
				new LocalData.StageData(16, 35, 1, 22f, 0.5f, -1)
			}
		};

		/// <summary>
		/// Only EnemyType 3 and 7 appear. The type 3 rows start a step apart with Interval 10 on
		/// PathIds such as 21, 24, 18 and 23; in the first wave two of them both start at 3, on
		/// PathIds 18 and 23.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage36 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 36, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 36, 2, 0f, 10f, 21),
				new LocalData.StageData(3, 36, 2, 1f, 10f, 21),
				new LocalData.StageData(3, 36, 2, 2f, 10f, 24),
				new LocalData.StageData(3, 36, 2, 3f, 10f, 18),
				new LocalData.StageData(3, 36, 2, 3f, 10f, 23)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 36, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 36, 2, 0f, 10f, 21),
				new LocalData.StageData(3, 36, 2, 1f, 10f, 21),
				new LocalData.StageData(3, 36, 2, 2f, 10f, 24),
				new LocalData.StageData(3, 36, 2, 3f, 10f, 19),
				new LocalData.StageData(3, 36, 2, 4f, 10f, 23)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 36, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 36, 2, 0f, 10f, 21),
				new LocalData.StageData(3, 36, 2, 0.5f, 10f, 18),
				new LocalData.StageData(3, 36, 3, 1f, 10f, 24),
				new LocalData.StageData(3, 36, 3, 5f, 10f, 25),
				new LocalData.StageData(3, 36, 3, 5.5f, 10f, 25),
				new LocalData.StageData(3, 36, 3, 6f, 10f, 23)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 9 rows are here, Count 1 or 2 at StartDelay 20, 10 or
		/// 14. The third wave lists one type 15 row twice with identical values.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage37 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 37, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 37, 20, 0f, 1f, -1),
				new LocalData.StageData(0, 37, 20, 0f, 1f, -1),
				new LocalData.StageData(2, 37, 6, 3f, 3f, -1),
				new LocalData.StageData(3, 37, 2, 5f, 2f, 22),
				new LocalData.StageData(3, 37, 1, 6f, 1f, 22),
				new LocalData.StageData(9, 37, 1, 20f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 37, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 37, 20, 0f, 1f, -1),
				new LocalData.StageData(15, 37, 20, 0f, 1f, -1),
				new LocalData.StageData(11, 37, 6, 3f, 3f, -1),
				new LocalData.StageData(3, 37, 2, 5f, 10f, 10),
				new LocalData.StageData(3, 37, 2, 6f, 10f, 10),
				new LocalData.StageData(3, 37, 2, 7f, 10f, 10),
				new LocalData.StageData(9, 37, 1, 10f, 10f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 37, 18, 0f, 1.33f, -1),
				new LocalData.StageData(15, 37, 25, 0.66f, 1.33f, -1),
				new LocalData.StageData(15, 37, 25, 0.66f, 1.33f, -1),
				new LocalData.StageData(12, 37, 6, 3f, 4f, -1),
				new LocalData.StageData(3, 37, 2, 5f, 10f, 11),
				new LocalData.StageData(3, 37, 2, 6f, 10f, 10),
				new LocalData.StageData(3, 37, 2, 7f, 10f, 19),
				new LocalData.StageData(3, 37, 2, 15f, 1f, 23),
				new LocalData.StageData(9, 37, 2, 14f, 10f, -1)
			}
		};

		/// <summary>
		/// Each wave has one type 4 with Interval 7, on PathId 9, 12 and then 13, and a type 7 row
		/// on PathId 3.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage38 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 38, 2, 0f, 7f, 3),
				new LocalData.StageData(4, 38, 1, 0f, 7f, 9),
				new LocalData.StageData(0, 38, 20, 0f, 0.8f, -1),
				new LocalData.StageData(2, 38, 4, 4f, 4f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 38, 2, 0f, 7f, 3),
				new LocalData.StageData(4, 38, 1, 0f, 7f, 12),
				new LocalData.StageData(0, 38, 20, 0f, 0.8f, -1),
				new LocalData.StageData(12, 38, 4, 4f, 4f, -1),
				new LocalData.StageData(3, 38, 2, 5f, 1f, 19)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 38, 2, 0f, 7f, 3),
				new LocalData.StageData(4, 38, 1, 0f, 7f, 13),
				new LocalData.StageData(14, 38, 35, 0f, 0.66f, -1),
				new LocalData.StageData(12, 38, 7, 3f, 3f, -1),
				new LocalData.StageData(3, 38, 2, 2f, 2f, 10),
				new LocalData.StageData(3, 38, 1, 12f, 1f, 20),
				new LocalData.StageData(3, 38, 1, 22f, 1f, 19)
			}
		};

		/// <summary>
		/// The type 15 rows carry Level 37. The third wave lists three pairs of identical type 5
		/// rows, on PathIds 24, 14 and 22, plus type 9 rows at StartDelay 0 and 17.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage39 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 39, 2, 5f, 7f, 3),
				new LocalData.StageData(15, 37, 20, 0f, 1f, -1),
				new LocalData.StageData(9, 39, 3, 0f, 1f, -1),
				new LocalData.StageData(5, 39, 2, 5f, 0.5f, 10),
				new LocalData.StageData(5, 39, 3, 13f, 0.5f, 10),
				new LocalData.StageData(5, 39, 3, 21f, 0.5f, 24)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 39, 2, 5f, 7f, 3),
				new LocalData.StageData(15, 37, 20, 0f, 1f, -1),
				new LocalData.StageData(9, 39, 3, 0f, 1f, -1),
				new LocalData.StageData(5, 39, 3, 5f, 0.5f, 18),
				new LocalData.StageData(5, 39, 4, 13f, 0.5f, 10),
				new LocalData.StageData(5, 39, 4, 21f, 0.5f, 24)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 39, 2, 5f, 7f, 3),
				new LocalData.StageData(15, 37, 20, 0f, 1.33f, -1),
				new LocalData.StageData(15, 37, 20, 0f, 1.33f, -1),
				new LocalData.StageData(9, 39, 3, 0f, 1f, -1),
				new LocalData.StageData(9, 39, 3, 17f, 8f, -1),
				new LocalData.StageData(5, 39, 2, 5f, 0.5f, 24),
				new LocalData.StageData(5, 39, 2, 5f, 0.5f, 24),
				new LocalData.StageData(5, 39, 2, 14f, 0.5f, 14),
				new LocalData.StageData(5, 39, 2, 14f, 0.5f, 14),
				new LocalData.StageData(5, 39, 3, 22f, 0.5f, 22),
				new LocalData.StageData(5, 39, 3, 22f, 0.5f, 22)
			}
		};

		/// <summary>
		/// The fourth wave has ten rows: one type 4 on PathId 15, type 5 rows on PathIds 10, 24 and
		/// 14, and type 3 rows with Interval 0 or 1 on PathIds 20, 18 and 19.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage40 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 40, 20, 0f, 0.8f, -1),
				new LocalData.StageData(2, 40, 6, 3f, 2.5f, -1),
				new LocalData.StageData(7, 40, 2, 0f, 7f, 3),
				new LocalData.StageData(6, 40, 4, 4f, 3.5f, -1),
				new LocalData.StageData(3, 40, 2, 8f, 1f, 18),
				new LocalData.StageData(3, 40, 2, 10f, 1f, 11)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 40, 20, 0f, 0.8f, -1),
				new LocalData.StageData(12, 40, 7, 3f, 2f, -1),
				new LocalData.StageData(7, 40, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 40, 3, 6f, 1f, 19),
				new LocalData.StageData(3, 40, 2, 12f, 1f, 23)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(15, 40, 20, 0f, 0.8f, -1),
				new LocalData.StageData(8, 40, 3, 2f, 4f, -1),
				new LocalData.StageData(7, 40, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 40, 3, 6f, 1f, 21),
				new LocalData.StageData(3, 40, 2, 20f, 1f, 23)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(4, 40, 1, 0f, 0.8f, 15),
				new LocalData.StageData(5, 40, 2, 1f, 0.5f, 10),
				new LocalData.StageData(5, 40, 2, 2.5f, 0.5f, 10),
				new LocalData.StageData(6, 40, 2, 4.5f, 0.5f, -1),
				new LocalData.StageData(5, 40, 3, 10f, 0.5f, 24),
				new LocalData.StageData(5, 40, 3, 12.5f, 0.5f, 14),
				new LocalData.StageData(6, 40, 3, 15f, 0.5f, -1),
				new LocalData.StageData(3, 40, 3, 0f, 0f, 20),
				new LocalData.StageData(3, 40, 3, 8f, 0f, 18),
				new LocalData.StageData(3, 40, 3, 16f, 1f, 19)
			}
		};

		/// <summary>
		/// Only EnemyType 2 and 13 appear, and these are the stage tables' first type 13 rows. The
		/// type 2 Count runs 22, 20, 35 and the type 13 Count 1, 3, 5.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage41 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(2, 41, 22, 0f, 1f, -1),
				new LocalData.StageData(13, 41, 1, 15f, 5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(2, 41, 20, 0f, 1f, -1),
				new LocalData.StageData(13, 41, 3, 5f, 5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(2, 41, 35, 0f, 0.5f, -1),
				new LocalData.StageData(13, 41, 5, 4f, 4f, -1)
			}
		};

		/// <summary>
		/// Type 5 rows use PathIds 24, 26 and 19, and each wave has type 9 rows late in the wave,
		/// at StartDelay 18 or 13.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage42 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 42, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 42, 13, 0f, 1.33f, -1),
				new LocalData.StageData(15, 42, 13, 0.66f, 1.33f, -1),
				new LocalData.StageData(11, 42, 6, 2f, 3f, -1),
				new LocalData.StageData(5, 42, 3, 3f, 5f, 24),
				new LocalData.StageData(9, 42, 1, 18f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 42, 2, 0f, 7f, 3),
				new LocalData.StageData(14, 42, 15, 0f, 1.33f, -1),
				new LocalData.StageData(15, 42, 15, 0.66f, 1.33f, -1),
				new LocalData.StageData(11, 42, 8, 2f, 2.5f, -1),
				new LocalData.StageData(5, 42, 3, 4f, 5f, 26),
				new LocalData.StageData(9, 42, 1, 18f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 42, 2, 0f, 7f, 3),
				new LocalData.StageData(14, 42, 25, 0f, 1f, -1),
				new LocalData.StageData(15, 42, 25, 0.5f, 1f, -1),
				new LocalData.StageData(11, 42, 12, 2f, 2f, -1),
				new LocalData.StageData(5, 42, 3, 2f, 1f, 26),
				new LocalData.StageData(5, 42, 2, 15f, 1f, 19),
				new LocalData.StageData(9, 42, 2, 13f, 8f, -1)
			}
		};

		/// <summary>
		/// The type 14 rows carry Level 42. Type 5 rows mostly use PathId 16, with 14, 27 and 28 on
		/// the later rows.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage43 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 42, 25, 0f, 0.5f, -1),
				new LocalData.StageData(5, 43, 4, 0f, 0.5f, 16),
				new LocalData.StageData(5, 43, 4, 8f, 0.5f, 16),
				new LocalData.StageData(5, 43, 4, 16f, 0.5f, 16)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 42, 25, 0f, 0.5f, -1),
				new LocalData.StageData(5, 43, 4, 0f, 0.5f, 16),
				new LocalData.StageData(5, 43, 4, 8f, 0.5f, 16),
				new LocalData.StageData(5, 43, 2, 16f, 7f, 16),
				new LocalData.StageData(5, 43, 2, 16.5f, 7f, 16),
				new LocalData.StageData(5, 43, 2, 17f, 7f, 14)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 42, 20, 0f, 0.66f, -1),
				new LocalData.StageData(14, 42, 20, 0f, 0.66f, -1),
				new LocalData.StageData(5, 43, 5, 0f, 0.5f, 16),
				new LocalData.StageData(5, 43, 5, 7f, 0.5f, 16),
				new LocalData.StageData(5, 43, 2, 14f, 6f, 14),
				new LocalData.StageData(5, 43, 2, 14.5f, 6f, 16),
				new LocalData.StageData(5, 43, 2, 15f, 6f, 16),
				new LocalData.StageData(5, 43, 2, 15.5f, 6f, 27),
				new LocalData.StageData(5, 43, 2, 21.5f, 6f, 28)
			}
		};

		/// <summary>
		/// Every wave has type 9 rows starting at StartDelay 0, and later waves add more at 9, 10
		/// and 20. In the first wave the type 14 row has Interval 0.33 against 1.33 for the type 0
		/// row.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage44 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 44, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 44, 15, 2f, 1.33f, -1),
				new LocalData.StageData(14, 44, 15, 2.66f, 0.33f, -1),
				new LocalData.StageData(9, 44, 2, 0f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 44, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 44, 15, 2f, 1.33f, -1),
				new LocalData.StageData(15, 44, 15, 2.66f, 1.33f, -1),
				new LocalData.StageData(13, 44, 3, 3f, 8f, -1),
				new LocalData.StageData(9, 44, 2, 0f, 1f, -1),
				new LocalData.StageData(9, 44, 2, 9f, 1f, -1),
				new LocalData.StageData(5, 44, 3, 16f, 1f, 26)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 44, 2, 0f, 7f, 3),
				new LocalData.StageData(14, 44, 25, 2f, 0.5f, -1),
				new LocalData.StageData(15, 44, 25, 2.5f, 0.5f, -1),
				new LocalData.StageData(13, 44, 5, 4f, 5f, -1),
				new LocalData.StageData(9, 44, 2, 0f, 1f, -1),
				new LocalData.StageData(9, 44, 2, 10f, 1f, -1),
				new LocalData.StageData(9, 44, 1, 20f, 1f, -1),
				new LocalData.StageData(5, 44, 3, 8f, 8f, 19)
			}
		};

		/// <summary>
		/// The fourth wave runs 50 type 14 and 50 type 15 at Interval 0.5, with 20 type 13 and
		/// eight type 5 on PathId 26.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage45 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 45, 30, 0f, 0.66f, -1),
				new LocalData.StageData(7, 45, 2, 0f, 7f, 3),
				new LocalData.StageData(13, 45, 6, 3f, 3f, -1),
				new LocalData.StageData(9, 45, 2, 6f, 4f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 45, 30, 0f, 0.66f, -1),
				new LocalData.StageData(7, 45, 2, 0f, 7f, 3),
				new LocalData.StageData(13, 45, 7, 3f, 3f, -1),
				new LocalData.StageData(9, 45, 3, 6f, 4f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 45, 30, 0f, 0.66f, -1),
				new LocalData.StageData(7, 45, 2, 0f, 7f, 3),
				new LocalData.StageData(13, 45, 7, 3f, 3f, -1),
				new LocalData.StageData(9, 45, 2, 4f, 2f, -1),
				new LocalData.StageData(9, 45, 2, 18f, 2f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 45, 50, 0f, 0.5f, -1),
				new LocalData.StageData(15, 45, 50, 0f, 0.5f, -1),
				new LocalData.StageData(13, 45, 20, 0f, 1f, -1),
				new LocalData.StageData(5, 45, 8, 5f, 2f, 26),
				new LocalData.StageData(9, 45, 4, 8f, 3f, -1)
			}
		};

		/// <summary>
		/// The stage tables' first EnemyType 10 rows are here. Every row of the third wave carries
		/// Level 48, and its type 3 rows use PathIds 30, 32 and 33.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage46 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 46, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 46, 30, 0f, 0.66f, -1),
				new LocalData.StageData(13, 46, 4, 3f, 4f, -1),
				new LocalData.StageData(3, 46, 1, 5f, 2f, 24),
				new LocalData.StageData(3, 46, 1, 6f, 1f, 26),
				new LocalData.StageData(10, 46, 1, 20f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 46, 2, 0f, 7f, 3),
				new LocalData.StageData(14, 46, 30, 0f, 0.66f, -1),
				new LocalData.StageData(13, 46, 6, 3f, 4f, -1),
				new LocalData.StageData(3, 46, 2, 5f, 10f, 24),
				new LocalData.StageData(3, 46, 2, 6f, 10f, 32),
				new LocalData.StageData(10, 46, 1, 16f, 5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 48, 30, 0f, 1f, -1),
				new LocalData.StageData(15, 48, 30, 0.5f, 1f, -1),
				new LocalData.StageData(12, 48, 10, 2f, 3f, -1),
				new LocalData.StageData(3, 48, 2, 5f, 10f, 30),
				new LocalData.StageData(3, 48, 2, 6f, 10f, 32),
				new LocalData.StageData(3, 48, 2, 7f, 10f, 30),
				new LocalData.StageData(3, 48, 1, 18f, 10f, 33),
				new LocalData.StageData(10, 48, 2, 10f, 8f, -1)
			}
		};

		/// <summary>
		/// Type 3 rows come in groups staggered 0.5 apart with Interval 9 or 7. The third wave adds
		/// a final type 3 pair on PathId 37 at StartDelay 15.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage47 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 47, 2, 0f, 7f, 3),
				new LocalData.StageData(15, 47, 35, 0f, 0.5f, -1),
				new LocalData.StageData(3, 47, 3, 0f, 9f, 22),
				new LocalData.StageData(3, 47, 3, 0.5f, 9f, 22),
				new LocalData.StageData(3, 47, 3, 1f, 9f, 23)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 47, 2, 0f, 7f, 3),
				new LocalData.StageData(15, 47, 35, 0f, 0.5f, -1),
				new LocalData.StageData(3, 47, 3, 0f, 9f, 25),
				new LocalData.StageData(3, 47, 3, 0.5f, 9f, 23),
				new LocalData.StageData(3, 47, 3, 1f, 9f, 25),
				new LocalData.StageData(3, 47, 3, 1.5f, 9f, 22)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 47, 2, 0f, 7f, 3),
				new LocalData.StageData(15, 47, 25, 0f, 0.66f, -1),
				new LocalData.StageData(15, 47, 25, 0f, 0.66f, -1),
				new LocalData.StageData(3, 47, 3, 0f, 7f, 21),
				new LocalData.StageData(3, 47, 3, 0.5f, 7f, 31),
				new LocalData.StageData(3, 47, 3, 1f, 7f, 25),
				new LocalData.StageData(3, 47, 3, 1.5f, 7f, 30),
				new LocalData.StageData(3, 47, 2, 15f, 0.5f, 37)
			}
		};

		/// <summary>
		/// Each wave has one type 4, on PathId 13, 13 and 15, and the third wave's type 14 row
		/// reaches Count 55.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage48 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 48, 2, 0f, 7f, 3),
				new LocalData.StageData(4, 48, 1, 0f, 7f, 13),
				new LocalData.StageData(14, 48, 30, 0f, 0.66f, -1),
				new LocalData.StageData(13, 48, 5, 3f, 3f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 48, 2, 0f, 7f, 3),
				new LocalData.StageData(4, 48, 1, 0f, 7f, 13),
				new LocalData.StageData(14, 48, 30, 0f, 0.66f, -1),
				new LocalData.StageData(13, 48, 5, 3f, 3f, -1),
				new LocalData.StageData(3, 48, 2, 5f, 1f, 30)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 48, 2, 0f, 7f, 3),
				new LocalData.StageData(4, 48, 1, 0f, 7f, 15),
				new LocalData.StageData(14, 48, 55, 0f, 0.5f, -1),
				new LocalData.StageData(13, 48, 10, 2f, 2f, -1),
				new LocalData.StageData(3, 48, 2, 4f, 1f, 30),
				new LocalData.StageData(3, 48, 2, 14f, 10f, 32)
			}
		};

		/// <summary>
		/// Only EnemyType 6, 8 and 10 appear. The type 10 Count is 3, 3 and 4 at Interval 7.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage49 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(6, 49, 15, 0f, 1.5f, -1),
				new LocalData.StageData(10, 49, 3, 5f, 7f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(6, 49, 12, 0f, 2f, -1),
				new LocalData.StageData(8, 49, 6, 2f, 3f, -1),
				new LocalData.StageData(10, 49, 3, 6f, 7f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(6, 49, 20, 0f, 1.5f, -1),
				new LocalData.StageData(8, 49, 8, 2f, 3.5f, -1),
				new LocalData.StageData(10, 49, 4, 6f, 7f, -1)
			}
		};

		/// <summary>
		/// Four waves. The fourth pairs 50 type 14 and 50 type 15 at Interval 0.4, with type 15
		/// starting 0.2 later, and ends with one type 16 at StartDelay 22.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage50 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 50, 25, 0f, 0.66f, -1),
				new LocalData.StageData(7, 50, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 50, 2, 3f, 1f, 30),
				new LocalData.StageData(3, 50, 2, 13f, 1f, 23)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 50, 25, 0f, 0.66f, -1),
				new LocalData.StageData(13, 50, 5, 2f, 4f, -1),
				new LocalData.StageData(7, 50, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 50, 3, 6f, 1f, 25),
				new LocalData.StageData(3, 50, 2, 15f, 1f, 23),
				new LocalData.StageData(3, 50, 1, 20f, 1f, 37)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 50, 15, 0f, 0.66f, -1),
				new LocalData.StageData(15, 50, 15, 0.66f, 1.33f, -1),
				new LocalData.StageData(5, 50, 2, 2f, 2f, 19),
				new LocalData.StageData(7, 50, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 50, 3, 6f, 1f, 30),
				new LocalData.StageData(3, 50, 2, 14f, 1f, 33),
				new LocalData.StageData(3, 50, 1, 22f, 1f, 37)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 50, 50, 0f, 0.4f, -1),
				new LocalData.StageData(15, 50, 50, 0.2f, 0.4f, -1),
				new LocalData.StageData(3, 50, 3, 0f, 0.5f, 22),
				new LocalData.StageData(3, 50, 3, 3f, 0.5f, 22),
				new LocalData.StageData(3, 50, 3, 15f, 0.5f, 30),
				new LocalData.StageData(3, 50, 3, 18f, 0.5f, 30),
				new LocalData.StageData(16, 50, 1, 22f, 10f, -1)
			}
		};

		/// <summary>
		/// The fourth wave's type 14 and 15 rows have Count 80 at Interval 0.25; only a type 0 row
		/// in Stage56 matches that count.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage51 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 51, 25, 0f, 0.8f, -1),
				new LocalData.StageData(0, 51, 25, 0f, 0.8f, -1),
				new LocalData.StageData(2, 51, 6, 3f, 3.5f, -1),
				new LocalData.StageData(11, 51, 3, 3f, 6f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 51, 2, 0f, 7f, 3),
				new LocalData.StageData(0, 51, 25, 0f, 0.8f, -1),
				new LocalData.StageData(14, 51, 25, 0f, 0.8f, -1),
				new LocalData.StageData(12, 51, 5, 3f, 4f, -1),
				new LocalData.StageData(11, 51, 5, 3f, 4f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 51, 2, 0f, 7f, 3),
				new LocalData.StageData(14, 51, 30, 0f, 0.8f, -1),
				new LocalData.StageData(15, 51, 30, 0f, 0.8f, -1),
				new LocalData.StageData(13, 51, 6, 3f, 3f, -1),
				new LocalData.StageData(11, 51, 5, 3f, 4f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 51, 80, 0f, 0.25f, -1),
				new LocalData.StageData(15, 51, 80, 0.5f, 0.25f, -1),
				new LocalData.StageData(12, 51, 10, 1f, 2f, -1),
				new LocalData.StageData(13, 51, 10, 1.5f, 2f, -1),
				new LocalData.StageData(11, 51, 10, 2f, 2f, -1)
			}
		};

		/// <summary>
		/// Every wave builds on EnemyType 6 rows of 10 to 20 at Interval 1.5 or 2. Type 9 appears
		/// in the middle waves, and the fourth wave ends with one type 10 at StartDelay 10.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage52 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 52, 2, 0f, 7f, 3),
				new LocalData.StageData(6, 52, 12, 0f, 2f, -1),
				new LocalData.StageData(8, 52, 2, 8f, 9f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 52, 2, 0f, 7f, 3),
				new LocalData.StageData(6, 52, 10, 0f, 2f, -1),
				new LocalData.StageData(5, 52, 4, 4f, 4f, 10),
				new LocalData.StageData(8, 52, 3, 6f, 7f, -1),
				new LocalData.StageData(9, 52, 1, 15f, 8f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 52, 2, 0f, 7f, 3),
				new LocalData.StageData(6, 52, 12, 0f, 2f, -1),
				new LocalData.StageData(5, 52, 3, 3f, 0.5f, 10),
				new LocalData.StageData(5, 52, 3, 15f, 0.5f, 18),
				new LocalData.StageData(8, 52, 4, 5f, 5f, -1),
				new LocalData.StageData(9, 52, 2, 12f, 10f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(6, 52, 20, 0f, 1.5f, -1),
				new LocalData.StageData(5, 52, 2, 5f, 0.5f, 19),
				new LocalData.StageData(5, 52, 2, 15f, 0.5f, 19),
				new LocalData.StageData(5, 52, 2, 25f, 0.5f, 19),
				new LocalData.StageData(8, 52, 10, 3f, 2.5f, -1),
				new LocalData.StageData(10, 52, 1, 10f, 10f, -1)
			}
		};

		/// <summary>
		/// The type 9 and 10 rows here use Interval 0.1, and the fourth wave ends with one type 16.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage53 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 53, 30, 2f, 0.66f, -1),
				new LocalData.StageData(9, 53, 2, 0f, 0.1f, -1),
				new LocalData.StageData(9, 53, 3, 10f, 0.1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 53, 15, 2f, 1.33f, -1),
				new LocalData.StageData(14, 53, 15, 2.66f, 1.33f, -1),
				new LocalData.StageData(12, 53, 5, 6f, 3f, -1),
				new LocalData.StageData(9, 53, 3, 0f, 0.1f, -1),
				new LocalData.StageData(10, 53, 3, 10f, 0.1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 53, 2, 3f, 7f, 3),
				new LocalData.StageData(0, 53, 20, 2f, 1f, -1),
				new LocalData.StageData(14, 53, 20, 2.5f, 1f, -1),
				new LocalData.StageData(12, 53, 5, 6f, 3f, -1),
				new LocalData.StageData(9, 53, 3, 0f, 0.1f, -1),
				new LocalData.StageData(9, 53, 2, 10f, 0.1f, -1),
				new LocalData.StageData(10, 53, 2, 18f, 0.1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 53, 1, 3f, 7f, 3),
				new LocalData.StageData(14, 53, 40, 0f, 0.66f, -1),
				new LocalData.StageData(14, 53, 40, 0f, 0.66f, -1),
				new LocalData.StageData(12, 53, 6, 1f, 3f, -1),
				new LocalData.StageData(13, 53, 6, 2f, 3f, -1),
				new LocalData.StageData(16, 53, 1, 20f, 0.5f, -1)
			}
		};

		/// <summary>
		/// Only EnemyType 2, 13 and 5 appear. Type 5 rows use PathId 14, and 28 on the last row;
		/// some have Interval 0.1.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage54 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(2, 54, 20, 0f, 1f, -1),
				new LocalData.StageData(13, 54, 4, 3f, 5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(2, 54, 20, 0f, 1f, -1),
				new LocalData.StageData(5, 54, 3, 8f, 0.1f, 14),
				new LocalData.StageData(13, 54, 5, 3f, 4f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(2, 54, 25, 0f, 0.66f, -1),
				new LocalData.StageData(13, 54, 5, 3f, 4f, -1),
				new LocalData.StageData(5, 54, 3, 5f, 0.1f, 14),
				new LocalData.StageData(5, 54, 3, 15f, 0.1f, 14)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(2, 54, 30, 0f, 0.66f, -1),
				new LocalData.StageData(2, 54, 30, 0f, 0.66f, -1),
				new LocalData.StageData(5, 54, 4, 5f, 5f, 14),
				new LocalData.StageData(5, 54, 4, 5.5f, 5f, 14),
				new LocalData.StageData(5, 54, 4, 6f, 5f, 28)
			}
		};

		/// <summary>
		/// Every wave opens with type 5 rows 1 or 0.5 apart, mostly on PathId 16 with 14 or 27 on
		/// one row. Later waves add type 8 or 9 rows at StartDelay 5 and beyond.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage55 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, 55, 3, 0f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 1f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 2f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 3f, 10f, 14)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, 55, 3, 0f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 1f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 2f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 3f, 10f, 14),
				new LocalData.StageData(8, 55, 4, 5f, 5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, 55, 3, 0f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 1f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 2f, 10f, 16),
				new LocalData.StageData(5, 55, 3, 3f, 10f, 27),
				new LocalData.StageData(9, 55, 4, 5f, 5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, 55, 4, 0f, 8f, 16),
				new LocalData.StageData(5, 55, 4, 0.5f, 8f, 16),
				new LocalData.StageData(5, 55, 4, 1f, 8f, 16),
				new LocalData.StageData(5, 55, 4, 1.5f, 8f, 27),
				new LocalData.StageData(5, 55, 2, 2f, 8f, 16),
				new LocalData.StageData(9, 55, 2, 16f, 8f, -1),
				new LocalData.StageData(9, 55, 2, 17f, 8f, -1),
				new LocalData.StageData(9, 55, 1, 22f, 1f, -1)
			}
		};

		/// <summary>
		/// The fourth wave has 80 type 0 at Interval 0.25, type 9 and 10 rows at Interval 0.1, and
		/// seven type 5 on PathId 18.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage56 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 56, 20, 0f, 0.66f, -1),
				new LocalData.StageData(7, 56, 2, 0f, 7f, 3),
				new LocalData.StageData(2, 56, 6, 2f, 3f, -1),
				new LocalData.StageData(9, 56, 1, 13f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 56, 25, 0f, 0.66f, -1),
				new LocalData.StageData(2, 56, 6, 2f, 3f, -1),
				new LocalData.StageData(7, 56, 2, 0f, 7f, 3),
				new LocalData.StageData(5, 56, 3, 9f, 3f, 10),
				new LocalData.StageData(9, 56, 2, 16f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 56, 30, 0f, 0.66f, -1),
				new LocalData.StageData(12, 56, 5, 2f, 3f, -1),
				new LocalData.StageData(7, 56, 2, 0f, 7f, 3),
				new LocalData.StageData(5, 56, 4, 9f, 3f, 18),
				new LocalData.StageData(9, 56, 3, 15f, 7f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, 56, 80, 0f, 0.25f, -1),
				new LocalData.StageData(12, 56, 10, 2f, 2f, -1),
				new LocalData.StageData(7, 56, 1, 0f, 7f, 3),
				new LocalData.StageData(5, 56, 7, 3f, 2f, 18),
				new LocalData.StageData(9, 56, 3, 9f, 0.1f, -1),
				new LocalData.StageData(10, 56, 3, 16f, 0.1f, -1)
			}
		};

		/// <summary>
		/// Only EnemyType 3 and 7 appear. In the second and third waves every type 3 row has
		/// StartDelay 0 and some PathIds repeat, so two rows can start together on the same PathId.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage57 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 57, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 10),
				new LocalData.StageData(3, 57, 2, 0.5f, 10f, 10),
				new LocalData.StageData(3, 57, 2, 1f, 10f, 10),
				new LocalData.StageData(3, 57, 2, 1.5f, 10f, 22)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 57, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 10),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 10),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 16),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 19),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 22)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 57, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 16),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 16),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 19),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 19),
				new LocalData.StageData(3, 57, 2, 0f, 10f, 22)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 57, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 57, 3, 0f, 10f, 27),
				new LocalData.StageData(3, 57, 3, 0.5f, 10f, 16),
				new LocalData.StageData(3, 57, 3, 1f, 10f, 16),
				new LocalData.StageData(3, 57, 3, 1.5f, 10f, 16),
				new LocalData.StageData(3, 57, 3, 2f, 10f, 16),
				new LocalData.StageData(3, 57, 3, 2.5f, 10f, 32),
				new LocalData.StageData(3, 57, 3, 3f, 10f, 32)
			}
		};

		/// <summary>
		/// Every wave opens with one type 4 with Interval 0, on PathIds 12, 13, 15 and 17 in turn.
		/// The fourth wave's type 3 row at StartDelay 13.1 uses PathId 6 with Interval 5.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage58 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(4, 58, 1, 0f, 0f, 12),
				new LocalData.StageData(7, 58, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 58, 2, 3f, 10f, 10),
				new LocalData.StageData(3, 58, 2, 4f, 10f, 10)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(4, 58, 1, 0f, 0f, 13),
				new LocalData.StageData(7, 58, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 58, 2, 3f, 10f, 26),
				new LocalData.StageData(3, 58, 2, 4f, 10f, 26)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(4, 58, 1, 0f, 0f, 15),
				new LocalData.StageData(7, 58, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 58, 2, 3f, 10f, 22),
				new LocalData.StageData(3, 58, 2, 4f, 10f, 29)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(4, 58, 1, 0f, 0f, 17),
				new LocalData.StageData(2, 58, 25, 6f, 0.5f, -1),
				new LocalData.StageData(7, 58, 1, 0f, 7f, 3),
				new LocalData.StageData(3, 58, 2, 3f, 10f, 22),
				new LocalData.StageData(3, 58, 2, 3.5f, 10f, 22),
				new LocalData.StageData(3, 58, 2, 4f, 10f, 30),
				new LocalData.StageData(3, 58, 2, 13f, 10f, 30),
				new LocalData.StageData(3, 58, 2, 13.1f, 5f, 6),
				new LocalData.StageData(3, 58, 2, 14f, 10f, 37)
			}
		};

		/// <summary>
		/// The first wave is a single type 16 row with Interval 0. Each later wave ends with
		/// another type 16, at StartDelay 18, 20 and 26, and the fourth wave has type 12 and 13
		/// rows carrying Level 53.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage59 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(16, 59, 1, 0f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 59, 2, 0f, 7f, 3),
				new LocalData.StageData(14, 59, 30, 0f, 0.5f, -1),
				new LocalData.StageData(13, 59, 2, 3f, 0.5f, -1),
				new LocalData.StageData(13, 59, 2, 12f, 0.5f, -1),
				new LocalData.StageData(16, 59, 1, 18f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(7, 59, 2, 0f, 7f, 3),
				new LocalData.StageData(15, 59, 30, 0f, 0.5f, -1),
				new LocalData.StageData(11, 59, 2, 4f, 0.5f, -1),
				new LocalData.StageData(11, 59, 2, 10f, 0.5f, -1),
				new LocalData.StageData(11, 59, 2, 15f, 0.5f, -1),
				new LocalData.StageData(16, 59, 1, 20f, 0f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 59, 30, 0f, 0.66f, -1),
				new LocalData.StageData(15, 59, 30, 0f, 0.66f, -1),
				new LocalData.StageData(11, 59, 2, 15f, 0.5f, -1),
				new LocalData.StageData(12, 53, 6, 1f, 4f, -1),
				new LocalData.StageData(13, 53, 6, 2f, 4f, -1),
				new LocalData.StageData(16, 59, 1, 26f, 0f, -1)
			}
		};

		/// <summary>
		/// The fourth wave has ten rows: one type 4 on PathId 17, 50 type 13 and 50 type 14 at
		/// Interval 0.4, type 5 rows on PathId 16, and type 3 rows on PathIds 27 and 28.
		/// </summary>
		public static readonly LocalData.StageData[][] Stage60 = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 60, 25, 0f, 0.66f, -1),
				new LocalData.StageData(12, 60, 5, 4f, 3f, -1),
				new LocalData.StageData(7, 60, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 60, 2, 3f, 1f, 21),
				new LocalData.StageData(3, 60, 2, 13f, 1f, 23)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, 60, 25, 0f, 0.66f, -1),
				new LocalData.StageData(13, 60, 6, 2f, 3f, -1),
				new LocalData.StageData(7, 60, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 60, 2, 3f, 1f, 21),
				new LocalData.StageData(3, 60, 3, 13f, 1f, 23)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(15, 60, 30, 0f, 0.66f, -1),
				new LocalData.StageData(5, 60, 4, 2f, 5f, 16),
				new LocalData.StageData(9, 60, 2, 4f, 8f, -1),
				new LocalData.StageData(7, 60, 2, 0f, 7f, 3),
				new LocalData.StageData(3, 60, 3, 3f, 1f, 22),
				new LocalData.StageData(3, 60, 2, 13f, 1f, 30)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(4, 60, 1, 0f, 0.8f, 17),
				new LocalData.StageData(13, 60, 50, 0f, 0.4f, -1),
				new LocalData.StageData(14, 60, 50, 0.2f, 0.4f, -1),
				new LocalData.StageData(5, 60, 3, 5f, 7f, 16),
				new LocalData.StageData(5, 60, 3, 5.5f, 7f, 16),
				new LocalData.StageData(5, 60, 3, 6f, 7f, 16),
				new LocalData.StageData(9, 60, 2, 9f, 1f, -1),
				new LocalData.StageData(10, 60, 2, 21f, 1f, -1),
				new LocalData.StageData(3, 60, 3, 2f, 0.5f, 27),
				new LocalData.StageData(3, 60, 3, 8f, 0.5f, 28)
			}
		};

		/// <summary>
		/// Every row has Level -1, where the StageN tables give a stage number. The waves are
		/// short, one or two rows each, and include EnemyType 1, which no StageN table uses. Type 3
		/// and 5 rows carry PathIds such as 0, 1, 4, 6, 10, 16 and 24; the other types use -1.
		/// </summary>
		public static readonly LocalData.StageData[][] RandomWaves = new LocalData.StageData[][]
		{
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, -1, 5, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, -1, 5, 0f, 0.5f, -1),
				new LocalData.StageData(2, -1, 1, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(1, -1, 6, 4f, 1.2f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(1, -1, 8, 3f, 1f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, -1, 1, 0f, 0.5f, 1),
				new LocalData.StageData(0, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(6, -1, 1, 0f, 1.5f, -1),
				new LocalData.StageData(0, -1, 4, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(9, -1, 1, 0f, 0.5f, -1),
				new LocalData.StageData(0, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(9, -1, 2, 0f, 2f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, -1, 10, 0f, 12f, 1),
				new LocalData.StageData(3, -1, 10, 2f, 14f, 1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, -1, 10, 0f, 12f, 1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, -1, 4, 0f, 2.5f, -1),
				new LocalData.StageData(2, -1, 2, 0f, 2.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, -1, 1, 0f, 0.5f, 10),
				new LocalData.StageData(0, -1, 3, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, -1, 10, 0f, 12f, 10)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, -1, 10, 0f, 12f, 4),
				new LocalData.StageData(3, -1, 10, 2f, 12f, 4)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(2, -1, 6, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, -1, 10, 0f, 12f, 0),
				new LocalData.StageData(3, -1, 10, 2f, 12f, 6)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, -1, 12, 0f, 0.2f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(3, -1, 10, 0f, 12f, 6),
				new LocalData.StageData(3, -1, 10, 2f, 12f, 6)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, -1, 5, 0f, 0.5f, -1),
				new LocalData.StageData(12, -1, 1, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(0, -1, 5, 0f, 0.5f, -1),
				new LocalData.StageData(11, -1, 1, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(8, -1, 1, 0f, 1.5f, -1),
				new LocalData.StageData(0, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, -1, 6, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(12, -1, 2, 0f, 1f, -1),
				new LocalData.StageData(0, -1, 4, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(9, -1, 1, 0f, 1.5f, -1),
				new LocalData.StageData(0, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(15, -1, 6, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, -1, 1, 0f, 0.5f, 24),
				new LocalData.StageData(0, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(13, -1, 1, 0f, 0.5f, -1),
				new LocalData.StageData(0, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(12, -1, 6, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(13, -1, 6, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(9, -1, 1, 0f, 1.5f, -1),
				new LocalData.StageData(15, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(13, -1, 2, 0f, 1.5f, -1),
				new LocalData.StageData(15, -1, 4, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(14, -1, 5, 0f, 0.5f, -1),
				new LocalData.StageData(11, -1, 1, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, -1, 1, 0f, 0.5f, 19),
				new LocalData.StageData(0, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, -1, 1, 0f, 0.5f, 16),
				new LocalData.StageData(0, -1, 3, 0.5f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, -1, 1, 0f, 0.5f, 26),
				new LocalData.StageData(0, -1, 3, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(5, -1, 1, 0f, 0.5f, 18),
				new LocalData.StageData(0, -1, 3, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(11, -1, 1, 1f, 0.5f, -1),
				new LocalData.StageData(15, -1, 5, 0f, 0.5f, -1)
			},
			new LocalData.StageData[]
			{
				new LocalData.StageData(10, -1, 1, 0f, 1.5f, -1),
				new LocalData.StageData(15, -1, 3, 0.5f, 0.5f, -1)
			}
		};

		/// <summary>
		/// Four rows. Type runs 1 to 4 and RewardId 0 to 3, in step with the index. Target is 5,
		/// 1800, 20 and 1. NameEn and all three description strings are empty on every row.
		/// </summary>
		public static readonly LocalData.ActivityData[] Activities = new LocalData.ActivityData[]
		{
			new LocalData.ActivityData("当天通过关卡", "當天通過關卡", string.Empty, 1, 5, 0, string.Empty, string.Empty, string.Empty),
			new LocalData.ActivityData("游戏时间", "遊戲時間", string.Empty, 2, 1800, 1, string.Empty, string.Empty, string.Empty),
			new LocalData.ActivityData("通过关卡", "通過關卡", string.Empty, 3, 20, 2, string.Empty, string.Empty, string.Empty),
			new LocalData.ActivityData("购买VIP赠送", "購買VIP贈送", string.Empty, 4, 1, 3, string.Empty, string.Empty, string.Empty)
		};

		/// <summary>
		/// Fifty-seven rows in contiguous groups, Group 1 to 8, with Order counting up from 1
		/// inside each group. On every row with Order above 1, PrerequisiteId equals the row's own
		/// index minus one. Order 1 rows hold -1, except row 42, the first of Group 5, which holds
		/// 3. For example, row 16 is Group 2 Order 2 and has PrerequisiteId 15, the row just before
		/// it.
		/// </summary>
		public static readonly LocalData.AchievementData[] Achievements = new LocalData.AchievementData[]
		{
			new LocalData.AchievementData("新兵初阵", "新兵初陣", "First Battle of Rookies", -1, 1, 1, 8, 0f, 1, 1000, 1, 1, "完成教学关", "完成教學關", "Complete tutorial"),
			new LocalData.AchievementData("旗开得胜", "旗開得勝", "First Victory", 0, 1, 1, -1, 5f, 1, 3000, 1, 2, "完成第5关", "完成第5關", "Complete level  5"),
			new LocalData.AchievementData("小有功绩", "小有功績", "Small Achievement", 1, 1, 1, -1, 10f, 1, 5000, 1, 3, "完成第10关", "完成第10關", "Complete level  10"),
			new LocalData.AchievementData("坚守阵地", "堅守陣地", "Hold Your Ground", 2, 1, 1, -1, 20f, 1, 10000, 1, 4, "完成第20关", "完成第20關", "Complete level  20"),
			new LocalData.AchievementData("克敌制胜", "克敵制勝", "Gain Mastery over the Enemy", 3, 1, 1, -1, 30f, 1, 12000, 1, 5, "完成第30关", "完成第30關", "Complete level  30"),
			new LocalData.AchievementData("一夫当关", "一夫當關", "Guard the Pass Alone", 4, 1, 1, -1, 40f, 1, 15000, 1, 6, "完成第40关", "完成第40關", "Complete level  40"),
			new LocalData.AchievementData("全面防御", "全面防禦", "Full Defense", 5, 1, 1, -1, 50f, 1, 20000, 1, 7, "完成第50关", "完成第50關", "Complete level  50"),
			new LocalData.AchievementData("兵临城下", "兵臨城下", "Besieged", 6, 1, 1, -1, 60f, 1, 30000, 1, 8, "完成第60关", "完成第60關", "Complete level  60"),
			new LocalData.AchievementData("枪林弹雨", "槍林彈雨", "Amidst Gunfire", 7, 1, 1, -1, 70f, 1, 40000, 1, 9, "完成第70关", "完成第70關", "Complete level  70"),
			new LocalData.AchievementData("碧血黄沙", "碧血黃沙", "Blood and Sand", 8, 1, 1, -1, 80f, 1, 50000, 1, 10, "完成第80关", "完成第80關", "Complete level  80"),
			new LocalData.AchievementData("坚壁清野", "堅壁清野", "Strengthen the Defense Works and Clear the Fields", 9, 1, 1, -1, 90f, 1, 60000, 1, 11, "完成第90关", "完成第90關", "Complete level  90"),
			new LocalData.AchievementData("百战雄狮", "百戰雄獅", "Triumphant Army", 10, 1, 1, -1, 100f, 1, 80000, 1, 12, "完成第100关", "完成第100關", "Complete level  100"),
			new LocalData.AchievementData("风暴战鹰", "風暴戰鷹", "Hurricane Fighting Hawk", 11, 1, 1, -1, 120f, 1, 100000, 1, 13, "完成第120关", "完成第120關", "Complete level  120"),
			new LocalData.AchievementData("卫国英雄", "衛國英雄", "Hero of Patriotic War", 12, 1, 1, -1, 150f, 1, 150000, 1, 14, "完成第150关", "完成第150關", "Complete level  150"),
			new LocalData.AchievementData("拯救世界", "拯救世界", "Save the World", 13, 1, 1, -1, 200f, 1, 300000, 1, 15, "完成第200关", "完成第200關", "Complete level  200"),
			new LocalData.AchievementData("炮筒准备", "炮筒準備", "Prepare the Bazooka", -1, 3, 2, -1, 1f, 1, 5000, 2, 1, "购买1次炮弹", "購買1次炮彈", "Buy shells once"),
			new LocalData.AchievementData("保险在握", "保險在握", "Victory Secured", 15, 3, 3, -1, 1f, 2, 10, 2, 2, "购买1次轰炸", "購買1次轟炸", "Buy Bombs once"),
			new LocalData.AchievementData("有备无患", "有備無患", "Prepared for Victory", 16, 3, 4, -1, 3f, 1, 10000, 2, 3, "购买3次医疗包", "購買3次醫療包", "Buy medikit 3 times"),
			new LocalData.AchievementData("弹药充足", "彈藥充足", "Abundant Ammunition", 17, 3, 2, -1, 50f, 4, 2, 2, 4, "购买30次炮弹", "購買30次炮彈", "Buy shells 30 times"),
			new LocalData.AchievementData("军火大亨", "軍火大亨", "Military Bigwig", 18, 3, 3, -1, 10f, 2, 75, 2, 5, "购买10次轰炸", "購買10次轟炸", "Buy Bombs 10 times"),
			new LocalData.AchievementData("医疗仓库", "醫療倉庫", "Medical Supplies Warehouse", -1, 3, 4, -1, 20f, 3, 6, 2, 6, "购买20次医疗包", "購買20次醫療包", "Buy medikit  20 times "),
			new LocalData.AchievementData("挥金如土", "揮金如土", "Spendthrift", 20, 7, 5, -1, 2E+06f, 1, 300000, 2, 7, "消费2000000个金条", "消費2000000個金條", "Consume  2,000,000 gold bars"),
			new LocalData.AchievementData("威力升级", "威力升級", "Power Upgraded", -1, 4, 6, -1, 2f, 1, 5000, 3, 1, "任意枪械威力升至2级", "任意槍械威力升至2級", "Upgrade the power of any weapon to lv. 2"),
			new LocalData.AchievementData("弹匣升级", "彈匣升級", "Magazine Upgraded", 22, 4, 7, -1, 4f, 3, 1, 3, 2, "任意枪械弹匣升至4级", "任意槍械彈匣升至4級", "Upgrade the magazine of any weapon to lv. 4"),
			new LocalData.AchievementData("射速升级", "射速升級", "Rate of Fire Upgraded", 23, 4, 8, -1, 6f, 4, 2, 3, 3, "任意枪械射速升至6级", "任意槍械射速升至6級", "Upgrade the rate of fire of any weapon to lv. 6"),
			new LocalData.AchievementData("上弹升级", "上彈升級", "Reloading Upgraded", 24, 4, 9, -1, 9f, 2, 30, 3, 4, "任意枪械上弹时间升至9级", "任意槍械上彈時間升至9級", "Upgrade the reloading time of any weapon to lv. 9"),
			new LocalData.AchievementData("威力满载", "威力滿載", "Power at Full", 25, 4, 6, -1, 11f, 3, 3, 3, 5, "任意枪械威力升至11级", "任意槍械威力升至11級", "Upgrade the power of any weapon to lv. 11"),
			new LocalData.AchievementData("射速满载", "射速滿載", "Rate of Fire at Full", 26, 4, 8, -1, 13f, 1, 50000, 3, 6, "任意枪械射速升至13级", "任意槍械射速升至13級", "Upgrade the rate of fire of any weapon to lv. 13"),
			new LocalData.AchievementData("弹匣满载", "彈匣滿載", "Magazine at Full", 27, 4, 7, -1, 16f, 4, 6, 3, 7, "任意枪械弹匣升至16级", "任意槍械彈匣升至16級", "Upgrade the magazine of any weapon to lv. 16"),
			new LocalData.AchievementData("上弹满载", "上彈滿載", "Reloading at Full", 28, 4, 9, -1, 19f, 1, 100000, 3, 8, "任意枪械上弹时间升至19级", "任意槍械上彈時間升至19級", "Upgrade the reloading time of any weapon to lv. 19"),
			new LocalData.AchievementData("极限威力", "極限威力", "Ultimate Power", 29, 4, 6, -1, 21f, 1, 125000, 3, 9, "任意枪械威力升满", "任意槍械威力升滿", "Upgrade the power of any weapon to the max level"),
			new LocalData.AchievementData("究极武器", "究極武器", "Ultimate Weapon", 30, 4, 10, -1, 21f, 1, 300000, 3, 10, "任意枪械所有四项属性升满", "任意槍械所有四項屬性升滿", "Upgrade the four attributes of any weapon to the max level"),
			new LocalData.AchievementData("击杀破百", "擊殺破百", "Massacre over 100 Enemies", -1, 5, 11, -1, 100f, 1, 3000, 4, 1, "消灭100个敌人单位", "消滅100個敵人單位", "Destroy 100 enemy units"),
			new LocalData.AchievementData("穿甲射手", "穿甲射手", "Armor-piercing Shooter", 32, 5, 12, -1, 20f, 1, 5000, 4, 2, "消灭20辆装甲运兵车", "消滅20輛裝甲運兵車", "Destroy 20 Troop Crawlers"),
			new LocalData.AchievementData("坦克猎人", "坦克獵人", "Tank Hunter", 33, 5, 13, -1, 20f, 1, 10000, 4, 3, "消灭20辆坦克", "消滅20輛坦克", "Destroy 20  Tanks"),
			new LocalData.AchievementData("伞兵梦魇", "傘兵夢魘", "Nightmare for Paratroopers", 34, 5, 14, -1, 100f, 1, 20000, 4, 4, "消灭100个伞兵", "消滅100個傘兵", "Destroy 100 Paratroops"),
			new LocalData.AchievementData("击坠王", "擊墜王", "King of Paratrooper Shooters", 35, 5, 15, -1, 30f, 1, 30000, 4, 5, "消灭30架飞机", "消滅30架飛機", "Destroy 30 Planes"),
			new LocalData.AchievementData("杀人机器", "殺人機器", "Killing Machine", 36, 5, 11, -1, 5000f, 1, 50000, 4, 6, "消灭5000个敌人单位", "消滅5000個敵人單位", "Destroy 5000 enemy units"),
			new LocalData.AchievementData("滩头死神", "灘頭死神", "God of Death at Beachhead", 37, 5, 16, -1, 50f, 1, 80000, 4, 7, "消灭50艘登陆艇", "消滅50艘登陸艇", "Destroy 50  Landing Crafts"),
			new LocalData.AchievementData("装甲杀手", "裝甲殺手", "Armor Killer", 38, 5, 17, -1, 500f, 1, 100000, 4, 8, "消灭500个机械单位", "消滅500個機械單位", "Destroy 500 Mechanical Units"),
			new LocalData.AchievementData("海上霸主", "海上霸主", "Marine Overlord", 39, 5, 18, -1, 40f, 1, 150000, 4, 9, "消灭40艘巡洋舰", "消滅40艘巡洋艦", "Destroy 40 Cruisers"),
			new LocalData.AchievementData("铁血军神", "鐵血軍神", "Mars of Iron and Blood", 40, 5, 11, -1, 50000f, 1, 300000, 4, 10, "消灭50000个敌人单位", "消滅50000個敵人單位", "Destroy 50000 Enemy Units"),
			new LocalData.AchievementData("高效射击", "高效射擊", "Super Shooting", 3, 1, 19, 8, 0.5f, 1, 10000, 5, 1, "通过任意关卡且命中率达到50%", "通過任意關卡且命中率達到50%", "Complete any level with 50% accuracy"),
			new LocalData.AchievementData("猎鸟达人", "獵鳥達人", "Birds-Hunter", 42, 10, 20, 3, 0f, 1, 20000, 5, 2, "通过任意关卡且击破所有的飞机", "通過任意關卡且擊破所有的飛機", "Complete any level and defeat all planes"),
			new LocalData.AchievementData("打气球", "打氣球", "Shoot the Balloon", 43, 10, 21, 3, 0f, 1, 20000, 5, 3, "通过任意关卡且消灭所有伞兵", "通過任意關卡且消滅所有傘兵", "Complete any level and defeat all paratroops"),
			new LocalData.AchievementData("烧烤罐头", "燒烤罐頭", "Barbecue Can", 44, 11, 22, 3, 0f, 1, 50000, 5, 4, "通过任意关卡且击破所有的运兵车", "通過任意關卡且擊破所有的運兵車", "Complete any level and defeat all troop crawlers"),
			new LocalData.AchievementData("不许上岸", "不許上岸", "Keep Off Shore", 45, 12, 23, 3, 0f, 1, 50000, 5, 5, "通过任意关卡且所有的登陆艇在靠岸前就予以击破", "通過任意關卡且所有的登陸艇在靠岸前就予以擊破", "Complete any level and defeat all landing crafts before they reach the shore"),
			new LocalData.AchievementData("禁止靠近", "禁止靠近", "No Nearing", 46, 1, 24, 3, 0f, 1, 100000, 5, 6, "通过任意关卡且不让任何敌人靠近防线", "通過任意關卡且不讓任何敵人靠近防線", "Complete any level and stop any enemy from getting close to the line of defense"),
			new LocalData.AchievementData("未尝败绩", "未嘗敗績", "Undefeated", -1, 1, 25, -1, 20f, 1, 10000, 6, 1, "以全胜战绩连续通过20关", "以全勝戰績連續通過20關", "Complete 20  levels continuously undefeated"),
			new LocalData.AchievementData("历战全胜", "曆戰全勝", "Born to Win", 48, 1, 25, -1, 50f, 1, 100000, 6, 2, "以全胜战绩连续通过50关", "以全勝戰績連續通過50關", "Complete 50 levels continuously undefeated"),
			new LocalData.AchievementData("虎胆神威", "虎膽神威", "Die Hard", 49, 9, 25, -1, 50f, 1, 300000, 6, 3, "在没有使用道具的前提下，以全胜战绩连续通过50关", "在沒有使用道具的前提下，以全勝戰績連續通過50關", "Complete 50 levels continuously undefeated without using any items"),
			new LocalData.AchievementData("理财有方", "理財有方", "Good Money Manager", -1, 6, 26, -1, 100000f, 1, 10000, 7, 1, "积攒100000个金条", "積攢100000個金條", "Gather 100,000 gold bars"),
			new LocalData.AchievementData("富甲天下", "富甲天下", "The Richest of the World", 51, 6, 26, -1, 1000000f, 1, 100000, 7, 2, "积攒1000000个金条", "積攢1000000個金條", "Gather 1,000,000 gold bars"),
			new LocalData.AchievementData("侥幸取胜", "僥倖取勝", "Victory by Luck", -1, 1, 27, 9, 0.1f, 1, 10000, 8, 1, "任意关卡中，在血量剩余10%以下的前提下通关", "任意關卡中，在血量剩餘10%以下的前提下通關", "Complete any level with HP less than 10%"),
			new LocalData.AchievementData("狂轰滥炸", "狂轟濫炸", "Mad Bombardment", 53, 8, 28, 8, 30f, 3, 2, 8, 2, "任意关卡中用掉30发炮弹", "任意關卡中用掉30發炮彈", "Use 30 shells in any level"),
			new LocalData.AchievementData("战况惨烈", "戰況慘烈", "Hot Engagement", 54, 8, 29, 8, 3f, 1, 40000, 8, 3, "任意关卡中用掉3个血包。注意：必须红血后使用才有效", "任意關卡中用掉3個血包。注意：必須紅血後使用才有效", "Use 3 HP bags in any level. Notes: Use it only when HP bar turns red"),
			new LocalData.AchievementData("百折不挠", "百折不撓", "Incredible Perseverance", 55, 1, 30, 8, 2f, 4, 6, 8, 4, "在任意关卡中连续尝试至少三次才获得胜利。注意：退出不算", "在任意關卡中連續嘗試至少三次才獲得勝利。注意：退出不算", "Attempt at least 3 times in any level to win. Notes: Quitting doesn't count")
		};

		/// <summary>
		/// One row of Heroes. Every field is public and writable, and reading a HeroData out of the
		/// array copies all of its fields, the string fields by reference.
		/// </summary>
		public struct HeroData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// Holds the same number as the row's position in Heroes: 0, 1 and 2.
			/// </summary>
			public int Id;

			public int Star;

			public int MaxHp;

			public int Defense;

			public int Cost;

			/// <summary>
			/// 0 to 2 in Heroes, inside the index range of Weapons.
			/// </summary>
			public int WeaponId;

			public int CostType;

			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// Copies each argument into the field of the same name. Seven ints sit together from
			/// id to costType, so a literal that swaps two of them, say maxHp and defense, still
			/// compiles and stores 30 as MaxHp. Argument position is the only thing that ties a
			/// table value to its field.
			/// </summary>
			public HeroData(string name, string nameTw, string nameEn, int id, int star, int maxHp, int defense, int cost, int weaponId, int costType, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Id = id;
				this.Star = star;
				this.MaxHp = maxHp;
				this.Defense = defense;
				this.Cost = cost;
				this.WeaponId = weaponId;
				this.CostType = costType;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}

		/// <summary>
		/// One row of Weapons, with twenty-one public fields. It is a struct, so edits to a copy do
		/// not reach the table.
		/// </summary>
		public struct WeaponData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// 1, 2 or 3 in Weapons.
			/// </summary>
			public int Type;

			public int Level;

			public int CostType;

			public int Cost;

			public float Damage;

			public float FireInterval;

			public float Range;

			public float SplashRadius;

			public float SplashAngle;

			public int ClipSize;

			public float ReloadTime;

			public int BulletsPerShot;

			public int Piercing;

			public float Spread;

			public float Speed;

			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// Assigns in parameter order. damage, fireInterval, range, splashRadius and
			/// splashAngle are five floats in a row, and spread and speed two more, so a float
			/// placed in the wrong slot among them compiles without complaint.
			/// </summary>
			public WeaponData(string name, string nameTw, string nameEn, int type, int level, int costType, int cost, float damage, float fireInterval, float range, float splashRadius, float splashAngle, int clipSize, float reloadTime, int bulletsPerShot, int piercing, float spread, float speed, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Type = type;
				this.Level = level;
				this.CostType = costType;
				this.Cost = cost;
				this.Damage = damage;
				this.FireInterval = fireInterval;
				this.Range = range;
				this.SplashRadius = splashRadius;
				this.SplashAngle = splashAngle;
				this.ClipSize = clipSize;
				this.ReloadTime = reloadTime;
				this.BulletsPerShot = bulletsPerShot;
				this.Piercing = piercing;
				this.Spread = spread;
				this.Speed = speed;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}

		/// <summary>
		/// One row of Skills. The existing note on Skills covers how the description placeholders
		/// are filled.
		/// </summary>
		public struct SkillData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			public int Type;

			public int MaxLevel;

			/// <summary>
			/// 0 on every Skills row, as is MaxValue.
			/// </summary>
			public float MinValue;

			public float MaxValue;

			public int IconId;

			public int Category;

			/// <summary>
			/// Paired with ValuePerLevel: 0.05 and 0.05 for the gold row, 0.04 and 0.04 for damage
			/// reduction, 1 and 0.15 for Splattering. MaxLevel is 3 on every row.
			/// </summary>
			public float BaseValue;

			public float ValuePerLevel;

			/// <summary>
			/// 3000, 3000 and 5000 in Skills, with CostPerLevel 1000, 1500 and 4000.
			/// </summary>
			public int BaseCost;

			public int CostPerLevel;

			public int CostType;

			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// Seventeen positional arguments. iconId and category follow the two float bounds, so
			/// in a Skills row the 17, 15 or 18 after the two 0f values is IconId and the 4 after
			/// it is Category.
			/// </summary>
			public SkillData(string name, string nameTw, string nameEn, int type, int maxLevel, float minValue, float maxValue, int iconId, int category, float baseValue, float valuePerLevel, int baseCost, int costPerLevel, int costType, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Type = type;
				this.MaxLevel = maxLevel;
				this.MinValue = minValue;
				this.MaxValue = maxValue;
				this.IconId = iconId;
				this.Category = category;
				this.BaseValue = baseValue;
				this.ValuePerLevel = valuePerLevel;
				this.BaseCost = baseCost;
				this.CostPerLevel = costPerLevel;
				this.CostType = costType;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}

		/// <summary>
		/// The row type for all six per-level weapon tables, not only GatlingLevels: ShotgunLevels,
		/// BazookaLevels and the rest use it too. Each stat is followed by the int cost column that
		/// goes with it.
		/// </summary>
		public struct GatlingData
		{
			/// <summary>
			/// Equals the array index in five tables, and the index plus one in GrenadeLevels.
			/// </summary>
			public int Level;

			public int Damage;

			public int DamageCost;

			public float FireInterval;

			public int FireIntervalCost;

			public int ClipSize;

			public int ClipSizeCost;

			public float ReloadTime;

			public int ReloadTimeCost;

			public float Range;

			public int RangeCost;

			public float Radius;

			public int RadiusCost;

			/// <summary>
			/// Nonzero only on the Level 0 rows of the two bazooka tables, where it is 6, and on
			/// every GrenadeLevels row, where it is 1.
			/// </summary>
			public int Count;

			public int CountCost;

			/// <summary>
			/// Fifteen arguments: Level first, then value and cost alternating. An int argument
			/// converts implicitly to a float parameter, so an int that slips into a float slot
			/// compiles. An f-suffixed literal landing in an int slot, such as 0.153f, does not
			/// compile.
			/// </summary>
			public GatlingData(int level, int damage, int damageCost, float fireInterval, int fireIntervalCost, int clipSize, int clipSizeCost, float reloadTime, int reloadTimeCost, float range, int rangeCost, float radius, int radiusCost, int count, int countCost)
			{
				this.Level = level;
				this.Damage = damage;
				this.DamageCost = damageCost;
				this.FireInterval = fireInterval;
				this.FireIntervalCost = fireIntervalCost;
				this.ClipSize = clipSize;
				this.ClipSizeCost = clipSizeCost;
				this.ReloadTime = reloadTime;
				this.ReloadTimeCost = reloadTimeCost;
				this.Range = range;
				this.RangeCost = rangeCost;
				this.Radius = radius;
				this.RadiusCost = radiusCost;
				this.Count = count;
				this.CountCost = countCost;
			}
		}

		/// <summary>
		/// One row of Enemies. The three ints and nine floats must be read by position, since the
		/// table gives no field names.
		/// </summary>
		public struct EnemyData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// 1 or 2 in Enemies.
			/// </summary>
			public int Type;

			/// <summary>
			/// -1 on every row of Enemies.
			/// </summary>
			public int Model;

			public int Hp;

			/// <summary>
			/// Paired with Hp; values run from 2 (with Hp 4) to 635 (with Hp 2600).
			/// </summary>
			public int HpGrowth;

			public float Attack;

			public float AttackRange;

			public float AttackInterval;

			public float MoveSpeed;

			public float AttackGrowth;

			public float Accuracy;

			/// <summary>
			/// 0 on most rows; 4 or 5 on the rows that set it.
			/// </summary>
			public float Armor;

			public int Gold;

			public int Score;

			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// Nine floats run from attack to armor, followed by the ints gold and score. An int
			/// literal such as 60 in a float slot compiles, which is how Accuracy 60 is written in
			/// the table.
			/// </summary>
			public EnemyData(string name, string nameTw, string nameEn, int type, int model, int hp, int hpGrowth, float attack, float attackRange, float attackInterval, float moveSpeed, float attackGrowth, float accuracy, float armor, int gold, int score, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Type = type;
				this.Model = model;
				this.Hp = hp;
				this.HpGrowth = hpGrowth;
				this.Attack = attack;
				this.AttackRange = attackRange;
				this.AttackInterval = attackInterval;
				this.MoveSpeed = moveSpeed;
				this.AttackGrowth = attackGrowth;
				this.Accuracy = accuracy;
				this.Armor = armor;
				this.Gold = gold;
				this.Score = score;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}

		/// <summary>
		/// One row of Buffs, used both for the seven unpriced rows and for the leveled families.
		/// </summary>
		public struct BuffData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// 0 on the first seven rows and 1200 on every leveled row; GoldPrice is 0 and 7200 on
			/// the same rows.
			/// </summary>
			public int DiamondPrice;

			public int GoldPrice;

			public int IconId;

			public int TriggerType;

			/// <summary>
			/// -1 on rows that do not set it. In the families it holds counts such as 20 or
			/// fractions such as 0.04 or 0.3, depending on the family.
			/// </summary>
			public float TriggerValue;

			/// <summary>
			/// -1 on every row except the First Aid family, which has 1.
			/// </summary>
			public int UsesPerStage;

			public int Category;

			public int EffectType;

			/// <summary>
			/// Signed: -0.5 and -1 on two of the first seven rows, up to 9999 on the Lethal Strike
			/// family.
			/// </summary>
			public float EffectValue;

			/// <summary>
			/// 30, 10, 0 or -1 in Buffs.
			/// </summary>
			public int Duration;

			/// <summary>
			/// 1 on every row except the Violent Counterattack family, which has 0.2.
			/// </summary>
			public float Probability;

			/// <summary>
			/// The texts repeat the row's numbers as literal text and also quote the next level's
			/// value, so changing a TriggerValue or EffectValue means editing this row's text and
			/// the text of the row one level below. The bracketed tags inside are ordinary
			/// characters of the string and are kept as written.
			/// </summary>
			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// Seventeen positional arguments: prices, icon, trigger, uses, category, effect and
			/// duration, then probability before the three texts. Int literals such as -1 or 0
			/// convert into the float slots without complaint.
			/// </summary>
			public BuffData(string name, string nameTw, string nameEn, int diamondPrice, int goldPrice, int iconId, int triggerType, float triggerValue, int usesPerStage, int category, int effectType, float effectValue, int duration, float probability, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.DiamondPrice = diamondPrice;
				this.GoldPrice = goldPrice;
				this.IconId = iconId;
				this.TriggerType = triggerType;
				this.TriggerValue = triggerValue;
				this.UsesPerStage = usesPerStage;
				this.Category = category;
				this.EffectType = effectType;
				this.EffectValue = effectValue;
				this.Duration = duration;
				this.Probability = probability;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}

		/// <summary>
		/// One row of Beauties: three names, four image numbers and three profile texts.
		/// </summary>
		public struct BeautyData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// With Image2 to Image4, four consecutive numbers per row, from 7 up to 22 across the
			/// table.
			/// </summary>
			public int Image1;

			public int Image2;

			public int Image3;

			public int Image4;

			public string Profile;

			public string ProfileTw;

			public string ProfileEn;

			/// <summary>
			/// Takes the four image ints between the names and the profiles, in order.
			/// </summary>
			public BeautyData(string name, string nameTw, string nameEn, int image1, int image2, int image3, int image4, string profile, string profileTw, string profileEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Image1 = image1;
				this.Image2 = image2;
				this.Image3 = image3;
				this.Image4 = image4;
				this.Profile = profile;
				this.ProfileTw = profileTw;
				this.ProfileEn = profileEn;
			}
		}

		/// <summary>
		/// One row of Items. The same type holds pickups, shop packs and gift rows, told apart only
		/// by which columns are set.
		/// </summary>
		public struct ItemData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// From 0 to 300 in Items; the gift rows at 21 to 30 use 5, 10 and 15.
			/// </summary>
			public float Value;

			public float DropRate;

			public int GoldPrice;

			public int DiamondPrice;

			/// <summary>
			/// True on eight rows, each of which also has a PackageId of 0 or more.
			/// </summary>
			public bool OnSale;

			/// <summary>
			/// 1 on most rows and 0 on the gift rows 21 to 30.
			/// </summary>
			public float Discount;

			/// <summary>
			/// -1 when no package is tied to the row; otherwise the index of the same-named row in
			/// Packages, from 0 to 13.
			/// </summary>
			public int PackageId;

			/// <summary>
			/// Filled only with simplified text; there is no Tw or En counterpart.
			/// </summary>
			public string Remark;

			/// <summary>
			/// For pack rows these texts restate the contents as prose, and the numbers a pack
			/// actually carries live in Packages, so changing one side does not update the other.
			/// </summary>
			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// remark comes between packageId and the three descriptions, so every Items row ends
			/// with four strings and the first of them is Remark.
			/// </summary>
			public ItemData(string name, string nameTw, string nameEn, float value, float dropRate, int goldPrice, int diamondPrice, bool onSale, float discount, int packageId, string remark, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Value = value;
				this.DropRate = dropRate;
				this.GoldPrice = goldPrice;
				this.DiamondPrice = diamondPrice;
				this.OnSale = onSale;
				this.Discount = discount;
				this.PackageId = packageId;
				this.Remark = remark;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}

		/// <summary>
		/// One row of Packages: gold, diamonds and three item slots, each an id and a count.
		/// </summary>
		public struct PackageData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// Up to 120000 in Packages; 0 on the rows that hand out only items or diamonds.
			/// </summary>
			public int Gold;

			public int Diamonds;

			/// <summary>
			/// An Items index (2, 3 or 4 here), or -1 with ItemCount1 0 for an empty slot; the same
			/// holds for slots 2 and 3.
			/// </summary>
			public int ItemId1;

			public int ItemCount1;

			public int ItemId2;

			public int ItemCount2;

			public int ItemId3;

			public int ItemCount3;

			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// Takes the slots in pairs, id then count, so a package literal reads as gold,
			/// diamonds, id1, count1, id2, count2, id3, count3.
			/// </summary>
			public PackageData(string name, string nameTw, string nameEn, int gold, int diamonds, int itemId1, int itemCount1, int itemId2, int itemCount2, int itemId3, int itemCount3, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Gold = gold;
				this.Diamonds = diamonds;
				this.ItemId1 = itemId1;
				this.ItemCount1 = itemCount1;
				this.ItemId2 = itemId2;
				this.ItemCount2 = itemCount2;
				this.ItemId3 = itemId3;
				this.ItemCount3 = itemCount3;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}

		/// <summary>
		/// One row of ToneCoins.
		/// </summary>
		public struct ToneCoinData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// The count that the description strings also state as text.
			/// </summary>
			public int Amount;

			/// <summary>
			/// A float, so a price like 0.99 is the nearest binary value, not an exact decimal.
			/// </summary>
			public float Price;

			/// <summary>
			/// Unlike the other row types, the three description strings come before the numbers
			/// here, then amount and price last.
			/// </summary>
			public ToneCoinData(string name, string nameTw, string nameEn, string description, string descriptionTw, string descriptionEn, int amount, float price)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
				this.Amount = amount;
				this.Price = price;
			}
		}

		/// <summary>
		/// One row of StageInfos: four ints, with Id and Level equal to the row index in the table.
		/// </summary>
		public struct StageinfoData
		{
			public int Id;

			public int Level;

			public int Scene;

			/// <summary>
			/// Starts at 0 for Id 0 and reaches 40490 at Id 99.
			/// </summary>
			public int Reward;

			/// <summary>
			/// Copies the four ints in order: id, level, scene, reward.
			/// </summary>
			public StageinfoData(int id, int level, int scene, int reward)
			{
				this.Id = id;
				this.Level = level;
				this.Scene = scene;
				this.Reward = reward;
			}
		}

		/// <summary>
		/// One spawn row: a wave is an array of these and a stage is an array of waves.
		/// default(StageData) is all zeros, which reads as EnemyType 0 and PathId 0, not -1.
		/// </summary>
		public struct StageData
		{
			/// <summary>
			/// 0 to 17 across the stage and wave tables, matching the index range of Enemies.
			/// </summary>
			public int EnemyType;

			/// <summary>
			/// Usually the stage number, sometimes a different one (13 inside Stage14, 42 inside
			/// Stage43), and -1 on every RandomWaves row.
			/// </summary>
			public int Level;

			/// <summary>
			/// 1 to 80 across the tables.
			/// </summary>
			public int Count;

			/// <summary>
			/// 0 to 26 across the tables. Offsets such as 0.5 separate otherwise similar rows
			/// within a wave.
			/// </summary>
			public float StartDelay;

			/// <summary>
			/// 0 to 15 across the tables; values as small as 0.05 and 0.1 also occur.
			/// </summary>
			public float Interval;

			/// <summary>
			/// -1, or from 0 to 37; the nonnegative values sit on rows of EnemyType 3, 4, 5 and 7.
			/// </summary>
			public int PathId;

			/// <summary>
			/// The three ints come first and the two floats next, so an int passed for startDelay
			/// or interval compiles, while a float passed for pathId does not.
			/// </summary>
			public StageData(int enemyType, int level, int count, float startDelay, float interval, int pathId)
			{
				this.EnemyType = enemyType;
				this.Level = level;
				this.Count = count;
				this.StartDelay = startDelay;
				this.Interval = interval;
				this.PathId = pathId;
			}
		}

		/// <summary>
		/// One row of Activities.
		/// </summary>
		public struct ActivityData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// 1 to 4 in Activities, one value per row.
			/// </summary>
			public int Type;

			public int Target;

			public int RewardId;

			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// Copies the names, three ints and descriptions in order; the descriptions are empty
			/// on every row.
			/// </summary>
			public ActivityData(string name, string nameTw, string nameEn, int type, int target, int rewardId, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.Type = type;
				this.Target = target;
				this.RewardId = rewardId;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}

		/// <summary>
		/// One row of Achievements.
		/// </summary>
		public struct AchievementData
		{
			public string Name;

			public string NameTw;

			public string NameEn;

			/// <summary>
			/// -1, or the index of another Achievements row: the row just before it, except row 42,
			/// which names row 3.
			/// </summary>
			public int PrerequisiteId;

			public int ConditionType;

			public int StatType;

			/// <summary>
			/// -1, 3, 8 or 9 in Achievements.
			/// </summary>
			public int CheckTime;

			/// <summary>
			/// A float even for counts. 2E+06f is exactly 2,000,000, fractions such as 0.5 and 0.1
			/// appear on the rate rows, and five rows of Group 5 hold 0.
			/// </summary>
			public float Target;

			/// <summary>
			/// 1 to 4 in Achievements, paired with RewardAmount values from 1 to 300000.
			/// </summary>
			public int RewardType;

			public int RewardAmount;

			/// <summary>
			/// 1 to 8; the rows of each group are contiguous in the table.
			/// </summary>
			public int Group;

			/// <summary>
			/// Counts up from 1 inside each Group.
			/// </summary>
			public int Order;

			public string Description;

			public string DescriptionTw;

			public string DescriptionEn;

			/// <summary>
			/// Fifteen arguments: three names, five ints, the float target, four ints, then the
			/// three descriptions. The int literal rows pass through unchanged, and the target
			/// alone converts to float.
			/// </summary>
			public AchievementData(string name, string nameTw, string nameEn, int prerequisiteId, int conditionType, int statType, int checkTime, float target, int rewardType, int rewardAmount, int group, int order, string description, string descriptionTw, string descriptionEn)
			{
				this.Name = name;
				this.NameTw = nameTw;
				this.NameEn = nameEn;
				this.PrerequisiteId = prerequisiteId;
				this.ConditionType = conditionType;
				this.StatType = statType;
				this.CheckTime = checkTime;
				this.Target = target;
				this.RewardType = rewardType;
				this.RewardAmount = rewardAmount;
				this.Group = group;
				this.Order = order;
				this.Description = description;
				this.DescriptionTw = descriptionTw;
				this.DescriptionEn = descriptionEn;
			}
		}
	}
}
