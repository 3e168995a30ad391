// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that initializes with the products it is
// given and answers every purchase unpaid (OnPurchaseFailed). Only a test's own call
// (StoreStandIn.PayNextPurchase = true) makes the next purchase pay, with a receipt this store made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { NoProductsAvailable }

	public interface IPurchasingModule { }
	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions (Action<bool> callback); }

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IExtensionProvider { T GetExtension<T> () where T : IStoreExtension; }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	/// <summary>Store-specific ids of a product: id -> store names.</summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> byStore = new Dictionary<string, string> ();
		public void Add (string id, params string[] stores) { foreach (var s in stores) byStore[s] = id; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator () { return byStore.GetEnumerator (); }
		IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator (); }
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductDefinition (string id, string storeSpecificId) { this.id = id; this.storeSpecificId = storeSpecificId; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get { return true; } }
		public string receipt { get; internal set; }
		internal Product (ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		readonly List<Product> all;
		internal ProductCollection (List<Product> all) { this.all = all; }
		public Product WithID (string id) { return all.FirstOrDefault (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		internal PurchaseEventArgs (Product p) { purchasedProduct = p; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> Products = new List<ProductDefinition> ();
		public static ConfigurationBuilder Instance (IPurchasingModule module) { return new ConfigurationBuilder (); }

		public ConfigurationBuilder AddProduct (string id, ProductType type) { return AddProduct (id, type, null); }

		/// <summary>A product added again replaces the earlier definition, its store id taken from this store's entry.</summary>
		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs)
		{
			string storeId = id;
			if (storeIDs != null)
				foreach (var kv in storeIDs)
					if (kv.Key == GooglePlay.Name) storeId = kv.Value;
			Products.RemoveAll (p => p.id == id);
			Products.Add (new ProductDefinition (id, storeId));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>Asynchronous as in Unity: the listener hears OnInitialized on the next frame.</summary>
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new StoreStandIn (listener, builder.Products.Select (d => new Product (d)).ToList ());
			StoreStandIn.Later (0, () => {
				if (builder.Products.Count == 0)
					listener.OnInitializeFailed (InitializationFailureReason.NoProductsAvailable);
				else
					listener.OnInitialized (store, store);
			});
		}
	}

	/// <summary>The store behind UnityPurchasing: every purchase is unpaid unless PayNextPurchase is set.</summary>
	public class StoreStandIn : IStoreController, IExtensionProvider
	{
		/// <summary>Set only by a test: the next purchase pays and ProcessPurchase gets a receipt made here.</summary>
		public static bool PayNextPurchase;

		/// <summary>A purchase is answered after this much game time, as a person takes a while in the store's dialog.</summary>
		const float PurchaseSeconds = 1f;
		static readonly List<KeyValuePair<float, Action>> queue = new List<KeyValuePair<float, Action>> ();
		readonly IStoreListener listener;
		public ProductCollection products { get; private set; }

		internal StoreStandIn (IStoreListener listener, List<Product> list)
		{
			this.listener = listener;
			products = new ProductCollection (list);
		}

		public void InitiatePurchase (Product product)
		{
			bool paid = PayNextPurchase;
			PayNextPurchase = false;
			Later (PurchaseSeconds, () => {
				if (!paid) {
					listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				product.receipt = "{\"Store\":\"" + GooglePlay.Name + "\",\"TransactionID\":\"" + Guid.NewGuid ().ToString ("N")
					+ "\",\"Payload\":\"{\\\"productId\\\":\\\"" + product.definition.storeSpecificId + "\\\"}\"}";
				listener.ProcessPurchase (new PurchaseEventArgs (product));
			});
		}

		public T GetExtension<T> () where T : IStoreExtension { return default (T); }

		internal static void Later (float seconds, Action a)
		{
			queue.Add (new KeyValuePair<float, Action> (Time.time + seconds, a));
			Engine.Frame -= Run;
			Engine.Frame += Run;
		}

		static void Run ()
		{
			var due = queue.Where (q => q.Key <= Time.time).ToList ();
			queue.RemoveAll (due.Contains);
			if (queue.Count == 0)
				Engine.Frame -= Run;
			foreach (var q in due) q.Value ();
		}
	}
}
