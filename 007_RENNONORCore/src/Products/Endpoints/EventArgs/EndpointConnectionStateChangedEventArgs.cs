/*
 * Event data carrying a product, an endpoint and a connection state value, all set once in the
 * constructor.
 */
using System;
using RENNONOR.Core.Platform;

namespace RENNONOR.Core.Products.Endpoints.EventArgs
{
    public class EndpointConnectionStateChangedEventArgs : System.EventArgs
    {
        public Product Product { get; private set; }
        public ProductEndpoint Endpoint { get; private set; }
        /// <summary>
        /// The private setter means handlers can read the state passed in but cannot change it
        /// after construction.
        /// </summary>
        public CONNECTION_STATE ConnectionState { get; private set; }


        public EndpointConnectionStateChangedEventArgs(Product product, ProductEndpoint endpoint, CONNECTION_STATE connectionState)
        {
            Product = product;
            Endpoint = endpoint;
            ConnectionState = connectionState;
        }
    }
}
