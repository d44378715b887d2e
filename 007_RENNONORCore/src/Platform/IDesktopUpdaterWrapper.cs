/*
 * Desktop updater that takes TX and RX products with their firmware directories and reports float
 * progress, completion, or a DesktopUpdaterStatus failure.
 */
using System;
using RENNONOR.Core.Products;

namespace RENNONOR.Core.Platform
{
	public interface IDesktopUpdaterWrapper
	{
		Action<float> Updated { get; set; }

		Action Completed { get; set; }

		Action<DesktopUpdaterStatus> Failed { get; set; }

		void Update(Product txProduct, Product rxProduct, string txFWDirectoryPath, string rxFWDirectoryPath, string fullPath);

		void UnregisterIODeviceEventHandlers();
	}
}
