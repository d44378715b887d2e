/*
 * Empty abstract base for product events, holding no state.
 */
using RENNONOR.Core.Platform;

namespace RENNONOR.Core.Products.Events
{
    public abstract class ProductEvent
    {
        public ProductEvent()
        {
        }
    }
}
