using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.S700v2P;
using RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.S700v2P;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2
{
    /// <summary>
    /// Home view model for the PlayStation variant: its game level is the master volume.
    /// </summary>
    public class HomeS700v2PMobileViewModel : HomeS700v2ViewModel
    {
        protected S700v2PProduct S700v2PProduct { get; set; }

        public HomeS700v2PMobileViewModel()
        {
        }

        public override Task Start(Product product)
        {
            S700v2PProduct = product as S700v2PProduct;
            return base.Start(product);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (S700v2PProduct is null)
            {
                return;
            }

            GameLevel = S700v2PProduct.GameLevel;

            HeadphoneWheelName = Utilities
                .Utilities
                .LocalizedName(S700v2PProduct.RemappableEncoderFunction);

            ModeName = Utilities
                .Utilities
                .LocalizedName(S700v2PProduct.RemappableButtonFunction);
        }

        protected override void WheelClicked()
        {
            Logger.T("");
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<HeadphoneWheelS700v2PMobileViewModel, Product>(S700v2PProduct);
            });
        }

        protected override void ModeClicked()
        {
            Logger.T("");
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<ModeS700v2PMobileViewModel, Product>(S700v2PProduct);
            });
        }

        public override string GamePlatformTitle => "PlayStation™";

        public override String GameVolumeTitle => Mobile.Localization.Localized.MasterVolume;

        public override CONSOLE_TYPE Console => CONSOLE_TYPE.PLAYSTATION;
    }
}
