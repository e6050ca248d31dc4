// Stand-in for Unity IAP's Product, its definition, metadata and collection, and PurchaseEventArgs, written from this project's calls.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }

		public ProductDefinition(string id)
		{
			this.id = id;
			storeSpecificId = id;
		}
	}

	/// <summary>
	/// Price and currency are fixed at empty or zero here, where Unity fills them from the store's
	/// product data.
	/// </summary>
	public class ProductMetadata
	{
		public string localizedPriceString { get { return ""; } }
		public decimal localizedPrice { get { return 0m; } }
		public string isoCurrencyCode { get { return ""; } }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		/// <summary>
		/// Always true here, unlike Unity, where the store decides.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
		public string receipt { get; private set; }

		public Product(string id, ProductType type, string receipt = null)
		{
			definition = new ProductDefinition(id);
			metadata = new ProductMetadata();
			this.receipt = receipt;
		}
	}

	public class ProductCollection
	{
		private readonly List<Product> all = new List<Product>();

		internal void Add(Product product)
		{
			if (WithID(product.definition.id) == null)
			{
				all.Add(product);
			}
		}

		public Product WithID(string id)
		{
			return all.Find(product => product.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}
}
