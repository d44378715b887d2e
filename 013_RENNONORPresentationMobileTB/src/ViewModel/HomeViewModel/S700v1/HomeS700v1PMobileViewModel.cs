/*
 * Home screen view model for the S700v1 P product: Start keeps the product cast to S700v1PProduct,
 * and OnAppearing later uses it to set a localized surround mode name, which notifies bindings,
 * before running the base logic.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v1;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1
{
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
    public class HomeS700v1PMobileViewModel : HomeS700v1ViewModel
    {
        private string _surroundModeName;
        protected S700v1PProduct S700v1PProduct { get; set; }

        public HomeS700v1PMobileViewModel()
        {
        }

        public override Task Start(Product product)
        {
            // The as cast yields null for any other product type, yet base.Start still runs with
            // the original product.
            this.S700v1PProduct = product as S700v1PProduct;

            return base.Start(product);
        }
        public override void OnAppearing()
        {
            // Until Start has received an S700v1PProduct, appearing does nothing and
            // base.OnAppearing is skipped.
            if (this.S700v1PProduct == null)
            {
                return;
            }

            this.SurroundModeName = Utilities.Utilities.LocalizedName(this.S700v1PProduct.SurroundPresetMode);

            base.OnAppearing();
        }

        public override string GamePlatformTitle => "PlayStation™";

        public override string SurroundModeName
        {
            get => _surroundModeName;
            // Raises a change notification on every set, even when the value is unchanged.
            set { _surroundModeName = value; OnPropertyChanged(nameof(SurroundModeName)); }
        }
    }
}
