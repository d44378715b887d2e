/*
 * Builds the hotkeys tab from its XAML, then moves the tooltip for Spanish, French, German or
 * Japanese UI cultures; other languages keep the margin set in markup.
 */
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.View.Controls;

namespace RENNONOR.Presentation.Desktop.View.Halo.Tabs
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HotkeysTab : ContentView
	{
		public HotkeysTab()
		{
			// Must run first, because it creates the tooltip element that the checks below adjust.
			InitializeComponent();
			// Only the two-letter language code is compared, so regional variants such as es-MX
			// also match.
			if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es")
				tooltip.Margin = new Thickness(0, 38, 180, 3);
			if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr")
				tooltip.Margin = new Thickness(0, 37, 115, 3);
			if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de")
				tooltip.Margin = new Thickness(0, 38, 325, 3);
			if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja")
				tooltip.Margin = new Thickness(0, 34, 470, 3);
		}
	}
}
