/*
 * Carries the product, endpoint and new connection state of an endpoint state change to event
 * handlers. All three are set once in the constructor and have private setters.
 */
using System;
using RENNONOR.Platform;

namespace RENNONOR.Products.Endpoints.EventArgs
{
    public class EndpointConnectionStateChangedEventArgs : System.EventArgs
    {
        public Product Product { get; private set; }
        public ProductEndpoint Endpoint { get; private set; }
        public CONNECTION_STATE ConnectionState { get; private set; }

        public EndpointConnectionStateChangedEventArgs(Product product, ProductEndpoint endpoint, CONNECTION_STATE connectionState)
        {
            this.Product = product;
            this.Endpoint = endpoint;
            this.ConnectionState = connectionState;
        }
    }
}
