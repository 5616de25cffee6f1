using System;
using SimpleJson;

namespace DataCentral
{
	/// <summary>
	/// Every property reads the Itemshop row at call time, so Id must be set before any of them are
	/// used.
	/// </summary>
	class ShopItemModel : IShopItem
	{
		public ShopItemModel()
		{
		}

		public int Id { get; set; }

		#region IShopItem implementation

		public float Value
		{
			get
			{
				return LocalData.Itemshop[this.Id].consumegold;
			}
		}

		public int Cost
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
				return LocalData.Itemshop[this.Id].Commodity;
			}
		}

		public string Info
		{
			get
			{
				return LocalData.Itemshop[this.Id].Describe;
			}
		}

		public void Buy(PaymentMethod method, Action<JsonObject> action)
		{
			// Outside an ItemManager visitor the purchase is dropped and action is never called.
			var manager = Visitor.Instance as ItemManager;
			if (manager != null)
			{
				manager.BuyItem(this.Id, method, -1, action);
			}
		}

		#endregion
	}

	/// <summary>
	/// Level is the recharge row's type. Buy ignores the payment method.
	/// </summary>
	class RechargeItemModel : IShopItem
	{
		public RechargeItemModel()
		{
		}

		public int Id { get; set; }

		#region IShopItem implementation

		public float Value
		{
			get
			{
				return LocalData.Recharge[this.Id].JK_monet;
			}
		}

		public int Level
		{
			get
			{
				return LocalData.Recharge[this.Id].type;
			}
		}

		public string Name
		{
			get
			{
				return LocalData.Recharge[this.Id].Commodity;
			}
		}

		public string Info
		{
			get
			{
				return LocalData.Recharge[this.Id].Comment;
			}
		}

		public void Buy(PaymentMethod method, Action<JsonObject> action)
		{
			var manager = Visitor.Instance as ItemManager;
			if (manager != null)
			{
				manager.Recharge(this.Id, action);
			}
		}

		#endregion
	}
}
