// Stand-in for the store's billing API (UnityEngine.Purchasing), with only what OnlineShop calls.
// It answers every purchase and restore as unpaid. Only a test's own call may set it to answer
// paid; then it remembers the non-consumables bought, and a restore gives them back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined }

	public enum InitializationFailureReason { PurchasingUnavailable }

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }

		public bool availableToPurchase
		{
			// This stub reports every product as purchasable, while the real Product reflects what
			// the store returned for it.
			get { return true; }
		}
	}

	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();

		public Product WithID(string id)
		{
			return all.FirstOrDefault(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(StandardPurchasingModule first)
		{
			// The module argument is ignored here.
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.all.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store { listener = listener, products = builder.products };
			// The listener is told synchronously, inside the Initialize call, whereas Unity IAP
			// answers only after the store has been reached.
			listener.OnInitialized(store, store);
		}
	}

	internal class Store : IStoreController, IExtensionProvider, IAppleExtensions
	{
		/// <summary>Set only by a test's own call.</summary>
		internal static bool answersPaid;
		internal static HashSet<string> owned = new HashSet<string>();

		internal IStoreListener listener;

		public ProductCollection products { get; internal set; }

		public void InitiatePurchase(Product product)
		{
			if (!answersPaid)
			{
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			if (product.definition.type == ProductType.NonConsumable)
				owned.Add(product.definition.id);
			listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return (T)(IStoreExtension)this;
		}

		public void RestoreTransactions(Action<bool> callback)
		{
			if (answersPaid)
				foreach (Product product in products.all.Where(p => owned.Contains(p.definition.id)))
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			callback(answersPaid);
		}
	}
}
