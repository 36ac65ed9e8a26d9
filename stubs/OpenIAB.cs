// Stand-in for the OpenIAB billing plug-in: it answers unpaid. A purchase or a restore fails unless the product
// is owned, and only a test's own call to SetOwned marks a product owned.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public enum OptionsVerifyMode
	{
		VERIFY_EVERYTHING
	}

	public enum SearchStrategy
	{
		INSTALLER_THEN_BEST_FIT
	}

	public class Options
	{
		public string[] prefferedStoreNames;
		public OptionsVerifyMode verifyMode;
		public SearchStrategy storeSearchStrategy;
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public static class OpenIAB_iOS
	{
		public const string STORE = "appstore";
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku;
	}

	public class Inventory
	{
		private List<string> purchases;

		public Inventory(List<string> purchases)
		{
			this.purchases = purchases;
		}

		public bool HasPurchase(string sku)
		{
			return purchases.Contains(sku);
		}
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
		public static Action<string> transactionRestoredEvent;
		public static Action<string> restoreFailedEvent;
	}

	public static class OpenIAB
	{
		private static List<string> owned = new List<string>();

		public static void SetOwned(string sku, bool isOwned)
		{
			owned.Remove(sku);
			if (isOwned)
			{
				owned.Add(sku);
			}
		}

		/// <summary>
		/// Does nothing in this stub, so purchases use the sku as given; OpenIAB records the
		/// store's own sku for it.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku)
		{
		}

		public static void init(Options options)
		{
			Console.WriteLine("Billing started: " + string.Join(", ", options.prefferedStoreNames) + ", " + options.verifyMode);
			OpenIABEventManager.billingSupportedEvent();
		}

		public static void queryInventory()
		{
			OpenIABEventManager.queryInventorySucceededEvent(new Inventory(new List<string>(owned)));
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			if (owned.Contains(sku))
			{
				OpenIABEventManager.purchaseSucceededEvent(new Purchase { Sku = sku });
			}
			else
			{
				Console.WriteLine("Billing: " + sku + " not paid");
				OpenIABEventManager.purchaseFailedEvent(-1005, "not paid");
			}
		}

		public static void restoreTransactions()
		{
			if (owned.Count == 0)
			{
				OpenIABEventManager.restoreFailedEvent("nothing to restore");
			}
			foreach (string sku in owned.ToArray())
			{
				OpenIABEventManager.transactionRestoredEvent(sku);
			}
		}
	}
}
