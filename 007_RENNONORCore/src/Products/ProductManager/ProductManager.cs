using System;
using System.Collections.Generic;
using Xamarin.Forms;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Endpoints;

namespace RENNONOR.Core.Products.ProductManager
{
    /// <summary>
    /// Takes the products the host registers through IProductRegistry, hands the device
    /// configurations of their endpoints to the platform IIODeviceManager, and reports each product
    /// as it becomes available or unavailable. Availability is decided by the product itself (from
    /// its endpoints' connection states); this manager keeps the set and passes it on.
    /// </summary>
    public class ProductManager : IProductManager
    {
        #region Properties

        public Action<Product> ProductAvailable { get; set; }

        public Action<Product> UnsupportedProductAvailable { get; set; }

        public Action<Product> ProductUnavailable { get; set; }

        /// <summary>
        /// The supported and the unsupported products of the registry. Built, and registered with
        /// the device manager, on first use.
        /// </summary>
        public HashSet<Product> AllProducts
        {
            get
            {
                RegisterProducts();
                return _allProducts;
            }
        }

        /// <summary>
        /// Supported products that have reported themselves available and not unavailable since.
        /// </summary>
        public HashSet<Product> AvailableProducts { get; private set; }

        /// <summary>
        /// The platform device manager, fetched from the Xamarin.Forms DependencyService (the same
        /// global instance the endpoints use to find their devices).
        /// </summary>
        public IIODeviceManager DeviceManager => _deviceManager ??= DependencyService.Get<IIODeviceManager>();

        #endregion

        #region Fields

        private IIODeviceManager _deviceManager;

        private HashSet<Product> _supportedProducts;

        private HashSet<Product> _unsupportedProducts;

        private HashSet<Product> _allProducts;

        readonly object LOCK_Products = new object();

        readonly object LOCK_AvailableProducts = new object();

        #endregion

        #region Constructors

        public ProductManager()
        {
            Logger.I("ProductManager()");

            AvailableProducts = new HashSet<Product>();
        }

        #endregion

        #region IProductManager

        /// <summary>
        /// Only products that are loaded are unloaded; they stay available (still attached), and
        /// discovery is not restarted by the unload. Returns true when at least one product was
        /// unloaded.
        /// </summary>
        public bool UnloadAvailableProducts()
        {
            Logger.T();

            List<Product> availableProducts;
            lock (LOCK_AvailableProducts)
            {
                availableProducts = new List<Product>(AvailableProducts);
            }

            bool unloaded = false;
            foreach (Product product in availableProducts)
            {
                if (product.IsLoaded)
                {
                    Logger.I($"Unloading available product: {product}");

                    product.Unload(false, false);

                    unloaded = true;
                }
            }

            return unloaded;
        }

        /// <summary>
        /// Registers the products with the device manager on the first call, then asks it to scan
        /// with this manager as the observer. Devices found are reported through the products'
        /// endpoints.
        /// </summary>
        public void StartDiscovery()
        {
            Logger.I();

            RegisterProducts();

            DeviceManager.StartDiscovery(this);
        }

        /// <summary>
        /// Withdraws this manager as a discovery observer; the device manager stops scanning once
        /// no observer is left.
        /// </summary>
        public void StopDiscovery()
        {
            Logger.I();

            DeviceManager.StopDiscovery(this);
        }

        #endregion

        #region Product events

        protected virtual void OnProductAvailable(Product product)
        {
            Logger.I($"product: {product}");

            lock (LOCK_AvailableProducts)
            {
                AvailableProducts.Add(product);
            }

            ProductAvailable?.Invoke(product);
        }

        protected virtual void OnProductUnavailable(Product product)
        {
            Logger.I($"product: {product}");

            lock (LOCK_AvailableProducts)
            {
                AvailableProducts.Remove(product);
            }

            ProductUnavailable?.Invoke(product);
        }

        protected virtual void OnUnsupportedProductAvailable(Product product, ProductEndpoint endpoint)
        {
            Logger.I($"product: {product}, endpoint: {endpoint}");

            UnsupportedProductAvailable?.Invoke(product);
        }

        #endregion

        #region Registration

        /// <summary>
        /// Runs once. The configurations must reach the device manager before the endpoints ask it
        /// for their devices, because it only hands out devices for registered configurations.
        /// </summary>
        private void RegisterProducts()
        {
            lock (LOCK_Products)
            {
                if (_allProducts != null)
                {
                    return;
                }

                IProductRegistry registry = DependencyService.Get<IProductRegistry>();
                if (registry == null)
                {
                    Logger.E("No IProductRegistry registered -- no products to discover.");
                }

                _supportedProducts = registry?.SupportedProducts ?? new HashSet<Product>();
                _unsupportedProducts = registry?.UnsupportedProducts ?? new HashSet<Product>();

                _allProducts = new HashSet<Product>(_supportedProducts);
                _allProducts.UnionWith(_unsupportedProducts);

                Logger.I($"Registering {_supportedProducts.Count} supported and {_unsupportedProducts.Count} unsupported products.");

                DeviceManager.RegisterConfigurations(IODeviceConfigurations(_supportedProducts));
                DeviceManager.RegisterUnsupportedConfigurations(IODeviceConfigurations(_unsupportedProducts));

                foreach (Product product in _supportedProducts)
                {
                    product.ProductAvailable -= OnProductAvailable;
                    product.ProductUnavailable -= OnProductUnavailable;
                    product.ProductAvailable += OnProductAvailable;
                    product.ProductUnavailable += OnProductUnavailable;

                    foreach (ProductEndpoint endpoint in product.Endpoints)
                    {
                        endpoint?.RegisterForDeviceEvents();
                    }
                }

                foreach (Product product in _unsupportedProducts)
                {
                    foreach (ProductEndpoint endpoint in product.Endpoints)
                    {
                        if (endpoint == null)
                        {
                            continue;
                        }

                        // An unsupported product is never loaded, so it is only announced; it does
                        // not join AvailableProducts.
                        endpoint.UnsupportedEndpointAttached += (attachedEndpoint, previousState, newState) => OnUnsupportedProductAvailable(product, attachedEndpoint);
                        endpoint.RegisterForUnsupportedDeviceEvents();
                    }
                }
            }
        }

        private static List<Dictionary<string, object>> IODeviceConfigurations(IEnumerable<Product> products)
        {
            var configurations = new List<Dictionary<string, object>>();
            foreach (Product product in products)
            {
                foreach (ProductEndpoint endpoint in product.Endpoints)
                {
                    if (endpoint != null)
                    {
                        configurations.AddRange(endpoint.IODeviceConfigurations);
                    }
                }
            }
            return configurations;
        }

        #endregion
    }
}
