using System;
using SimpleJson;

namespace DataCentral
{
	/// <summary>
	/// Every property reads the Items row at call time, so Id must be set before any of them are
	/// used.
	/// </summary>
	class ShopItemModel : IShopItem
	{
		public ShopItemModel()
		{
		}

		public int ID { get; set; }

		#region IShopItem implementation

		public float Price
		{
			get
			{
				return LocalData.Items[this.ID].DiamondPrice;
			}
		}

		public int Qty
		{
			get
			{
				return 1;
			}
		}

		public string Name
		{
			get
			{
				return LocalData.Items[this.ID].Name;
			}
		}

		public string Description
		{
			get
			{
				return LocalData.Items[this.ID].Description;
			}
		}

		public void Buy(PaymentMethod method, Action<JsonObject> action)
		{
			var manager = Visitor.itemManager;
			if (manager != null)
			{
				manager.BuyItem(this.ID, method, -1, action);
			}
		}

		#endregion
	}

	/// <summary>
	/// Qty is the recharge row's diamond amount. Buy ignores the payment method.
	/// </summary>
	class RechargeItemModel : IShopItem
	{
		public RechargeItemModel()
		{
		}

		public int ID { get; set; }

		#region IShopItem implementation

		public float Price
		{
			get
			{
				return LocalData.ToneCoins[this.ID].Price;
			}
		}

		public int Qty
		{
			get
			{
				return LocalData.ToneCoins[this.ID].Amount;
			}
		}

		public string Name
		{
			get
			{
				return LocalData.ToneCoins[this.ID].Name;
			}
		}

		public string Description
		{
			get
			{
				return LocalData.ToneCoins[this.ID].Description;
			}
		}

		public void Buy(PaymentMethod method, Action<JsonObject> action)
		{
			var manager = Visitor.itemManager;
			if (manager != null)
			{
				manager.Recharge(this.ID, action);
			}
		}

		#endregion
	}
}
