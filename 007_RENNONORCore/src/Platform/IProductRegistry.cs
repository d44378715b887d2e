using System.Collections.Generic;
using RENNONOR.Core.Products;

namespace RENNONOR.Core.Platform
{
	/// <summary>
	/// Both sets are created once and then cached.
	/// </summary>
	public interface IProductRegistry
	{
		HashSet<Product> SupportedProducts { get; } // create on demand, cache, and return registered products - ignores unsupported products

		HashSet<Product> UnsupportedProducts { get; } // create on demand, cache, and return registered products - ignores supported products
	}
}
