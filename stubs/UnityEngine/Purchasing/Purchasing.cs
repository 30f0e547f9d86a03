// Stand-in for Unity's in-app purchasing and the app store behind it (not the real store): it
// answers unpaid. Every purchase is declined unless a test's own call sets ApprovePurchases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, Unknown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }

	public static class GooglePlay { public const string Name = "GooglePlay"; }

	/// <summary>
	/// A product's id in each store.
	/// </summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

		public void Add(string id, string store) { byStore[store] = id; }

		public string ForStore(string store, string defaultId) { return byStore.ContainsKey(store) ? byStore[store] : defaultId; }

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return byStore.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public string storeSpecificId { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		public bool availableToPurchase { get; internal set; }
		public string receipt { get; internal set; }
		public bool hasReceipt { get { return receipt != null; } }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// Takes only the Google Play id, falling back to the plain id, whatever store the game
			// runs on; Unity picks the id for the current store.
			products.Add(new ProductDefinition { id = id, type = type, storeSpecificId = storeIDs.ForStore(GooglePlay.Name, id) });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// The price shown for each product id; the host may fill it. A product without one shows "".
		/// </summary>
		public static readonly Dictionary<string, string> Prices = new Dictionary<string, string>();

		/// <summary>
		/// False: every payment is declined. Only a test's own call may set it.
		/// </summary>
		public static bool ApprovePurchases;

		/// <summary>
		/// Calls OnInitialized before returning, while Unity's purchasing reports initialization
		/// later through the listener.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener);
			foreach (var d in builder.products)
			{
				string price;
				Prices.TryGetValue(d.id, out price);
				store.products.all.Add(new Product { definition = d, availableToPurchase = true, metadata = new ProductMetadata { localizedPriceString = price ?? "" } });
			}
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;

			public Store(IStoreListener listener) { this.listener = listener; products = new ProductCollection(); }

			public ProductCollection products { get; private set; }

			public void InitiatePurchase(Product product)
			{
				if (!ApprovePurchases)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				if (product.definition.type != ProductType.Consumable) product.receipt = "receipt:" + product.definition.storeSpecificId;
				// The returned result is ignored, so a Pending purchase is never held for later
				// completion as Unity would hold it.
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}

			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

			/// <summary>
			/// Reports success at once and re-delivers no earlier purchase through ProcessPurchase,
			/// as Unity's restore does.
			/// </summary>
			public void RestoreTransactions(Action<bool> callback) { callback(true); }
		}
	}
}
