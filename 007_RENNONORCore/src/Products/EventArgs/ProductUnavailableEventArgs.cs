/*
 * Event data naming the product that became unavailable; only the constructor sets it.
 */
using System;

namespace RENNONOR.Core.Products.EventArgs
{
    public class ProductUnavailableEventArgs : System.EventArgs
    {
        public Product Product { get; private set; }

        public ProductUnavailableEventArgs(Product product)
        {
            Product = product;
        }
    }
}
