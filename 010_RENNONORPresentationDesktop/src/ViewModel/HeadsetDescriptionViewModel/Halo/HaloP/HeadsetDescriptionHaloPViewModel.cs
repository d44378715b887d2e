/*
 * Specializes the Halo headset description view model for the HaloP product. It keeps a
 * HaloPProduct-typed reference and reports the PlayStation platform as its console. It labels the
 * powered-PlayStation transmitter state itself and passes every other state to the base class.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.ViewModel.HeadsetDescriptionViewModel.Halo.HaloP
{
    public class HeadsetDescriptionHaloPViewModel : HeadsetDescriptionHaloViewModel
    {
        protected HaloPProduct HaloPProduct { get; set; }

        public HeadsetDescriptionHaloPViewModel()
        {
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public override void Start(Product product)
        {
            // The as cast yields null when the product is another type. The reference is set
            // before base.Start, which runs OnAppearing.
            HaloPProduct = product as HaloPProduct;

            base.Start(product);
        }

        public override void OnTXStateChanged(TX_STATE state)
        {
            // Only this state gets the PlayStation label; the base class labels any other state as
            // PC mode.
            if (state == TX_STATE.POWERED_PLAYSTATION)
            {
                TransmitterMode = Localized.PlayStationMode;
            }
            else
            {
                base.OnTXStateChanged(state);
            }
        }

        public override string Console
        {
            get { return Localized.PlatformPlaystation; }
        }
    }
}
