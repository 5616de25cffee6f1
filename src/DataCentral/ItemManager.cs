/*
 * Keeps the player's diamonds, gold, shells, bombs, medkits, heroes, shop list and recharge list,
 * and reads and writes them in the save buffer. Public request methods check their input first.
 * They either call back at once with resultid and failed, or pass a JsonObject to Visitor.request.
 * The On* handlers take the same keys, check again, change state and reply with a Response
 * message. Outside the constructor, Load and Reset, every counter write goes through a capped
 * setter that pushes ItemQtyChanged, and gains and spends also fire AfterGainItem or
 * AfterConsumeItem. Load and Save must walk one byte layout in the same order for each version.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using SimpleJson;

namespace DataCentral
{
	class ItemManager : IItemVisitor, ISavable
	{
		/// <summary>
		/// Upper limits applied by ChangeItemQty. Save stores shells as a short and bombs and
		/// medkits as single bytes, and these caps keep the values within those widths.
		/// </summary>
		public static readonly int MAX_TONECOIN = 9999999;
		public static readonly int MAX_MONEY = 9999999;
		public static readonly int MAX_SHELL = 999;
		public static readonly int MAX_BOMB = 99;
		public static readonly int MAX_MEDKIT = 99;

        public static readonly int changeTime = 10;

		/// <summary>
		/// Gives access to the collect statistics and to the Save and Load calls used by the
		/// reward, exchange-code and DeviceID code.
		/// </summary>
		private EventProtocol protocol;

		/// <summary>
		/// Backing stores of the five counters. Outside Load, Reset and the constructor they are
		/// written through the properties, so the cap and the change push always apply.
		/// </summary>
		private ValueModel _COINS = new ValueModel();
		private ValueModel _MONEYS = new ValueModel();
		private ValueModel _SHELLS = new ValueModel();
		private ValueModel _BOMBS = new ValueModel();
		private ValueModel _MEDKITS = new ValueModel();
        /// <summary>
        /// 登录天数
        /// </summary>

		public byte LoginDays { get; set; }
		/// <summary>
		/// Saved as the first length-prefixed ASCII string of the save block.
		/// </summary>
		private string _guims;
		private HeroItem[] _Heroes;
		private ShopItemModel[] _ShopItems;
		private RechargeItemModel[] _RechargeItems;
		private int _VIP;
		private int _RedDiamondsPAs;
		private int _BlueDiamondsPAs;
		private bool _FirstTime;
		private bool _isUnlockLevel;
		private bool _bIsUnlockHero;



		private string _LastRatingVersion;
		private string _LastFacebookOperInfo;
		private byte _RateTime;
		private byte _NoticeTime;
		private byte _NoticeNumber;
		private bool _bFirstRecharge;
		private string _LastFacebookAccessToken;
		private string _sreceipt;

		private byte _DeviceType;
		private int _LastFacebookShareStage;
		private string _appleProKey;
		private bool _bHaveGetExchange_3_2;

		/// <summary>
		/// Index into _Heroes. Its setter does no range check; only the select paths test the range
		/// and the lock state.
		/// </summary>
		private int _selectedHeroID;
		private int _currentStage;
		/// <summary>
		/// Builds the fixed set of three heroes, a shop entry for every on-sale LocalData.Items row
		/// and a recharge entry for every LocalData.ToneCoins row. Only diamonds get a starting
		/// amount here; gold, shells, bombs and medkits stay at the ValueModel default until Reset
		/// or Load runs.
		/// </summary>
		public ItemManager(EventProtocol protocol)
		{
			this.protocol = protocol;



			_Heroes = new HeroItem[3];
			_Heroes[0] = new HeroItem(0, 0, 3, 0);
			_Heroes[1] = new HeroItem(1, 1, 3, 1);
			_Heroes[2] = new HeroItem(2, 2, 5, 2);

			List<ShopItemModel> lstShopItem = new List<ShopItemModel>();
			for (int i = 0; i < LocalData.Items.Length; ++i)
			{
				if (LocalData.Items[i].OnSale)
				{
					ShopItemModel shopItem = new ShopItemModel();
					// ID keeps the index in LocalData.Items, not the position in _ShopItems. With
					// items 0 and 2 on sale and item 1 not, _ShopItems[1].ID is 2.
					shopItem.ID = i;

					lstShopItem.Add(shopItem);
				}
			}
			_ShopItems = lstShopItem.ToArray();

			_RechargeItems = new RechargeItemModel[LocalData.ToneCoins.Length];
			for (int i = 0; i < _RechargeItems.Length; ++i)
			{
                this._RechargeItems[i] = new RechargeItemModel();
                this._RechargeItems[i].ID = i;
			}
			// Written straight to the model, so no ItemQtyChanged push goes out while the object
			// is built.
			_COINS.value = ConstValue.ITEM_TONECOIN_INITIAL_QTY;



			// Save encodes GUIMS and the access token with Encoding.ASCII.GetBytes, which throws
			// on null, so they start as empty strings.
			GUIMS = string.Empty;
			// Starting empty lets the first DeviceID assignment through, because that setter only
			// stores a value while the key is null or empty.
			_appleProKey = string.Empty;
			LastFacebookAccessToken = string.Empty;
			Receipt = string.Empty;
		}

		/// <summary>
		/// A VIP above 0 makes ConsumeItem skip deducting shells, bombs and medkits, and it feeds
		/// VipBonusQty.
		/// </summary>
		internal int VIP
		{
			get
			{
				return _VIP;
			}
			set
			{
				_VIP = value;
			}
		}

		internal int RedDiamondsPAs
		{
			get
			{
				return _RedDiamondsPAs;
			}
			set
			{
				_RedDiamondsPAs = value;
			}
		}

		internal int BlueDiamondsPAs
		{
			get
			{
				return _BlueDiamondsPAs;
			}
			set
			{
				_BlueDiamondsPAs = value;
			}
		}

		/// <summary>
		/// Tells whether buying item index would add anything. It returns true when the item's
		/// package grants at least one resource whose current count is under its cap. A package
		/// with gold and shells still passes while gold sits at MAX_MONEY, as long as shells are at
		/// 500. Items with no package (PackageId -1) and out-of-range indexes give false.
		/// </summary>
		private bool CanBuyShopItem(int index)
		{
            if (index < 0 || index >= LocalData.Items.Length)return false;
            if (LocalData.Items[index].PackageId != -1)
			{
				LocalData.PackageData packageData = LocalData.Packages[LocalData.Items[index].PackageId];
				if (packageData.Diamonds > 0)		//钻石炸弹
				{
					if (_COINS.value < MAX_TONECOIN)
						return true;
				}
				if (packageData.Gold > 0)			//金币炸弹
				{
					if (_MONEYS.value < MAX_MONEY)
						return true;
				}
				if (DataCollect.PackageItemQty(LocalData.Items[index].PackageId, ItemType.Shell) > 0)		//炮火加固 炮弹
				{
					if (_SHELLS.value < MAX_SHELL)
						return true;
				}
				if (DataCollect.PackageItemQty(LocalData.Items[index].PackageId, ItemType.Bomb) > 0)		//大炸弹 炸弹
				{
					if (_BOMBS.value < MAX_BOMB)
						return true;
				}
				if (DataCollect.PackageItemQty(LocalData.Items[index].PackageId, ItemType.MedKits) > 0)		//医药包
				{
					if (_MEDKITS.value < MAX_MEDKIT)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds qty of one resource through its capped setter, records it in jobj when jobj is
		/// given, and fires AfterGainItem with the type and source. A zero qty, or a type outside
		/// the five counters, returns before any entry or trigger, so empty package slots leave no
		/// trace.
		/// </summary>
		public void GainItemByType(DataCentral.ItemType type, int qty,String comefrom, JsonObject jobj)
		{
			if (qty == 0) return;
			switch (type)
			{
				case ItemType.ToneCoin:
					Diamond = Diamond + qty;
					break;
				case ItemType.Money:
					Gold = Gold + qty;
					break;
				case ItemType.Shell:
					Shell = Shell + qty;
					break;
				case ItemType.Bomb:
					Bomb = Bomb + qty;
					break;
				case ItemType.MedKits:
					MedKit = MedKit + qty;
					break;
				default:
					return;
			}
			if (jobj != null)
			{
				// string.Empty + type turns the enum into its name, so a gain of 24 shells is
				// stored as "Shell": 24.
				jobj.Add(string.Empty + type, qty);
			}
			JsonObject jo = new JsonObject();
			jo.Add("itemtype", type);
			jo.Add("comefrom",comefrom);
			Visitor.triggerManager.Trigge(TriggeEvent.AfterGainItem, ref jo);
		}

		/// <summary>
		/// Grants the package behind item itemid, each amount scaled by itemscale and truncated by
		/// the int cast. Gold 500 at scale 1.5 gives 750, and an item count of 3 gives 4 (from
		/// 4.5). The three item slots are cast straight to ItemType; slots with a zero count or a
		/// non-counter type add nothing. Items without a package grant nothing.
		/// </summary>
		public void GainItemByID(int itemid, float itemscale, String comefrom, JsonObject jobj)
		{
            if (itemid < 0 || itemid >= LocalData.Items.Length)
            {
                return;
            }
			if (LocalData.Items[itemid].PackageId != -1)
			{
                QualityManager.CFDebug("-----------itemID---" + itemid + "--------------");
				LocalData.PackageData pd = LocalData.Packages[LocalData.Items[itemid].PackageId];
                QualityManager.CFDebug("--------------" + itemscale + "--------------");
                QualityManager.CFDebug("------------bagRelate--" + LocalData.Items[itemid].PackageId + "--------------");
                QualityManager.CFDebug("pd.gold = " + pd.Gold + " -- " + (int)(pd.Gold * itemscale));
                QualityManager.CFDebug("pd.diamond = " + pd.Diamonds + " -- " + (int)(pd.Diamonds * itemscale));
                QualityManager.CFDebug("pd.item1Num = " + pd.ItemCount1 + " -- " + (int)(pd.ItemCount1 * itemscale));
                QualityManager.CFDebug("pd.item2Num = " + pd.ItemCount2 + " -- " + (int)(pd.ItemCount2 * itemscale));
                QualityManager.CFDebug("pd.item3Num = " + pd.ItemCount3 + " -- " + (int)(pd.ItemCount3 * itemscale));
				GainItemByType(DataCentral.ItemType.Money, (int)(pd.Gold * itemscale), comefrom, jobj);
				GainItemByType(DataCentral.ItemType.ToneCoin, (int)(pd.Diamonds * itemscale), comefrom, jobj);
				GainItemByType((ItemType)pd.ItemId1, (int)(pd.ItemCount1 * itemscale), comefrom, jobj);
				GainItemByType((ItemType)pd.ItemId2, (int)(pd.ItemCount2 * itemscale), comefrom, jobj);
				GainItemByType((ItemType)pd.ItemId3, (int)(pd.ItemCount3 * itemscale), comefrom, jobj);
			}
		}

		/// <summary>
		/// Spends qty of one resource after checking the balance; a failure returns its own result
		/// before any change or trigger. For shells, bombs and medkits, a VIP above 0 passes the
		/// check but skips the deduction, yet AfterConsumeItem still fires and Success is returned.
		/// Any other type gives ItemNotExist.
		/// </summary>
		public EventResultID ConsumeItem(DataCentral.ItemType type, int qty, string forwhat)
		{
			switch (type)
			{
				case ItemType.ToneCoin:
					if (Diamond >= qty)
					{
						Diamond = Diamond - qty;
					}
					else
					{
						return EventResultID.CoinNotEnough;
					}
					break;
				case ItemType.Money:
					if (Gold >= qty)
					{
						Gold = Gold - qty;
					}
					else
					{
						return EventResultID.MoneyNotEnough;
					}
					break;
				case ItemType.Shell:
					if (Shell >= qty)
					{
						if (VIP <= 0)
						{
							Shell = Shell - qty;
						}
					}
					else
					{
						return EventResultID.ItemNotEnough;
					}
					break;
				case ItemType.Bomb:
					if (Bomb >= qty)
					{
						if (VIP <= 0)
						{
							Bomb = Bomb - qty;
						}
					}
					else
					{
						return EventResultID.ItemNotEnough;
					}
					break;
				case ItemType.MedKits:
					if (MedKit >= qty)
					{
						if (VIP <= 0)
						{
							MedKit = MedKit - qty;
						}
					}
					else
					{
						return EventResultID.ItemNotEnough;
					}
					break;
				default:
					return EventResultID.ItemNotExist;
			}
			JsonObject jo = new JsonObject();
			jo.Add("itemtype", type);
			jo.Add("forwhat", forwhat);
			Visitor.triggerManager.Trigge(TriggeEvent.AfterConsumeItem, ref jo);
			return EventResultID.Success;
		}

		/// <summary>
		/// Handles the UnlockHero request. It checks the keys, the hero range, the lock state and
		/// the balance in that order, all before any spending. Diamond payment costs the hero's
		/// Price, gold payment a fixed 1000000, and ByCash unlocks with no charge. Any other
		/// payment gives Failed. Whatever the outcome, jobj goes back as the Response.
		/// </summary>
		public void OnUnlockHero(uint sender, JsonObject jobj)
		{
			int heroid; PaymentMethod pay; object arg, arg2;
			if (!jobj.TryGetValue("heroid", out arg) || !jobj.TryGetValue("payment", out arg2))
			{
				jobj.Add("resultid", EventResultID.InvalidParam);
				jobj.Add("failed", EventResult.MSGS[(int)EventResultID.InvalidParam]);
			}
			else
			{
				heroid = (int)arg;
				pay = (PaymentMethod)(int)arg2;
				if (heroid < 0 || heroid >= _Heroes.Length)
				{
					jobj.Add("resultid", EventResultID.HeroNotExist);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.HeroNotExist]);
				}
				else if (!_Heroes[heroid].IsLocked)
				{
					jobj.Add("resultid", EventResultID.HeroIsUnlocked);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.HeroIsUnlocked]);
				}
				else if (pay == PaymentMethod.ByToneCoin && Diamond < _Heroes[heroid].Price)
				{
					jobj.Add("resultid", EventResultID.CoinNotEnough);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.CoinNotEnough]);
				}
				else if (pay == PaymentMethod.ByMoney && Gold < 1000000)
				{
					jobj.Add("resultid", EventResultID.MoneyNotEnough);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.MoneyNotEnough]);
				}
                else if (pay == PaymentMethod.ByCash)
				{
					_Heroes[heroid].IsLocked = false;
					jobj.Add("success", true);
				}
				else if (pay == PaymentMethod.ByToneCoin)
				{
					EventResultID result = ConsumeItem(ItemType.ToneCoin, _Heroes[heroid].Price, "VIP");
					if (result == EventResultID.Success)
					{
						_Heroes[heroid].IsLocked = false;
						jobj.Add("success", true);
					}
					else
					{
						jobj.Add("resultid", result);
						jobj.Add("failed", EventResult.MSGS[(int)result]);
					}
				}
				else if (pay == PaymentMethod.ByMoney)
				{
					EventResultID result = ConsumeItem(ItemType.Money, 1000000, "VIP");
					if (result == EventResultID.Success)
					{
						_Heroes[heroid].IsLocked = false;
						jobj.Add("success", true);
					}
					else
					{
						jobj.Add("resultid", result);
						jobj.Add("failed", EventResult.MSGS[(int)result]);
					}
				}
				else
				{
					jobj.Add("resultid", EventResultID.Failed);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.Failed]);
				}
			}
			Visitor.processMessage(MessageType.Response, sender, VisitEvent.UnlockHero, jobj);
		}

		/// <summary>
		/// Handles SelectHero. SelectedHeroID changes only when the hero exists and is unlocked;
		/// otherwise jobj carries HeroNotExist or HeroIsLocked.
		/// </summary>
		public void OnSelectHero(uint sender, JsonObject jobj)
		{
			int heroid; object arg;
			if (!jobj.TryGetValue("heroid", out arg))
			{
				jobj.Add("resultid", EventResultID.InvalidParam);
				jobj.Add("failed", EventResult.MSGS[(int)EventResultID.InvalidParam]);
			}
			else
			{
				heroid = (int)arg;
				if (heroid < 0 || heroid >= _Heroes.Length)
				{
					jobj.Add("resultid", EventResultID.HeroNotExist);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.HeroNotExist]);
				}
				else if (_Heroes[heroid].IsLocked)
				{
					jobj.Add("resultid", EventResultID.HeroIsLocked);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.HeroIsLocked]);
				}
				else
				{
					SelectedHeroID = heroid;
					jobj.Add("success", true);
				}
			}
			Visitor.processMessage(MessageType.Response, sender, VisitEvent.SelectHero, jobj);
		}

		/// <summary>
		/// Handles UpgradeWeaponItem; the cost is the item's NextLvCost, read before paying.
		/// ByMoney spends gold. ByToneCoin first buys the missing gold with diamonds through the
		/// package of shop item 18, then spends it. ByCash charges nothing. The IsMax test is made
		/// by Upgrade before the request, not here.
		/// </summary>
		public void OnUpgradeWeaponItem(uint sender, JsonObject jobj)
		{
			int heroid; WeaponItemType which; PaymentMethod pay; object arg, arg2, arg3;
			if (!jobj.TryGetValue("heroid", out arg) || !jobj.TryGetValue("weaponitem", out arg2) || !jobj.TryGetValue("payment", out arg3))
			{
				jobj.Add("resultid", EventResultID.InvalidParam);
				jobj.Add("failed", EventResult.MSGS[(int)EventResultID.InvalidParam]);
			}
			else
			{
				heroid = (int)arg;
				which = (WeaponItemType)(int)arg2;
				pay = (PaymentMethod)(int)arg3;
				if (heroid < 0 || heroid >= _Heroes.Length)
				{
					jobj.Add("resultid", EventResultID.HeroNotExist);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.HeroNotExist]);
				}
				else
				{
					bool ok = false;

					int price = _Heroes[heroid].WeaponItems[(int)which].NextLvCost;    //升级所需钱数	
					switch (pay)
					{
						case PaymentMethod.ByMoney:
							if (ConsumeItem(ItemType.Money, //升级需要扣除钱数
								price,
								_Heroes[heroid].WeaponItems[(int)which].Name) == EventResultID.Success)
							{
								ok = true;
							}
							else
							{
								// On a gold shortfall, prices the missing gold in diamonds:
								// ceil(shortfall / gold per package) times item 18's diamond
								// price. With cost 5000, gold 1200, 1000 gold per package and
								// price 10, ceil(3.8) is 4 and the quote is 40. When the player
								// can pay it, the quote goes back as tonecoin alongside
								// MoneyNotEnough.
								int coins = (int)System.Math.Ceiling((double)(_Heroes[heroid].WeaponItems[(int)which].NextLvCost - Gold)
								/ ((double)LocalData.Packages[LocalData.Items[18].PackageId].Gold))
								* ((int)LocalData.Items[18].DiamondPrice);
								if (coins <= Diamond)
								{
									jobj.Add("tonecoin", coins);
									jobj.Add("resultid", EventResultID.MoneyNotEnough);
									jobj.Add("failed", EventResult.MSGS[(int)EventResultID.MoneyNotEnough]);
								}
								else
								{
									jobj.Add("resultid", EventResultID.CoinNotEnough);
									jobj.Add("failed", EventResult.MSGS[(int)EventResultID.CoinNotEnough]);
								}
							}
							break;
						case PaymentMethod.ByToneCoin:
							// Buys just enough whole packages to cover the shortfall; Max(0, ...)
							// makes it 0 when gold already covers the cost. With cost 5000, gold
							// 1200 and 1000 per package, it buys 4 packages and adds 4000 gold,
							// and 5200 minus 5000 leaves 200. With 0 packages the 0-diamond spend
							// passes and the zero gain is skipped.
							int excoins = System.Math.Max(0, (int)System.Math.Ceiling(((price - Gold) / (float)LocalData.Packages[LocalData.Items[18].PackageId].Gold)));
							if (ConsumeItem(ItemType.ToneCoin, excoins * ((int)LocalData.Items[18].DiamondPrice), "exchange") == EventResultID.Success)
							{
								GainItemByType(ItemType.Money, 
									excoins * ((int)LocalData.Packages[LocalData.Items[18].PackageId].Gold), "exchange", null);
								if (ConsumeItem(ItemType.Money, //升级需要扣除钱数
									price, _Heroes[heroid].WeaponItems[(int)which].Name) == EventResultID.Success)
								{
									ok = true;
								}
								else
								{
									jobj.Add("resultid", EventResultID.MoneyNotEnough);
									jobj.Add("failed", EventResult.MSGS[(int)EventResultID.MoneyNotEnough]);
								}
							}
							else
							{
								jobj.Add("resultid", EventResultID.CoinNotEnough);
								jobj.Add("failed", EventResult.MSGS[(int)EventResultID.CoinNotEnough]);
							}
							break;
						case PaymentMethod.ByCash:
							ok = true;
							break;
						default:
							break;
					}

					// Applies the upgrade. Cannon shells are a count, not a level: cash adds 24,
					// and other payments set the count to the item's NextLvValue. Other items gain
					// one level, or up to three with cash, stopping as soon as IsMax turns true.
					if (ok)   //升级成功
					{
						if (which == WeaponItemType.CannonShell)
						{
							if (pay == PaymentMethod.ByCash)
							{
								Shell = Shell + 24;
							}
							else
							{
								Shell = (int)_Heroes[heroid].WeaponItems[(int)which].NextLvValue;//弹数增加
							}
						}
						else
						{
							if (pay == PaymentMethod.ByCash)
							{
								for (byte b = 0; b < 3; b++)
								{
									_Heroes[heroid].WeaponItems[(int)which].Level++;

									if (_Heroes[heroid].WeaponItems[(int)which].IsMax)
										break;
								}
							}
							else
							{
								_Heroes[heroid].WeaponItems[(int)which].Level++;    //增加武器等级						
							}
						}

						jobj.Add("success", true);
						// A gun ammo upgrade on the selected hero pushes the item's new Value as
						// CapacityChanged for weapon index 0.
						if (heroid == SelectedHeroID && which == WeaponItemType.GunAmmo)
						{
							JsonObject jo = new JsonObject();
							jo.Add("weaponindex", 0);
							jo.Add("value", _Heroes[heroid].WeaponItems[(int)which].Value);
							Visitor.processMessage(MessageType.Push, 0, VisitEvent.CapacityChanged, jo);
						}
						Visitor.processMessage(MessageType.Push, 0, VisitEvent.UpgradeWeaponItem, new JsonObject());
						// AfterUpgraded gets the request object itself, so triggers see heroid,
						// weaponitem, payment and success.
						Visitor.triggerManager.Trigge(TriggeEvent.AfterUpgraded, ref jobj);
					}
				}
			}
			Visitor.processMessage(MessageType.Response, sender, VisitEvent.UpgradeWeaponItem, jobj);
		}//Upgrade

		/// <summary>
		/// Handles BuyShopItem. The optional discount scales the diamond price and the optional
		/// rate scales the package contents; both default to 1.0. A price of 30 at discount 0.8
		/// costs 24 diamonds. ByCash grants without charge. Any payment other than diamonds or cash
		/// leaves ok false and adds no result keys. CanBuyShopItem runs first, so an item whose
		/// resources are all capped returns ItemIsFull.
		/// </summary>
		public void OnBuyShopItem(uint sender, JsonObject jobj)
		{
			int itemid; PaymentMethod pay; float itemscale, itemrate; object arg, arg1;

			if (!jobj.TryGetValue("item", out arg) || !jobj.TryGetValue("payment", out arg1))
			{
				jobj.Add("resultid", EventResultID.InvalidParam);
				jobj.Add("failed", EventResult.MSGS[(int)EventResultID.InvalidParam]);
			}
			else
			{
				itemid = (int)arg;
				pay = (PaymentMethod)(int)arg1;
				if (jobj.TryGetValue("discount", out arg))
				{
					// (float)arg unboxes, so discount and rate must be boxed floats; BuyItem adds
					// rate as float literals.
					itemscale = (float)arg;
				}
				else
				{
					itemscale = 1.0f;
				}
				if (jobj.TryGetValue("rate", out arg))
				{
					itemrate = (float)arg;
				}
				else
				{
					itemrate = 1.0f;
				}
				if (itemid < 0 || itemid >= LocalData.Items.Length)
				{
					jobj.Add("resultid", EventResultID.ItemNotExist);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.ItemNotExist]);
				}
				else if (!CanBuyShopItem(itemid))
				{
					jobj.Add("resultid", EventResultID.ItemIsFull);
					jobj.Add("failed", EventResult.MSGS[(int)EventResultID.ItemIsFull]);
				}
				else
				{
					bool ok = false;
					switch (pay)
					{
						case PaymentMethod.ByToneCoin:
							int rate = (int)(LocalData.Items[itemid].DiamondPrice * itemscale);
							if (ConsumeItem(ItemType.ToneCoin, rate, LocalData.Items[itemid].Remark) == EventResultID.Success)
							{
								ok = true;
							}
							else
							{
								jobj.Add("resultid", EventResultID.CoinNotEnough);
								jobj.Add("failed", EventResult.MSGS[(int)EventResultID.CoinNotEnough]);
							}
							break;
						case PaymentMethod.ByCash:
							ok = true;
							break;
						default:
							break;
					}
					if (ok)
					{
                        GainItemByID(itemid, itemrate, "buy", jobj); //itemrate表示购买倍数
                        jobj.Add("success", true);
					}
				}
			}
			Visitor.processMessage(MessageType.Response, sender, VisitEvent.BuyShopItem, jobj);
		}

		/// <summary>
		/// Credits the base Amount of a recharge entry straight through Diamond, then fires
		/// AfterRecharged and returns the amount. Unlike the purchase path, it applies no
		/// double-recharge multiplier, gives no bonus items and fires no AfterGainItem trigger.
		/// </summary>
		public int RedoRecharge(int itemid)
		{
			JsonObject jobj = new JsonObject();
			Diamond = Diamond + LocalData.ToneCoins[itemid].Amount;
			jobj.Add("qty", LocalData.ToneCoins[itemid].Amount);
			jobj.Add("success", true);
			Visitor.triggerManager.Trigge(TriggeEvent.AfterRecharged, ref jobj);
			return LocalData.ToneCoins[itemid].Amount;
		}

        /// <summary>
        /// Handles Recharge. After the key and range checks it starts the in-app purchase, and
        /// sends the Response only from the purchase callback, so the reply comes whenever that
        /// flow ends. On success the amount is doubled during a double-recharge activity (60
        /// becomes 120) and granted with a qty entry. Entries 2 to 5 then add their own bonus.
        /// Cancel and other failures both record resultid and the message, and AfterRecharged fires
        /// for every outcome.
        /// </summary>
        public void OnRecharge(uint sender, JsonObject jobj)
        {
            object arg;
            if (!jobj.TryGetValue("item", out arg))
            {
                jobj.Add("resultid", EventResultID.InvalidParam);
                jobj.Add("failed", EventResult.MSGS[(int)EventResultID.InvalidParam]);
                Visitor.processMessage(MessageType.Response, sender, VisitEvent.Recharge, jobj);
                return;
            }

            int itemid = (int)arg;
            if (itemid < 0 || itemid >= LocalData.ToneCoins.Length)
            {
                jobj.Add("resultid", EventResultID.IndexOutOfRange);
                jobj.Add("failed", EventResult.MSGS[(int)EventResultID.IndexOutOfRange]);
                Visitor.processMessage(MessageType.Response, sender, VisitEvent.Recharge, jobj);
                return;
            }

            Iap.Instance.StartIAp(itemid, (id, resultid, msg) => {
                if (resultid == EventResultID.Success)
                {
                    int prcount = LocalData.ToneCoins[id].Amount;
                    if (Visitor.Activity.IsDoubleRecharge)
                    {
                        prcount = prcount * 2;
                    }
                    jobj.Add("qty", prcount);
                    jobj.Add("success", true);
                    GainItemByType(ItemType.ToneCoin, prcount, "recharge", jobj);
                    // Per-entry bonuses. Entry 2 adds 99 shells. Entry 3 marks each hero's missile
                    // as unlocked and refreshes the stage weapon. Entry 4 calls a cash GunAmmo
                    // Upgrade for each hero while weapon item 2 is not at max. Entry 5 unlocks
                    // hero 2 by cash.
                    switch (itemid)
                    {
                        case 2:
                            GainItemByType(ItemType.Shell, 99, "send for recharge", jobj);
                            break;
                        case 3:
                            for (byte i = 0; i < 3; i++)
                            {
                                if (!_Heroes[i].IsSelected)//判断该导弹是否已经解锁
                                {
                                    _Heroes[i].IsSelected = true; // 设置为已解锁
                                    _Heroes[i].UnlockMissile(null);
                                }
                            }
                            GameStage.RefrashWeapon();
                            break;
                        case 4:
                            for (byte i = 0; i < 3; i++)
                            {
                                while (!_Heroes[i].WeaponItems[2].IsMax)
                                {
                                    Upgrade(i, WeaponItemType.GunAmmo, PaymentMethod.ByCash, null);
                                }
                            }
                            PublicStaticManage.GunAmmoLevel = 2;
                            break;
                        case 5:
                            UnlockHero(2, PaymentMethod.ByCash, null);
                            break;
                    }
                }
                else if (resultid == EventResultID.IAPCancel)
                {
                    jobj.Add("resultid", resultid);
                    jobj.Add("failed", msg);
                }else
                {
                    jobj.Add("resultid", resultid);
                    jobj.Add("failed", msg);
                }
                Visitor.triggerManager.Trigge(TriggeEvent.AfterRecharged, ref jobj);
                Visitor.processMessage(MessageType.Response, sender, VisitEvent.Recharge, jobj);
            });
        }

		/// <summary>
		/// Diamonds live in _COINS under the ToneCoin item type. Each of the five counter
		/// properties reads its model directly and writes through ChangeItemQty.
		/// </summary>
		public int Diamond
		{
			get { return _COINS.value; }
			set { ChangeItemQty(_COINS, ItemType.ToneCoin, MAX_TONECOIN, value); }
		}

		public int Gold
		{
			get { return _MONEYS.value; }
			set { ChangeItemQty(_MONEYS, ItemType.Money, MAX_MONEY, value); }
		}

		public int Shell
		{
			get { return _SHELLS.value; }
			set { ChangeItemQty(_SHELLS, ItemType.Shell, MAX_SHELL, value); }
		}

		public int Bomb
		{
			get { return _BOMBS.value; }
			set { ChangeItemQty(_BOMBS, ItemType.Bomb, MAX_BOMB, value); }
		}

		public int MedKit
		{
			get { return _MEDKITS.value; }
			set { ChangeItemQty(_MEDKITS, ItemType.MedKits, MAX_MEDKIT, value); }
		}

		/// <summary>
		/// Caps value at max, stores it and pushes ItemQtyChanged with the old and new values. Only
		/// the upper bound is applied: setting Shell to 1200 stores 999, while a value below zero
		/// is stored as given. ConsumeItem checks balances before subtracting. The push fires even
		/// when the value does not change.
		/// </summary>
		private void ChangeItemQty(ValueModel model, ItemType type, int max, int value)
		{
			int oldValue = model.value;
			value = value < max ? value : max;
			model.value = value;
			JsonObject jo = new JsonObject();
			jo.Add("itemtype", type);
			jo.Add("oldvalue", oldValue);
			jo.Add("value", value);
			Visitor.processMessage(MessageType.Push, 0, VisitEvent.ItemQtyChanged, jo);
		}

		/// <summary>
		/// Types outside the five counters read as 0.
		/// </summary>
		public int GetItemQty(ItemType type)
		{
			switch (type)
			{
				case ItemType.ToneCoin:
					return Diamond;
				case ItemType.Money:
					return Gold;
				case ItemType.Shell:
					return Shell;
				case ItemType.Bomb:
					return Bomb;
				case ItemType.MedKits:
					return MedKit;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Grants a login reward, records it as QtyReceived in the collect statistics and saves at
		/// once. It always returns Success.
		/// </summary>
		public EventResultID LoginRewardCode(ItemType type, int qty)
		{
			GainItemByType(type, qty, "login", null);
			protocol.collect.OnItemEvent(type, ItemDataType.QtyReceived, qty);
			protocol.Save(0, new JsonObject());
			return EventResultID.Success;
		}

		/// <summary>
		/// Grants an exchange-code reward up to the lifetime cap for the type and cuts qty to what
		/// was granted. With a cap of 100 and 80 already exchanged, remain is 20. A qty of 10 is
		/// granted in full and gives Success. A qty of 30 grants 20, sets qty to 20, saves and
		/// gives ItemExchangeIsMax. A qty equal to remain also takes the capped path. Types without
		/// a cap, or a used-up cap, set qty to 0 and grant nothing.
		/// </summary>
		public EventResultID ExchangeCode(ItemType type, ref int qty)
		{
			int exchanged = protocol.collect.QueryItemTotalQty(type, ItemDataType.QtyExchanged);
			int remain = 0;
			switch (type)
			{
				case ItemType.ToneCoin:
					remain = ConstValue.MAX_EXCHANGE_TONECOIN - exchanged;
					break;
				case ItemType.Money:
					remain = ConstValue.MAX_EXCHANGE_MONEY - exchanged;
					break;
				case ItemType.Shell:
					remain = ConstValue.MAX_EXCHANGE_SHELL - exchanged;
					break;
				case ItemType.Bomb:
					remain = ConstValue.MAX_EXCHANGE_BOMB - exchanged;
					break;
				case ItemType.MedKits:
					remain = ConstValue.MAX_EXCHANGE_MEDKIT - exchanged;
					break;
				default:
					break;
			}
			if (remain > 0)
			{
				if (qty < remain)
				{
					GainItemByType(type, qty, "code", null);
					protocol.collect.OnItemEvent(type, ItemDataType.QtyExchanged, qty);
					return EventResultID.Success;
				}
				qty = remain;
				GainItemByType(type, remain, "code", null);
				protocol.collect.OnItemEvent(type, ItemDataType.QtyExchanged, remain);
				protocol.Save(0, new JsonObject());
			}
			else
			{
				qty = 0;
			}
			return EventResultID.ItemExchangeIsMax;
		}

		/// <summary>
		/// The setter only takes effect while the key is null or empty, and then it calls
		/// protocol.Load, so later assignments are ignored.
		/// </summary>
		public string DeviceID
		{
			get
			{
				return _appleProKey;
			}
			set
			{
				if (string.IsNullOrEmpty(_appleProKey))
				{
					_appleProKey = value;
					protocol.Load(0, null);
				}
			}
		}

		/// <summary>
		/// Half the VIP value with a floor of 5. VIP 4 gives 2, raised to 5; VIP 14 gives 7.
		/// </summary>
		public int VipBonusQty
		{
			get
			{
				return VIP / 2 < 5 ? 5 : VIP / 2;
			}
		}

		public bool FirstTime
		{
			get { return _FirstTime; }
			set { _FirstTime = value; }
		}

		/// <summary>
		/// True when SystemInfo.deviceModel contains the tested name anywhere in the string.
		/// </summary>
		public bool IsIPad
		{
			get { return SystemInfo.deviceModel.IndexOf("iPad") != -1; }
		}

		public bool IsUnlockLevel
		{
			get { return _isUnlockLevel; }
			set { _isUnlockLevel = value; }
		}

		public bool IsUnlockHero
		{
			get { return _bIsUnlockHero; }
			set { _bIsUnlockHero = value; }
		}

		public string GUIMS
		{
			get { return _guims; }
			set { _guims = value; }
		}

		public string LastRatingVersion
		{
			get { return _LastRatingVersion; }
			set { _LastRatingVersion = value; }
		}

		public string LastFacebookOperInfo
		{
			get { return _LastFacebookOperInfo; }
			set { _LastFacebookOperInfo = value; }
		}

		public byte RateTime
		{
			get { return _RateTime; }
			set { _RateTime = value; }
		}

		public byte NoticeTime
		{
			get { return _NoticeTime; }
			set { _NoticeTime = value; }
		}

		public byte NoticeNumber
		{
			get { return _NoticeNumber; }
			set { _NoticeNumber = value; }
		}

		public bool FirstRecharge
		{
			get { return _bFirstRecharge; }
			set { _bFirstRecharge = value; }
		}

		public string LastFacebookAccessToken
		{
			get { return _LastFacebookAccessToken; }
			set { _LastFacebookAccessToken = value; }
		}

		public string Receipt
		{
			get { return _sreceipt; }
			set { _sreceipt = value; }
		}

		public byte SdkType
		{
			get { return _DeviceType; }
			set { _DeviceType = value; }
		}

		public int LAST_FACEBOOK_SHARE_STAGE
		{
			get
			{
				return _LastFacebookShareStage;
			}
			set
			{
				_LastFacebookShareStage = value;
			}
		}

		public bool HaveGetExchange_3_2
		{
			get { return _bHaveGetExchange_3_2; }
			set { _bHaveGetExchange_3_2 = value; }
		}

		/// <summary>
		/// The saved stage progress: DataCollect counts it up on every GameWin.
		/// </summary>
		public int Stage
		{
			get { return protocol.collect.recordData.gameTotalStage; }
		}

		public int CurrentStage
		{
			get { return _currentStage; }
			// Each assignment moves the old value into PreviousStage, even when the same stage is
			// set again.
			set
			{
				PreviousStage = _currentStage;
				_currentStage = value;
			}
		}

		public int PreviousStage { get; private set; }

		public bool IsNewPlayer
		{
			get { return FirstTime; }
		}

		public int Grenade { get; set; }

		public string PlayerName { get; set; }

		/// <summary>
		/// The inverse of FirstTime, stored in the same field, which Save writes as a byte from
		/// version 3.
		/// </summary>
		public bool TutorialFinished
		{
			get { return !FirstTime; }
			set { FirstTime = !value; }
		}

		public bool RatingDone { get; set; }

		public bool LoginRewarded { get; set; }

		public string LastLoginDate { get; set; }

		public string LastShareDate { get; set; }

		public string LastGiftDate { get; set; }

		public byte ShareTimes { get; set; }

		public byte GiftTimes { get; set; }

		public bool MissileUnlocked { get; set; }

		public string ChannelID { get; set; }

		public int ReliveCount { get; set; }

		public bool IsPaid { get; set; }

		/// <summary>
		/// 新手引导步骤 The tutorial step; 0 while the first-play tutorial is still to run.
		/// </summary>
		public int TutorialStep { get; set; }

		/// <summary>
		/// 结算折扣 The discount offered on the settlement screen: 0 none, 1 offered, 2 done; the
		/// shop item and the discount type (BuyItem's type) it offers.
		/// </summary>
		public int ClearingDiscount { get; set; }

		public byte ClearingDiscount_GoodId { get; set; }

		public byte ClearingDiscount_Discount { get; set; }

		/// <summary>
		/// 登录会话 The login session of the game server, not saved.
		/// </summary>
		public string AccessToken { get; set; }

		/// <summary>
		/// The ad award counter of this session, not saved; the start screen resets it each time it shows.
		/// </summary>
		public int adAwardBegin { get; set; }

		public string UserToken { get; set; }

		public string GameServerUrl { get; set; }

		public string ProductCheck { get; set; }

		/// <summary>
		/// Returns the live array, so changes made through these entries are what Save writes.
		/// </summary>
		public IHeroItem[] Heroes
		{
			get
			{
				return _Heroes;
			}
		}

		public int SelectedHeroID
		{
			get
			{
				return _selectedHeroID;
			}
			set
			{
				_selectedHeroID = value;
			}
		}

		/// <summary>
		/// Indexes _Heroes by the stored ID with no check of its own.
		/// </summary>
		public IHeroItem SelectedHero
		{
			get
			{
				return _Heroes[_selectedHeroID];
			}
		}

		/// <summary>
		/// Rejects an unknown or already unlocked hero by calling callback at once with resultid
		/// and failed. Otherwise it hands heroid and payment to Visitor.request and returns,
		/// leaving the reply to that path. A null callback is allowed.
		/// </summary>
		public void UnlockHero(int heroid, PaymentMethod payment, Action<JsonObject> callback)
		{
			if (heroid >= 0 && heroid < _Heroes.Length)
			{
				QualityManager.CFDebug("_Heroes [" + heroid + "].name = " + _Heroes[heroid].Name);
				QualityManager.CFDebug("_Heroes [" + heroid + "].IsLocked = " + _Heroes[heroid].IsLocked);
			}

			JsonObject jo = new JsonObject();
			jo.Add("heroid", heroid);
			jo.Add("payment", payment);
            if (heroid < 0 || heroid >= _Heroes.Length)
			{
				jo.Add("resultid", EventResultID.HeroNotExist);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.HeroNotExist]);
			}
			else if (!_Heroes[heroid].IsLocked) //是否已解锁
			{
				jo.Add("resultid", EventResultID.HeroIsUnlocked);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.HeroIsUnlocked]);
			}
			else
			{
				Visitor.request(VisitEvent.UnlockHero, jo, callback);
				return;
			}
			if (callback != null)
				callback(jo);
		}

		/// <summary>
		/// Same pattern as UnlockHero, with buff set to false; unknown and locked heroes are both
		/// refused before the request.
		/// </summary>
		public void SelectHero(int heroid, Action<JsonObject> callback)
		{
			JsonObject jo = new JsonObject();
			jo.Add("heroid", heroid);
			jo.Add("buff", false);
			if (heroid < 0 || heroid >= _Heroes.Length)
			{
				jo.Add("resultid", EventResultID.HeroNotExist);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.HeroNotExist]);
			}
			else if (_Heroes[heroid].IsLocked)
			{
				jo.Add("resultid", EventResultID.HeroIsLocked);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.HeroIsLocked]);
			}
			else
			{
				Visitor.request(VisitEvent.SelectHero, jo, callback);
				return;
			}
			if (callback != null)
				callback(jo);
		}

		/// <summary>
		/// Like SelectHero but sets buff to true and skips the lock check, so only the range is
		/// tested before the request.
		/// </summary>
		void SelectHeroWithBuff(int heroid, Action<JsonObject> callback)
		{
			JsonObject jo = new JsonObject();
			jo.Add("heroid", heroid);
			jo.Add("buff", true);
			if (heroid < 0 || heroid >= _Heroes.Length)
			{
				jo.Add("resultid", EventResultID.HeroNotExist);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.HeroNotExist]);
			}
			else
			{
				Visitor.request(VisitEvent.SelectHero, jo, callback);
				return;
			}
			if (callback != null)
				callback(jo);
		}

		/// <summary>
		/// Casts the hero's WeaponItems array to IWeaponItem[], using heroid as given.
		/// </summary>
		public IWeaponItem[] HeroWeaponItems(int heroid)
		{
			return (IWeaponItem[])_Heroes[heroid].WeaponItems;             //返回 WeaponItem[] 
		}

		/// <summary>
		/// Refuses an unknown hero, or an item already at max, before sending the request. A full
		/// cannon shell item reports ItemIsFull; other items report LevelIsMax.
		/// </summary>
		public void Upgrade(int heroid, WeaponItemType which, PaymentMethod pay, Action<JsonObject> callback)
		{
			JsonObject jo = new JsonObject();
			jo.Add("heroid", heroid);
			jo.Add("weaponitem", which);
			jo.Add("payment", pay);
			if (heroid < 0 || heroid >= _Heroes.Length)
			{
				jo.Add("resultid", EventResultID.HeroNotExist);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.HeroNotExist]);
			}
			else if (_Heroes[heroid].WeaponItems[(int)which].IsMax)
			{
				if (which == WeaponItemType.CannonShell)
				{
					jo.Add("resultid", EventResultID.ItemIsFull);
					jo.Add("failed", EventResult.MSGS[(int)EventResultID.ItemIsFull]);
				}
				else
				{
					jo.Add("resultid", EventResultID.LevelIsMax);
					jo.Add("failed", EventResult.MSGS[(int)EventResultID.LevelIsMax]);
				}
			}
			else
			{
				Visitor.request(VisitEvent.UpgradeWeaponItem, jo, callback);
				return;
			}
			if (callback != null)
				callback(jo);
		}

		/// <summary>
		/// Entry IDs are LocalData.Items indexes, as set in the constructor.
		/// </summary>
		public IShopItem[] ShopItems
		{
			get
			{
				return _ShopItems;
			}
		}

		/// <summary>
		/// Builds a BuyShopItem request. comefree picks a contents rate: 0 gives 2.0, 1 gives 1.5
		/// and 2 gives 1.8. A value of -1, or any other value, adds none, so the handler uses 1.0.
		/// A missing item, one not on sale, or one without a package is refused at once through the
		/// callback.
		/// </summary>
		public void BuyItem(int itemid, PaymentMethod pay, int comefree, Action<JsonObject> callback)
		{
			JsonObject jo = new JsonObject();
			jo.Add("item", itemid);
			jo.Add("payment", pay);

            //购买incom--捡到道具时电视上显示的——优惠，reward--材料砸碎时电视上显示的——优惠
            QualityManager.CFDebug("------------------------itemID = " + itemid);
            QualityManager.CFDebug("(int)DataCentral.ItemType.Shell = " + (int)DataCentral.ItemType.Shell);
            if (comefree != -1)
			{
				switch(comefree)
				{
				case 0:
					jo.Add("rate", 2.0f);
					break;
				case 1:
					jo.Add("rate", 1.5f);
					break;
				case 2:
					jo.Add("rate", 1.8f);
					break;
				default:
					break;
				}
			}
            //界面上的炮弹是4连在商城中只显示一个
            if (itemid ==(int)DataCentral.ItemType.Shell)
            {
                // The indexer overwrites any rate set above, so when itemid equals the integer
                // value of ItemType.Shell the rate is 4 whatever comefree was.
                jo["rate"] = 4f;
            }
			if (itemid < 0 || itemid >= LocalData.Items.Length || !LocalData.Items[itemid].OnSale)
			{
				jo.Add("resultid", EventResultID.ItemNotExist);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.ItemNotExist]);
			}
			else if (LocalData.Items[itemid].PackageId == -1)
			{
				jo.Add("resultid", EventResultID.ItemNotCommodity);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.ItemNotCommodity]);
			}
			else
			{
				Visitor.request(VisitEvent.BuyShopItem, jo, callback);
				return;
			}
			if (callback != null)
				callback(jo);
		}

		/// <summary>
		/// Entry IDs are LocalData.ToneCoins indexes, and RechargeItemModel is exposed here as
		/// IShopItem.
		/// </summary>
		public IShopItem[] RechargeItems
		{
			get 
			{
				return _RechargeItems;
			}
		}

		/// <summary>
		/// Refuses an out-of-range recharge entry at once; otherwise forwards the Recharge request,
		/// and the reply comes after the purchase flow ends.
		/// </summary>
		public void Recharge(int itemid, Action<JsonObject> callback)
		{
			JsonObject jo = new JsonObject();
			jo.Add("item", itemid);
			if (itemid < 0 || itemid >= LocalData.ToneCoins.Length)
			{
				jo.Add("resultid", EventResultID.IndexOutOfRange);
				jo.Add("failed", EventResult.MSGS[(int)EventResultID.IndexOutOfRange]);
			}
			else
			{
				Visitor.request(VisitEvent.Recharge, jo, callback);
				return;
			}
			if (callback != null)
				callback(jo);
		}

		/// <summary>
		/// Reads the block Save writes, starting at pos, and returns the number of bytes used.
		/// Strings are a 4-byte length followed by ASCII bytes. Version 2 adds the access token, a
		/// 4-byte share stage and a 1-byte flag. Version 3 adds the FirstTime byte, two skipped
		/// bytes and a JSON string of flags. Then come two shorts in 4 bytes, 12 bytes of counters,
		/// and each hero's block in array order.
		/// </summary>
		public int Load(int ver, byte[] data, int pos)
		{
			int origPos = pos;
			int n = (int)BitConverter.ToInt32(data, pos);
			_guims = Encoding.ASCII.GetString(data, pos + 4, n);
			pos += 4 + n;
			if (ver >= 2)
			{
				n = (int)BitConverter.ToInt32(data, pos);
				_LastFacebookAccessToken = Encoding.ASCII.GetString(data, pos + 4, n);
				pos += 4 + n;
				_LastFacebookShareStage = BitConverter.ToInt32(data, pos);
				_bHaveGetExchange_3_2 = (bool)BitConverter.ToBoolean(data, pos + 4);
				pos = pos + 5;
			}
			if (ver >= 3)
			{
				// Moves three bytes although only the first is read; Save also moves three.
				_FirstTime = data[pos] != 0;
				pos += 3;
				n = (int)BitConverter.ToInt32(data, pos);
				string gamedata = Encoding.ASCII.GetString(data, pos + 4, n);
				pos += 4 + n;
				// The cast expects a JSON object; keys missing from the object keep their current
				// values. unlocklevel, unlockhero and tutorialstep are stored as strings and
				// parsed, while firstcharge and IsBuyGift are plain booleans.
				JsonObject tempJsonObject =
					(JsonObject)SimpleJson.SimpleJson.DeserializeObject(gamedata);
				if (tempJsonObject.ContainsKey("unlocklevel"))
				{
					_isUnlockLevel = byte.Parse((String)tempJsonObject["unlocklevel"])==1;
				}
				if (tempJsonObject.ContainsKey("unlockhero"))
				{
					_bIsUnlockHero = byte.Parse((String)tempJsonObject["unlockhero"]) == 1;
				}
				if (tempJsonObject.ContainsKey("tutorialstep"))
				{
					TutorialStep = int.Parse((String)tempJsonObject["tutorialstep"]);
				}
				if (tempJsonObject.ContainsKey("firstcharge")) {
					_bFirstRecharge = (bool)tempJsonObject["firstcharge"];
				}
				if (tempJsonObject.ContainsKey("IsBuyGift"))
				{
					PublicStaticManage.IsBuyNewPlayerGift = (bool)tempJsonObject["IsBuyGift"];
				}
			}

			// Save writes RedDiamondsPAs in this slot, and loading copies it into VIP as well.
			RedDiamondsPAs = VIP = (int)BitConverter.ToInt16(data, pos); //VIP
			BlueDiamondsPAs = (int)BitConverter.ToInt16(data, pos + 2);//蓝宝石
			pos += 4;
            // Counters are written to the models directly, so loading fires no ItemQtyChanged push
            // and applies no cap.
            _COINS.value = (int)BitConverter.ToInt32(data, pos);
			// Version 1 diamond counts of 10000 or more are set to 0 on load.
			if (ver == 1 && _COINS.value >= 10000)
			{
				_COINS.value = 0;
			}

            _MONEYS.value = System.BitConverter.ToInt32(data, pos + 4); //金币

            // Shells are read as a short and bombs and medkits as one byte each, the same widths
            // Save uses.
            _SHELLS.value = System.BitConverter.ToInt16(data, pos + 8);//炮弹
            _BOMBS.value = data[pos + 10];
			_MEDKITS.value = data[pos + 11];
			pos += 12;
			for (int i = 0; i < _Heroes.Length; ++i)
			{
				// Each hero returns the bytes it read, so the layout relies on HeroItem.Load using
				// exactly what HeroItem.Save wrote.
				pos += _Heroes[i].Load(ver, data, pos);
			}
			return pos - origPos;
		}

		/// <summary>
		/// Starts a fresh game state: FirstTime becomes true, gold, shells, bombs and medkits go to
		/// their initial quantities, and every hero is reset. Diamonds are left as they are. VIP
		/// and RedDiamondsPAs become 1 if BlueDiamondsPAs was above 0, else 0, and BlueDiamondsPAs
		/// is cleared. Values go to the models directly, with no change push.
		/// </summary>
		public void Reset()
		{
			_FirstTime = true;
			int vip = BlueDiamondsPAs > 0 ? 1 : 0;
			VIP = vip;
			RedDiamondsPAs = vip;
			BlueDiamondsPAs = 0;

            _MONEYS.value = ConstValue.ITEM_MONEY_INITIAL_QTY;
            _SHELLS.value = ConstValue.ITEM_SHELL_INITIAL_QTY;
            _BOMBS.value = ConstValue.ITEM_BOMB_INITIAL_QTY;
            _MEDKITS.value = ConstValue.MEDKIT;
			for (byte i = 0; i < _Heroes.Length; ++i)
			{
				_Heroes[i].Reset();
            }
		}

		/// <summary>
		/// Writes the layout Load reads, in the same order, and returns the byte count. data must
		/// have room for the strings, the JSON and every hero block, or CopyTo throws. BitConverter
		/// uses the machine's byte order on both sides.
		/// </summary>
		public int Save(int ver, byte[] data, int pos)
		{
			QualityManager.CFDebug("Save Data");
			int origPos = pos;
            byte[] bytes = Encoding.ASCII.GetBytes(_guims);
			byte[] len = BitConverter.GetBytes(bytes.Length);
			len.CopyTo(data, pos);	//先保存长度
			pos += len.Length;
			bytes.CopyTo(data, pos);//在保存内容
			pos += bytes.Length;


			if (ver >= 2)
			{
				bytes = Encoding.ASCII.GetBytes(_LastFacebookAccessToken);
				len = BitConverter.GetBytes(bytes.Length);
				len.CopyTo(data, pos);
				pos += len.Length;
				bytes.CopyTo(data, pos);
				pos += bytes.Length;

				bytes = BitConverter.GetBytes(_LastFacebookShareStage);
				bytes.CopyTo(data, pos);
				bytes = BitConverter.GetBytes(_bHaveGetExchange_3_2);
				// GetBytes(bool) gives one byte, copied to pos + 4 after the 4-byte share stage.
				System.Buffer.BlockCopy(bytes, 0, data, pos + 4, 1);
				pos = pos + 5;
			}
			if (ver >= 3)
			{
				byte btFirstTime = (byte)(_FirstTime ? 1 : 0);
				data[pos] = btFirstTime;
				// Moves three bytes for the one-byte flag, matching the three Load skips; the two
				// bytes after the flag are not written.
				pos += 3;

				// unlocklevel and unlockhero go in as "1" or "0" strings and tutorialstep as a
				// string, all parsed back by Load; the two booleans stay booleans.
				JsonObject json_data = new JsonObject();
				json_data.Add("unlocklevel", _isUnlockLevel ? "1" : "0");
				json_data.Add("unlockhero", _bIsUnlockHero ? "1" : "0");
				json_data.Add("tutorialstep", TutorialStep.ToString());
				json_data.Add("firstcharge", _bFirstRecharge);
				json_data.Add("IsBuyGift", PublicStaticManage.IsBuyNewPlayerGift);

				// The JSON text is encoded as ASCII and length-prefixed like the other strings.
				bytes = ASCIIEncoding.ASCII.GetBytes(json_data.ToString());
				len = BitConverter.GetBytes(bytes.Length);
				len.CopyTo(data, pos);
				pos += len.Length;
				bytes.CopyTo(data, pos);
				pos += bytes.Length;
			}
			// RedDiamondsPAs and BlueDiamondsPAs are cut to shorts here; Load puts the first into
			// VIP too.
			bytes = System.BitConverter.GetBytes((short)RedDiamondsPAs);//太阳
			bytes.CopyTo(data, pos);
			bytes = System.BitConverter.GetBytes((short)BlueDiamondsPAs); //蓝宝石
			bytes.CopyTo(data, pos + 2);
			pos += 4;
            
			bytes = System.BitConverter.GetBytes(_COINS.value);
			bytes.CopyTo(data, pos);

			bytes = System.BitConverter.GetBytes(_MONEYS.value); // 金币
			bytes.CopyTo(data, pos + 4);

			// The casts keep only the low bytes, which the caps allow: 999 shells fit a short, and
			// 99 bombs or medkits fit a byte.
			bytes = System.BitConverter.GetBytes((short)_SHELLS.value);//炮弹
			bytes.CopyTo(data, pos + 8);
            data[pos + 10] = (byte)_BOMBS.value; //炸弹
			data[pos + 11] = (byte)_MEDKITS.value;//医药包
			pos += 12;
			for (int i = 0; i < _Heroes.Length; i++)
			{
				// Heroes are written in array order, the same order Load reads them.
				pos += _Heroes[i].Save(ver, data, pos);
			}
			return pos - origPos;
		}
	}
}
