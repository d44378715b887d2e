using System;
using System.Collections.Generic;

namespace RENNONOR.Core.Products.ProductManager
{
    /// <summary>
    /// This interface is in charge of managing all the available / unavailable products.
    /// </summary>
    public interface IProductManager
    {
        /// <summary>
        /// Event triggered when there is a product available.
        /// </summary>
        Action<Product> ProductAvailable { get; set; }

        /// <summary>
        /// Event triggered when there is a unsupported product available.
        /// </summary>
        Action<Product> UnsupportedProductAvailable { get; set; }

        /// <summary>
        /// Event triggered when there is a product unavailable.
        /// </summary>
        Action<Product> ProductUnavailable { get; set; }

        /// <summary>
        /// A collection containing all the products that implements this interface - Singleton, Lazy.
        /// </summary>
        HashSet<Product> AllProducts { get; }

        /// <summary>
        /// A collection containing all the products that are available.
        /// </summary>
        HashSet<Product> AvailableProducts { get; }

        /// <summary>
        /// Unloads all the available products - Singleton, Lazy.
        /// </summary>
        /// <returns></returns>
        bool UnloadAvailableProducts();

        /// <summary>
        /// Starts the discovery procedure.
        /// Causes the active discovery managers to start scanning.
        /// </summary>
        void StartDiscovery();

        /// <summary>
        /// Stops the discovery procedure.
        /// Causes the active discovery managers to stop scanning.
        /// </summary>
        void StopDiscovery();
    }
}
