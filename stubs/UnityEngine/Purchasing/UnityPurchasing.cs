// Stand-in for Unity IAP's UnityPurchasing, ConfigurationBuilder and StandardPurchasingModule (an unpaid store that answers on a later frame), written from this project's calls.
using System;
using System.Collections;

namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();

		/// <summary>
		/// The module argument is ignored here.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new Product(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		private class Store : IStoreController, IExtensionProvider
		{
			private readonly IStoreListener listener;

			public Store(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			public ProductCollection products { get; private set; }

			/// <summary>
			/// Every purchase here fails with PaymentDeclined on the next frame, while Unity passes
			/// the request to the store, which can complete it through ProcessPurchase.
			/// </summary>
			public void InitiatePurchase(Product product)
			{
				Later(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
			}
		}

		private class Runner : MonoBehaviour
		{
		}

		private static Runner runner;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store(listener, builder.products);
			Later(() => listener.OnInitialized(store, store));
		}

		private static void Later(Action answer)
		{
			if (runner == null)
			{
				GameObject holder = new GameObject("UnityPurchasing");
				Object.DontDestroyOnLoad(holder);
				runner = holder.AddComponent<Runner>();
			}
			runner.StartCoroutine(AnswerNextFrame(answer));
		}

		private static IEnumerator AnswerNextFrame(Action answer)
		{
			yield return null;
			answer();
		}
	}
}
