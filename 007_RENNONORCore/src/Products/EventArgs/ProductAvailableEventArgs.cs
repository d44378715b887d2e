/*
 * Event data naming the product that became available; only the constructor sets it.
 */
using System;

namespace RENNONOR.Core.Products.EventArgs
{
    public class ProductAvailableEventArgs : System.EventArgs
    {
        public Product Product { get; private set; }

        public ProductAvailableEventArgs(Product product)
        {
            Product = product;
        }
    }
}
