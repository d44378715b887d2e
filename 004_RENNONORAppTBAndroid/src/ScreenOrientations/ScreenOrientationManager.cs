/*
 * Reports and requests Landscape or Portrait on the current Xamarin.Essentials activity. Getters
 * compare RequestedOrientation exactly, so a sensor or unspecified orientation reads false for
 * both.
 */
using Android.Content.PM;
using Xamarin.Essentials;
using RENNONOR.Presentation.Mobile.Services.ScreenOrientation;

namespace RENNONOR.App.TB.Android.ScreenOrientations
{
    public class ScreenOrientationManager : IScreenOrientationService
	{
		#region -- IScreenOrientationService implementation --

		public bool Landscape
		{
			get => Xamarin.Essentials.Platform.CurrentActivity.RequestedOrientation == ScreenOrientation.Landscape;
			set
			{
				// Setting false is ignored rather than restoring another orientation, and an
				// existing landscape request is left untouched; Portrait below follows the same
				// rule.
				if (!value || Xamarin.Essentials.Platform.CurrentActivity.RequestedOrientation == ScreenOrientation.Landscape)
					return;

				Xamarin.Essentials.Platform.CurrentActivity.RequestedOrientation = ScreenOrientation.Landscape;
			}
		}

		public bool Portrait
		{
			get => Xamarin.Essentials.Platform.CurrentActivity.RequestedOrientation == ScreenOrientation.Portrait;
			set
			{
				if (!value || Xamarin.Essentials.Platform.CurrentActivity.RequestedOrientation == ScreenOrientation.Portrait)
					return;

				Xamarin.Essentials.Platform.CurrentActivity.RequestedOrientation = ScreenOrientation.Portrait;
			}
		}

		#endregion
	}
}
