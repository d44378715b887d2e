/*
 * Lifecycle hooks for an object tied to a view: appearing, disappearing, and Start with a Product.
 */
using RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Desktop.Interfaces
{
    public interface ILifecycleObject
    {
        void OnAppearing();

        void OnDisappearing();

        void Start(Product product);
    }
}
