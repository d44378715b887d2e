/*
 * Creates one instance of each of six product types and routes their connection-state changes into
 * a single manager event. The device manager comes from the Xamarin.Forms dependency service and
 * the workflow manager from the locator, both resolved once in the constructor. Every product gets
 * the same callback, so a state change on any of them is raised as
 * ProductConnectionStateChangedEventHandler with this manager as sender. The product lists are
 * rebuilt on each read rather than stored, and errors passed to OnProductError are raised again as
 * ProductErrorEventHandler.
 */
using System;
using Xamarin.Forms;
using RENNONOR.Platform;
using System.Collections.Generic;
using RENNONOR.Products.S700v1;
using RENNONOR.Products.Viper;
using RENNONOR.Products.S700v2;
using RENNONOR.Locator;
using RENNONOR.Products.Workflows;
using static RENNONOR.Platform.CONNECTION_STATE;
using RENNONOR.Products.EventArgs;

namespace RENNONOR.Products
{
    public class ProductManager : IProductManager
    {
        // ProductEndpoint events
        public event EventHandler<ProductConnectionStateChangedEventArgs> ProductConnectionStateChangedEventHandler;
        public event EventHandler<Error> ProductErrorEventHandler;
        
        public S700v1PProduct S700v1P { get; private set; }
        public S700v1XProduct S700v1X { get; private set; }
        public ViperPProduct ViperP { get; private set; }
        public ViperXProduct ViperX { get; private set; }
        public S700v2PProduct S700v2P { get; private set; }
        public S700v2XProduct S700v2X { get; private set; }

        /// <summary>
        /// A new list on every read, always in this fixed order; changing the returned list does
        /// not change the products the manager holds.
        /// </summary>
        public List<Product> Products { get { return new List<Product>{S700v1P, S700v1X, ViperP, ViperX, S700v2P, S700v2X}; } }
        /// <summary>
        /// Filters Products by IsConnected, which holds while any endpoint of the product is
        /// CONNECTED; for example, with only ViperX connected it returns one item.
        /// </summary>
        public List<Product> ConnectedProducts { 
            get { 
                List<Product> products = new List<Product>();
                foreach (Product prod in Products)
                {
                    if (prod.IsConnected)
                    {
                        products.Add(prod);
                    }
                }
                return products; 
            }
        }

        public IIODeviceManager DeviceManager { get; private set; }
        public IWorkflowManager WorkflowManager { get; private set; }

        public ProductManager()
        {
            Logger.I("ProductManager()");

            // GlobalInstance makes every caller share the one registered instance instead of
            // creating a new one.
            DeviceManager = DependencyService.Get<IIODeviceManager>(DependencyFetchTarget.GlobalInstance);
            WorkflowManager = RENNONORLocator.Instance.Resolve<IWorkflowManager>();

            // All six products share this callback, so subscribers see this manager, not the
            // product, as the event sender.
            Action<Product, CONNECTION_STATE> connectionStateChanged = (product, connectionState) =>
            {
                OnProductConnectionStateChanged(product, connectionState);
            };

            S700v1P = new S700v1PProduct { ProductConnectionStateChanged = connectionStateChanged };
            S700v1X = new S700v1XProduct { ProductConnectionStateChanged = connectionStateChanged };
            ViperP = new ViperPProduct { ProductConnectionStateChanged = connectionStateChanged };
            ViperX = new ViperXProduct { ProductConnectionStateChanged = connectionStateChanged };
            S700v2P = new S700v2PProduct { ProductConnectionStateChanged = connectionStateChanged };
            S700v2X = new S700v2XProduct { ProductConnectionStateChanged = connectionStateChanged };
        }

        public void OnProductConnectionStateChanged(Product product, CONNECTION_STATE connectionState)
        {
            Logger.I("OnProductConnectionStateChanged()");

            if (ProductConnectionStateChangedEventHandler != null)
            {
                ProductConnectionStateChangedEventArgs eventArgs = new ProductConnectionStateChangedEventArgs(product, connectionState);
                ProductConnectionStateChangedEventHandler(this, eventArgs);
            }
        }

        public void OnProductError(Error error)
        {
            Logger.I("OnProductError()");

            if (ProductErrorEventHandler != null)
            {
                ProductErrorEventHandler(this, error);
            }

        }
    }
}
