// Stand-in for the Soomla store (billing service), not the store itself: the goods and events that
// SoomlaTest and SoomlaFoo use. It takes no payment: a purchase starts and then ends in the store's
// error, unless a test's own call sets Paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		VirtualGood[] GetGoods();
	}

	public class VirtualCurrency
	{
	}

	public class VirtualCurrencyPack
	{
	}

	public class VirtualCategory
	{
	}

	public class MarketItem
	{
		public enum Consumable
		{
			NONCONSUMABLE,
			CONSUMABLE,
			SUBSCRIPTION
		}

		public string ProductId;
		public Consumable consumable;
		public double Price;

		public MarketItem(string productId, Consumable consumable, double price)
		{
			ProductId = productId;
			this.consumable = consumable;
			Price = price;
		}
	}

	public class PurchaseWithMarket
	{
		public MarketItem MarketItem;

		public PurchaseWithMarket(MarketItem marketItem)
		{
			MarketItem = marketItem;
		}
	}

	public abstract class PurchasableVirtualItem
	{
		public string Name;
		public string Description;
		public string ItemId;
		public PurchaseWithMarket PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>Bought once, kept for good.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>Used up and bought again.</summary>
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<string> OnUnexpectedErrorInStore;
	}

	public static class SoomlaStore
	{
		static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();

		/// <summary>The stand-in answers unpaid; only a test's own call sets this.</summary>
		public static bool Paid;

		/// <summary>Keeps the assets' goods by product id.</summary>
		public static void Initialize(IStoreAssets assets)
		{
			goods.Clear();
			foreach (VirtualGood good in assets.GetGoods())
				goods[good.PurchaseType.MarketItem.ProductId] = good;
		}

		/// <summary>Starts the purchase of a product; unpaid, or of an unknown product, it ends in the store's error.</summary>
		public static void BuyMarketItem(string productId, string payload)
		{
			VirtualGood good;
			if (!goods.TryGetValue(productId, out good))
			{
				Fail("no product " + productId + " in the store");
				return;
			}
			if (StoreEvents.OnMarketPurchaseStarted != null)
				StoreEvents.OnMarketPurchaseStarted(good);
			if (!Paid)
			{
				Fail("purchase of " + productId + " was not paid");
				return;
			}
			if (StoreEvents.OnMarketPurchase != null)
				StoreEvents.OnMarketPurchase(good, payload, new Dictionary<string, string>());
			if (StoreEvents.OnItemPurchased != null)
				StoreEvents.OnItemPurchased(good, payload);
		}

		static void Fail(string error)
		{
			Debug.Log("SoomlaStore: " + error);
			if (StoreEvents.OnUnexpectedErrorInStore != null)
				StoreEvents.OnUnexpectedErrorInStore(error);
		}
	}
}
