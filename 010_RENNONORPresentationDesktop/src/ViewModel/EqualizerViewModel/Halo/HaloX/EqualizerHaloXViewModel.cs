/*
 * Equalizer view model for HaloX products. Start keeps the product cast to HaloXProduct, which is
 * null for any other product type, then passes it to the base; the appearing and disappearing
 * overrides only call the base.
 */
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Presentation.Desktop.Interfaces;


namespace RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.HaloX
{
    public class EqualizerHaloXViewModel : EqualizerHaloViewModel, ILifecycleObject {

        private HaloXProduct HaloXProduct { get; set; }

        public override void Start(Product product)
        {
            HaloXProduct = product as HaloXProduct;
            base.Start(product);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
