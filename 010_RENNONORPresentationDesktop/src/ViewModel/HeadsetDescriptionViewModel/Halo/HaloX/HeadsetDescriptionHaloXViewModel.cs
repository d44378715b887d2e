/*
 * Specializes the Halo headset description view model for the HaloX product. It keeps a
 * HaloXProduct-typed reference and reports the Xbox platform as its console. It labels the
 * powered-Xbox transmitter state itself and passes every other state to the base class.
 */
using System;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloX;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;
using RENNONOR.Presentation.Desktop.Localization;

namespace RENNONOR.Presentation.Desktop.ViewModel.HeadsetDescriptionViewModel.Halo.HaloX
{
    public class HeadsetDescriptionHaloXViewModel : HeadsetDescriptionHaloViewModel
    {
        protected HaloXProduct HaloXProduct { get; set; }

        public HeadsetDescriptionHaloXViewModel()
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
            HaloXProduct = product as HaloXProduct;

            base.Start(product);
        }

        public override void OnTXStateChanged(TX_STATE state)
        {
            // Only this state gets the Xbox label; the base class labels any other state as PC
            // mode.
            if (state == TX_STATE.POWERED_XBOX)
            {
                TransmitterMode = Localized.XboxMode;
            }
            else
            {
                base.OnTXStateChanged(state);
            }
        }

        public override string Console
        {
            get { return Localized.PlatformXbox; }
        }
    }
}
