/*
 * Halo X version of the Halo hotkeys view model. Start keeps the product cast to HaloXTXProduct
 * and then hands it to the base Start, and the appearing hooks only pass through to the base.
 */
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Presentation.Desktop.ViewModel.HotkeysViewModel.Halo;
using RENNONOR.Presentation.Desktop.Interfaces.Halo;

namespace RENNONOR.Presentation.Desktop.ViewModel.HotkeysViewModel.Halo.HaloX
{
	public class HotkeysHaloXViewModel : HotkeysHaloViewModel, ILifecycleObject
	{
		HaloXTXProduct HaloXProduct { get; set; }

		public override void Start(Product product)
		{
			// This is null for any other product type.
			HaloXProduct = product as HaloXTXProduct;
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
