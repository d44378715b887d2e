/*
 * Carries the product and the endpoint that disconnected to event handlers; both are fixed at
 * construction.
 */
using System;

namespace RENNONOR.Products.Endpoints.EventArgs
{
    public class EndpointDisconnectedEventArgs : System.EventArgs
    {
        public Product Product { get; private set; }
        public ProductEndpoint Endpoint { get; private set; }

        public EndpointDisconnectedEventArgs(Product product, ProductEndpoint endpoint)
        {
            this.Product = product;
            this.Endpoint = endpoint;
        }
    }
}
