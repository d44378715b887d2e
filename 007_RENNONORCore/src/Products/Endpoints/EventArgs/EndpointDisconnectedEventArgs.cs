/*
 * Event data pairing a product with an endpoint for a disconnect notification; unlike the
 * state-change data, it holds no connection state.
 */
using System;

namespace RENNONOR.Core.Products.Endpoints.EventArgs
{
    public class EndpointDisconnectedEventArgs : System.EventArgs
    {
        public Product Product { get; private set; }
        public ProductEndpoint Endpoint { get; private set; }

        public EndpointDisconnectedEventArgs(Product product, ProductEndpoint endpoint)
        {
            Product = product;
            Endpoint = endpoint;
        }
    }
}
