/*
 * Home screen view model for the S700v1 X product: Start keeps the product cast to S700v1XProduct,
 * and OnAppearing runs the base logic only once that cast has succeeded; the platform title is
 * fixed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v1;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1
{
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
    public class HomeS700v1XMobileViewModel : HomeS700v1ViewModel
    {
        protected S700v1XProduct S700v1XProduct { get; set; }

        public HomeS700v1XMobileViewModel()
        {
        }

        public override Task Start(Product product)
        {
            this.S700v1XProduct = product as S700v1XProduct;

            return base.Start(product);
        }
        public override void OnAppearing()
        {
            // Null here means Start has not run yet or was given another product type.
            if (this.S700v1XProduct == null)
            {
                return;
            }

            base.OnAppearing();
        }

        public override string GamePlatformTitle => "Xbox";
    }
}
