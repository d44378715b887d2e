using System.Collections.Generic;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;

namespace RENNONOR.App.Evvezo.Android.Platform
{
	/// <summary>
	/// The headset models this app accepts: the Evvezo app is the SYN Buds' app, and it rejects
	/// no model by name.
	/// </summary>
	public class ProductRegistry : IProductRegistry
	{
		HashSet<Product> _supportedProducts;
		HashSet<Product> _unsupportedProducts;

		/// <summary>
		/// Built on first access and cached, so every caller gets the same set.
		/// </summary>
		public HashSet<Product> SupportedProducts =>
			_supportedProducts ??= new HashSet<Product>
			{
				new SynBudsProduct(),
			};

		public HashSet<Product> UnsupportedProducts =>
			_unsupportedProducts ??= new HashSet<Product>();
	}
}
