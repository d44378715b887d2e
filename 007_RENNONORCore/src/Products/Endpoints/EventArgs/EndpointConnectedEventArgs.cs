/*
 * Event data that pairs a product with an endpoint, for handlers told that an endpoint connected.
 */
using System;

namespace RENNONOR.Core.Products.Endpoints.EventArgs
{
    public class EndpointConnectedEventArgs : System.EventArgs
    {
        public Product Product { get; private set; }
        public ProductEndpoint Endpoint { get; private set; }

        /// <summary>
        /// Neither argument is checked, so a null goes straight into the property.
        /// </summary>
        public EndpointConnectedEventArgs(Product product, ProductEndpoint endpoint)
        {
            Product = product;
            this.Endpoint = endpoint;
        }

    }
}
