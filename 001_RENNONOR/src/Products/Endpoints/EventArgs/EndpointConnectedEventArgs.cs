/*
 * Carries the product and the endpoint that became connected to event handlers; both are set once
 * in the constructor.
 */
using System;

namespace RENNONOR.Products.Endpoints.EventArgs
{
    public class EndpointConnectedEventArgs : System.EventArgs
    {
        public Product Product { get; private set; }
        public ProductEndpoint Endpoint { get; private set; }

        public EndpointConnectedEventArgs(Product product, ProductEndpoint endpoint)
        {
            this.Product = product;
            this.Endpoint = endpoint;
        }
    }
}
