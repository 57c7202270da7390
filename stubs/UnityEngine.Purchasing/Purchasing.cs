// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that initializes with the products it is given, none of them bought,
// and answers every purchase unpaid (OnPurchaseFailed). Only tests may make it pay or show a product as bought before.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public class ProductDefinition
	{
		public string id { get; }
		public string storeSpecificId { get; }
		public ProductType type { get; }
		public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
	}

	public class ProductMetadata
	{
		public string localizedTitle { get; internal set; } = "";
	}

	public class Product
	{
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		public bool availableToPurchase { get; internal set; } = true;
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }
		public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
		internal Product(ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		readonly Product[] products;
		internal ProductCollection(Product[] products) { this.products = products; }
		public Product[] all { get { return products; } }
		public Product WithID(string id) { return products.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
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
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		ConfigurationBuilder() { }
		/// <summary>
		/// Both purchasing modules are ignored here, while in Unity IAP the modules decide which
		/// store the builder sets up.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			if (!products.Any(p => p.id == id)) products.Add(new ProductDefinition(id, id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// ---- test-only switches: nothing in the stand-ins, the host or the scripts sets these; only tests do. ----
		// When true, InitiatePurchase pays: the product gets a receipt and the listener's ProcessPurchase is called.
		public static bool TestPays;
		// Products the store shows as bought before (id -> localized title); they come with a receipt when the store initializes.
		public static readonly Dictionary<string, string> TestBoughtBefore = new Dictionary<string, string>();
		// Puts both switches back (they are not touched by Engine.Reset).
		public static void TestResetStore() { TestPays = false; TestBoughtBefore.Clear(); }

		/// <summary>
		/// The listener gets its OnInitialized or OnInitializeFailed answer before Initialize
		/// returns, on the same call stack, whereas Unity IAP initializes asynchronously and calls
		/// the listener later.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (builder.products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
			var products = builder.products.Select(d =>
			{
				var p = new Product(d);
				// The localized title is the product id unless a test names one, where Unity IAP
				// takes the title from the store.
				p.metadata.localizedTitle = TestBoughtBefore.TryGetValue(d.id, out var title) ? title : d.id;
				if (TestBoughtBefore.ContainsKey(d.id)) GiveReceipt(p);
				return p;
			}).ToArray();
			var controller = new Controller(listener, new ProductCollection(products));
			listener.OnInitialized(controller, controller);
		}

		static int transactions;
		static void GiveReceipt(Product p)
		{
			p.transactionID = "T" + (++transactions);
			p.receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + p.transactionID + "\",\"Payload\":\"" + p.definition.id + "\"}";
		}

		class Controller : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;
			public ProductCollection products { get; }
			public Controller(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

			public void InitiatePurchase(Product product)
			{
				if (product == null || !product.availableToPurchase) { listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable); return; }
				if (product.definition.type != ProductType.Consumable && product.hasReceipt) { listener.OnPurchaseFailed(product, PurchaseFailureReason.DuplicateTransaction); return; }
				if (!TestPays) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
				GiveReceipt(product);
				// ProcessPurchase's result is not read, so a Pending answer changes nothing here,
				// unlike Unity IAP, which keeps redelivering a pending purchase until it is
				// confirmed.
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}

			public T GetExtension<T>() where T : IStoreExtension { return this is T t ? t : default(T); }

			// hands the listener again each product bought before, then reports success
			public void RestoreTransactions(Action<bool> callback)
			{
				foreach (var p in products.all.Where(p => p.hasReceipt)) listener.ProcessPurchase(new PurchaseEventArgs(p));
				callback?.Invoke(true);
			}
		}
	}
}
