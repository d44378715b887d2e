/*
 * Equalizer view model for HaloP products. Start keeps the product cast to HaloPProduct, which is
 * null for any other product type, then passes it to the base; the appearing and disappearing
 * overrides only call the base.
 */
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Presentation.Desktop.Interfaces;

namespace RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo.HaloP
{   
    public class EqualizerHaloPViewModel : EqualizerHaloViewModel, ILifecycleObject
    {
        private HaloPProduct HaloPProduct { get; set; }

        public override void Start(Product product)
        {
            HaloPProduct = product as HaloPProduct;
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
