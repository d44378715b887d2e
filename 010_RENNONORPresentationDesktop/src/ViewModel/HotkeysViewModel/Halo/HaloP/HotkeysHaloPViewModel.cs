/*
 * Halo P version of the Halo hotkeys view model. Start keeps the product cast to HaloPTXProduct
 * and then hands it to the base Start, and the appearing hooks only pass through to the base.
 */
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;
using RENNONOR.Presentation.Desktop.ViewModel.HotkeysViewModel.Halo;

namespace RENNONOR.Presentation.Desktop.ViewModel.HotkeysViewModel.Halo.HaloP
{
	public class HotkeysHaloPViewModel : HotkeysHaloViewModel, ILifecycleObject
	{
		HaloPTXProduct HaloPProduct { get; set; }

		public override void Start(Product product)
		{
			// This is null for any other product type.
			HaloPProduct = product as HaloPTXProduct;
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
